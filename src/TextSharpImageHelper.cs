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

			using (MemoryStream stream = new MemoryStream(value))
			using (System.Drawing.Image newImage = System.Drawing.Image.FromStream(stream))
				return GetInstance(newImage, ImageFormat.Bmp);
		}

		public static iTextSharp.text.Image FromByteArray(byte[] value, int scale)
		{
			if (value == null)
				return null;

			using (MemoryStream stream = new MemoryStream(value))
			using (System.Drawing.Image newImage = System.Drawing.Image.FromStream(stream))
			{
				iTextSharp.text.Image iImage = GetInstance(newImage, ImageFormat.Bmp);
				// The scale is a percentage: 100 keeps the natural size, 50 halves both width and
				// height.
				iImage.ScalePercent(scale);

				return iImage;
			}
		}

		/// <summary>
		/// Encodes the System.Drawing image in the given format and loads those bytes, as the
		/// iTextSharp port takes no System.Drawing image.
		/// </summary>
		internal static iTextSharp.text.Image GetInstance(System.Drawing.Image image, ImageFormat format)
		{
			MemoryStream encoded = new MemoryStream();
			image.Save(encoded, format);
			return iTextSharp.text.Image.GetInstance(encoded.ToArray());
		}
	} //FIM CLASSE
} //FIM NAMESPACE
