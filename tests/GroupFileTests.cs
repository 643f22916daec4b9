/*
 * Builds fax-printer group files on disk, starts the wizard with arguments pointing at them, and
 * checks what the preview page and the log show. One test drives cover-sheet-only mode through to
 * the faxing server's outbox, one reads INI files through IniReader directly, and one calls the
 * group reader without the UI. Every test that needs a print job writes its INI with GroupFile and
 * passes the returned path as the second wizard argument.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelroVia.Util;
using Xunit;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// Starts from the fax printer: the group file's pages, read through IniReader and the kernel32
    /// stand-in, and cover-sheet-only mode.
    /// </summary>
    public class GroupFileTests
    {
        /// <summary>
        /// Writes group.ini with a [Fax Printer] section and one [Page n] section per image,
        /// numbered from 1 in argument order. The page count is written as given and never checked
        /// against the images, so a caller can make it unreadable or larger than the number of page
        /// sections. For example, count "2" with one image leaves [Page 2] absent.
        /// </summary>
        internal static string GroupFile(string folder, string pageCount, params string[] images)
        {
            StringBuilder ini = new StringBuilder("[Fax Printer]\nImage Format=PNG\nAppend Image Enabled=yes\nBits Per Pixel=1\n" +
                "Document name=Report\nTotal number of pages=" + pageCount + "\nPrint status=Done\n");
            for (int i = 0; i < images.Length; i++)
                ini.Append("[Page " + (i + 1) + "]\nFileName=" + images[i] + "\nOrientation=Portrait\nPage width in pixels=40\n" +
                    "Page height in pixels=60\nX DPI=204\nY DPI=196\n");
            string path = Path.Combine(folder, "group.ini");
            File.WriteAllText(path, ini.ToString());
            return path;
        }

        [Fact]
        public void PreviewShowsThePrintJobsPagesInOrder()
        {
            string home = WizardRun.NewHome();
            Color[] colors = { Color.Red, Color.Green, Color.Blue };
            // Each image is one solid colour, so the preview's pixel colours show which file
            // became which page and in what order.
            string group = GroupFile(home, "3", colors.Select((c, i) => WizardRun.Image(home, "p" + i + ".png", c)).ToArray());
            Ui.Run(() =>
            {
                // The arguments are print, the group path, the printer section name and yes, which
                // is the same array the last test hands straight to GetGroup.
                using (WizardRun w = new WizardRun(home, "print", group, "Fax Printer", "yes"))
                {
                    w.Type("FaxPage", "_toTextBox", "0215550199");
                    w.Next();
                    // Compared as ARGB integers, because PageColours returns ToArgb of one pixel
                    // per preview.
                    Assert.Equal(colors.Select(c => c.ToArgb()), w.PageColours());
                    Assert.True(w.NextEnabled);
                }
            });
        }

        [Fact]
        public void UnreadablePageCountOpensWithNoPagesAndLogsTheError()
        {
            string home = WizardRun.NewHome();
            string group = GroupFile(home, "three", WizardRun.Image(home, "p.png", Color.Red));
            // The log grows across tests, so its length is taken before the run and only bytes
            // written afterwards are searched. The length is zero when no log exists yet.
            long logged = File.Exists("VelroVia.FaxOut.log") ? new FileInfo("VelroVia.FaxOut.log").Length : 0;
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun(home, "print", group, "Fax Printer", "yes"))
                {
                    // A page count that does not parse does not stop the wizard: it still opens on
                    // the fax page, and the preview comes out empty.
                    Assert.Equal("FaxPage", w.PageName);
                    w.Type("FaxPage", "_toTextBox", "0215550199");
                    w.Next();
                    Assert.Empty(w.PageColours());
                }
            });
            // FileShare.ReadWrite lets the file be read while another handle may still have it
            // open for writing.
            using (FileStream log = new FileStream("VelroVia.FaxOut.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(logged, SeekOrigin.Begin);
                Assert.Contains("ERROR Input string was not in a correct format", new StreamReader(log).ReadToEnd());
            }
        }

        [Fact]
        public void CoverSheetOnlyHidesTheBoxAndSkipsThePreview()
        {
            Ui.Run(() =>
            {
                // Only the mode argument is given, so there is no group file and there are no page
                // images.
                using (WizardRun w = new WizardRun(WizardRun.NewHome(), "CoverSheetOnly"))
                using (HttpSoapDeliveryTests.StartServer(w.Home))
                {
                    CheckBox cover = w.Control<CheckBox>("FaxPage", "_coverSheetCheckBox");
                    // In this mode the cover-sheet box is hidden but ticked, so the memo typed
                    // next is still sent.
                    Assert.False(cover.Visible);
                    Assert.True(cover.Checked);
                    w.Type("FaxPage", "_toTextBox", "0215550199");
                    w.Type("FaxPage", "_faxMemoTextBox", "Call me back");
                    w.Next();
                    // The preview page is skipped: Next goes straight from the fax page to sender
                    // information.
                    Assert.Equal("SenderInformationPage", w.PageName);

                    WizardJobTests.FillSender(w, "alice", "secret", "alice@example.org");
                    w.Next();
                    Ui.WaitFor(() => w.PageName != "UploadingPage");
                    Assert.Equal("SuccessPage", w.PageName);
                    string fax = Directory.GetDirectories(Path.Combine(w.Home, "outbox")).Single();
                    string descriptor = File.ReadAllText(Path.Combine(fax, "fax.txt"));
                    Assert.Contains("useCoverSheet=True\ncoverMemo=Call me back\n", descriptor);
                    // Zero pages in the descriptor, and fax.txt as the only file in the fax
                    // folder, show that no page images were uploaded.
                    Assert.Contains("pages=0\n", descriptor);
                    Assert.Single(Directory.GetFiles(fax));
                }
            });
        }

        [Fact]
        public void IniReadingIgnoresCaseDefaultsToEmptyAndCutsToTheBuffer()
        {
            string path = Path.Combine(WizardRun.NewHome(), "a.ini");
            // Section and key names differ in case from the lookups below, one value has spaces
            // around it, and another is 300 characters long.
            File.WriteAllText(path, "[Fax Printer]\nDocument Name = Report \nlong=" + new string('x', 300) + "\n[Other]\nkey=other\n");
            IniReader ini = new IniReader(path);
            Assert.Equal("Report", ini.IniReadValue("FAX PRINTER", "document name"));
            Assert.Equal("", ini.IniReadValue("Fax Printer", "missing"));
            // A missing section gives an empty string, as a missing key does, rather than an
            // exception.
            Assert.Equal("", ini.IniReadValue("Page 1", "FileName"));
            // The value is read through a fixed-size buffer, so the 300 characters come back cut
            // to 254.
            Assert.Equal(new string('x', 254), ini.IniReadValue("Fax Printer", "long"));
            Assert.Equal("other", ini.IniReadValue("other", "KEY"));
            // The constructor checks that the file exists; lookups never reach that point for a
            // missing file.
            Assert.Throws<FileNotFoundException>(() => new IniReader(path + ".gone"));
        }

        [Fact]
        public void GroupWithAMissingPageSectionFailsWhole()
        {
            string home = WizardRun.NewHome();
            // The count says 2, but only one page section exists. Reading the group directly
            // throws FormatException instead of returning the single page.
            string group = GroupFile(home, "2", WizardRun.Image(home, "p.png", Color.Red));
            Assert.Throws<System.FormatException>(() => new VelroVia.Util.BlackIce.BlackIceServiceProxy().GetGroup(new[] { "print", group, "Fax Printer", "yes" }));
        }
    }
}
