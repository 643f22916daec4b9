/*
 * Loads images from disk through System.Drawing, logging and returning null on any failure, and
 * supplies the matching file-dialog filter.
 */
using System.Drawing;
using VelroVia.Util;
using System;

namespace VelroVia.FaxOut.Services
{
    internal class PureDotNetImageLoadingService : IImageLoadingService
    {
        #region IImageLoadingService Members

        public Image LoadImage(string imageFilePath)
        {
            try
            {
                return Image.FromFile(imageFilePath);
            }
            catch (Exception ex)
            {
                ServiceProvider.Instance.Get<ILoggingService>().Log(ex, LogLevelEnum.Error);
                return null;
            }
        }

        public string GetSupportedFormatsString()
        {
            // Filter format is description|patterns pairs, as used by Windows Forms file dialogs.
            return "(*.BMP;*.JPG;*.GIF;*.TIF)|*.BMP;*.JPG;*.GIF;*.TIF|All files (*.*)|*.*";
        }

        #endregion
    }
}
