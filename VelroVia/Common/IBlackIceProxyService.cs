/*
 * Declares two ways to obtain a parsed group file: from positional arguments or from explicit
 * values.
 */
using VelroVia.Util.BlackIce;

namespace VelroVia.Common
{
    public interface IBlackIceProxyService
    {
        GroupFileStub GetGroup(string[] args);
        GroupFileStub GetGroup(string groupFileName, string printerName, bool useMultiPage);
    }
}
