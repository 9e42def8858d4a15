using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

// Under Mono, iTextSharp's static types fail now and then when two tests first touch them at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfUtility.Tests
{
	/// <summary>
	/// Reads a PDF back with Debian's poppler-utils.
	/// </summary>
	internal static class Pdf
	{
		public static string Text(byte[] pdf) => Run("pdftotext", pdf, "\"{0}\" -");

		public static string ImageList(byte[] pdf) => Run("pdfimages", pdf, "-list \"{0}\"");

		private static string Run(string tool, byte[] pdf, string arguments)
		{
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, pdf);
			ProcessStartInfo start = new ProcessStartInfo(tool, string.Format(arguments, path))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			using (Process process = Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				File.Delete(path);
				return output;
			}
		}
	}

	internal static class Sample
	{
		/// <summary>
		/// An image of the given size, filled with one colour, encoded in the given format.
		/// </summary>
		public static byte[] Image(int width, int height, ImageFormat format)
		{
			using (Bitmap bitmap = new Bitmap(width, height))
			using (MemoryStream stream = new MemoryStream())
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					graphics.Clear(Color.SteelBlue);
				bitmap.Save(stream, format);
				return stream.ToArray();
			}
		}
	}
}
