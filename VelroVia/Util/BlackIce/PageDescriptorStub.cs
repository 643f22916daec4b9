/*
 * Holds one page's values; FromFile fills every property from a "Page N" section except
 * PageNumber, which is the loop counter.
 */
namespace VelroVia.Util.BlackIce
{
    public class PageDescriptorStub
    {
        public int PageNumber { get; set; }
        public string FileName { get; set; }
        public string Orientation { get; set; }
        public int PageWidthInPixels { get; set; }
        public int PageHeightInPixels { get; set; }
        public int XDPI { get; set; }
        public int YDPI { get; set; }
    }
}
