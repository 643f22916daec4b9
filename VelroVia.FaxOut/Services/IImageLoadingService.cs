/*
 * Declares loading an Image from a file path and describing the supported formats as text.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace VelroVia.FaxOut.Services
{
	internal interface IImageLoadingService
	{
		Image LoadImage(string imageFilePath);
		string GetSupportedFormatsString();
	}
}
