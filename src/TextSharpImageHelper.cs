using iTextSharp.text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace PdfUtility
{
	public static class TextSharpImageHelper
	{
		/// <summary>
		/// Returns null for null input instead of throwing; the image is re-encoded through
		/// System.Drawing as BMP, so any format System.Drawing can read is accepted.
		/// </summary>
		public static iTextSharp.text.Image FromByteArray(byte[] value)
		{
			if (value == null)
				return null;

			MemoryStream stream = new MemoryStream(value);
			System.Drawing.Image newImage = System.Drawing.Image.FromStream(stream);
			return iTextSharp.text.Image.GetInstance(newImage, ImageFormat.Bmp);
		}

		public static iTextSharp.text.Image FromByteArray(byte[] value, int scale)
		{
			if (value == null)
				return null;

			MemoryStream stream = new MemoryStream(value);

			System.Drawing.Image newImage = System.Drawing.Image.FromStream(stream);
			iTextSharp.text.Image iImage = iTextSharp.text.Image.GetInstance(newImage, ImageFormat.Bmp);
			// The scale is a percentage: 100 keeps the natural size, 50 halves both width and
			// height.
			iImage.ScalePercent(scale);

			return iImage;
		}
	} //FIM CLASSE
} //FIM NAMESPACE
