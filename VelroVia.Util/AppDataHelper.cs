/*
 * Resolves paths under the current user's roaming application-data folder, in a subfolder named
 * after the product. The folder is built and created once, on the first call, and then cached in
 * _dir for every later call.
 */
using System;
using System.IO;
using System.Windows.Forms;



namespace VelroVia.Util
{
    public class AppDataHelper
    {
        private string _dir;

        #region Public
        public string GetUserSettingsPath(string filename)
        {
            // The check on _dir means the folder is only checked and created once per instance. A
            // null filename returns the folder itself, with no trailing separator.
            if (this._dir == null) {
                string dirPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                EnsureExist(dirPath);
                dirPath = dirPath + @"\" + System.Windows.Forms.Application.ProductName;
                EnsureExist(dirPath);
                _dir = dirPath;
            }

            if (filename != null) {
                return _dir + @"\" + filename;
            } else {
                return _dir;
            }
        }
        #endregion

        #region Private
        private void EnsureExist(string dirPath)
        {
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
        }
        #endregion
    }
}
