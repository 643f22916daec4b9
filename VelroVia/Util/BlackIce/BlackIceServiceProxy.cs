/*
 * Both overloads end in GroupFileStub.FromFile, and the array overload only unpacks positional
 * arguments before calling the explicit overload.
 */
using VelroVia.Common;

namespace VelroVia.Util.BlackIce
{
    public class BlackIceServiceProxy : IBlackIceProxyService
    {
        #region Constructors

        public BlackIceServiceProxy()
        {

        }
        #endregion Constructors

        #region IBlackIceProxyService Implementation
        /// <param name="args">
        /// arg[1] - BlackIce complete group file name; arg[2] - printer name; arg[3] - multipage;
        /// </param>
        public GroupFileStub GetGroup(string[] args)
        {
            // Index 0 is never read, so args must hold at least four elements or indexing throws
            // before any file is opened.
            bool useMultiPage = ParsingAssistant.BoolParse(args[3]);
            string groupFileName = args[1];
            string printerName = args[2];

            return GetGroup(groupFileName, printerName, useMultiPage);
        }

        public GroupFileStub GetGroup(string groupFileName, string printerName, bool useMultiPage)
        {
            return GroupFileStub.FromFile(groupFileName, printerName, useMultiPage);
        }
        #endregion
    }
}
