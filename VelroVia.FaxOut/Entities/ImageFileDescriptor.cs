/*
 * Wraps an image file on disk; the Image property loads it through the image loading service from
 * ServiceProvider on first access, then caches it.
 */
using System;
using System.Drawing;
using System.IO;
using VelroVia.FaxOut.Services;
using VelroVia.Util;

namespace VelroVia.FaxOut.Entities
{
    public class ImageFileDescriptor
    {
        private string _path;
        private Image _image;

        public ImageFileDescriptor(string path)
        {
            _path = path;
            // The file's existence is checked only here, when the descriptor is built.
            if (!File.Exists(path))
            {
                throw new Exception("File does not exist : " + path);
            }
        }

        public string Path { get { return _path; } }
        public Image Image
        {
            get
            {
                if (_image == null)
                {
                    _image = ServiceProvider.Instance.Get<IImageLoadingService>().LoadImage(Path);
                }
                return _image;
            }
        }
    }
}
