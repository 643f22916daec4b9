/*
 * Holds print-level values; FromFile reads TotalNumberOfPages to bound its page loop, while
 * PrinterName is the caller's argument.
 */
namespace VelroVia.Util.BlackIce
{
    public class PrintDescriptorStub
    {
        public string PrinterName { get; set; }

        public string ImageFormat { get; set; }

        public bool AppendImageEnabled { get; set; }

        public int BitsPerPixel { get; set; }

        public string DocumentName { get; set; }

        public int TotalNumberOfPages { get; set; }

        public string PrintStatus { get; set; }
    }
}
