/*
 * Reads and writes values in a Windows INI file through the kernel32 private-profile functions.
 * The file path is checked once, in the constructor, and then passed to every read or write call.
 */
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace VelroVia.Util
{
    public class IniReader
    {
        private string path;

        public IniReader(string iniFile)
        {
            // The file must already exist, so the reader cannot be used to create a new INI file.
            if (!File.Exists(iniFile))
                throw new FileNotFoundException("The file " + iniFile + " could not be found.");
            path = iniFile;
        }

        /// <summary>
        /// This binds to the ANSI entry point, so section names, keys and values are marshalled as
        /// ANSI strings.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, 
                                                            string defaultValue, 
                                                            StringBuilder returnbuffer, int bufferSize, 
                                                            string fileName);


        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, 
                                                                string key, string val, 
                                                                string filePath);

        public void IniWriteValue(string Section, string Key, string Value)
        {
            IniReader.WritePrivateProfileString(Section, Key, Value, path);
        }

        public string IniReadValue(string Section, string Key)
        {
            // The buffer holds 255 characters, so longer values come back cut short. The empty
            // default means a missing section or key returns an empty string rather than null.
            StringBuilder temp = new StringBuilder(255);
            IniReader.GetPrivateProfileString(Section, 
                                                   Key, "", temp, 
                                                   255, path);
            return temp.ToString();
        }
    }
}
