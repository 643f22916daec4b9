/*
 * Reads a group file through IniReader into a print descriptor and an ordered list of page
 * descriptors, then keeps them with the source path. FromFile reads the print section first
 * because its page count sets how many page sections are read.
 */
using System.Collections.Generic;

namespace VelroVia.Util.BlackIce
{
    public class GroupFileStub
    {
        /// <summary>
        /// The path passed to FromFile, stored unchanged.
        /// </summary>
        private string _groupLocation;
        private PrintDescriptorStub _print;
        private IList<PageDescriptorStub> _pages;

        public GroupFileStub(string groupLocation, PrintDescriptorStub print, IList<PageDescriptorStub> pages)
        {
            _groupLocation = groupLocation;  
            _print = print; 
            _pages = pages;
        }

        public PrintDescriptorStub Print { get { return _print; } }

        public IList<PageDescriptorStub> Pages { get { return _pages; } }

        public string GroupPath { get { return _groupLocation; } }

        public static GroupFileStub FromFile(string fromFile, string printerName, bool useMultipage)
        {
            IniReader ini = new IniReader(fromFile);

            PrintDescriptorStub print = new PrintDescriptorStub();
            print.PrinterName = printerName;
            // Every print value comes from the section keyed by the printerName argument.
            print.ImageFormat = ini.IniReadValue(printerName, "Image Format");
            print.AppendImageEnabled = ParsingAssistant.BoolParse(ini.IniReadValue(printerName, "Append Image Enabled"));
            // int.Parse throws on a non-numeric value, which aborts the whole read with no partial
            // result.
            print.BitsPerPixel = int.Parse(ini.IniReadValue(printerName, "Bits Per Pixel"));
            print.DocumentName = ini.IniReadValue(printerName, "Document name");
            print.TotalNumberOfPages = int.Parse(ini.IniReadValue(printerName, "Total number of pages"));
            print.PrintStatus = ini.IniReadValue(printerName, "Print status");

            List<PageDescriptorStub> pages = new List<PageDescriptorStub>();

            // Pages count from 1, so a count of 3 reads sections "Page 1" to "Page 3", and a count
            // of 0 or less gives an empty list.
            for (int i = 1; i <= print.TotalNumberOfPages; i++)
            {
                PageDescriptorStub page = new PageDescriptorStub();
                string pageId = "Page " + i;
                page.FileName = ini.IniReadValue(pageId, "FileName");
                page.Orientation = ini.IniReadValue(pageId, "Orientation");
                page.PageWidthInPixels = int.Parse(ini.IniReadValue(pageId, "Page width in pixels"));
                page.PageHeightInPixels = int.Parse(ini.IniReadValue(pageId, "Page height in pixels"));
                page.XDPI = int.Parse(ini.IniReadValue(pageId, "X DPI"));
                page.YDPI = int.Parse(ini.IniReadValue(pageId, "Y DPI"));
                // PageNumber is taken from the loop counter, not from the file.
                page.PageNumber = i;

                pages.Add(page);
            }

            return new GroupFileStub(fromFile, print, pages);
        }
    }
}
