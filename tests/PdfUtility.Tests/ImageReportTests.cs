/*
 * Checks that NotaFiscalDeServicosPdfBuilder puts one image on a single A4 page, scaled to fit the
 * content width. It also checks that TextSharpImageHelper loads PNG, JPEG and BMP bytes at their
 * pixel size, optionally scaled by a percentage.
 */
using System.Drawing.Imaging;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PdfUtility.Tests
{
	public class ImageReportTests
	{
		[Fact]
		public void GeraPdf_FitsTheImageInsideTheMarginsOfOneA4Page()
		{
			byte[] pdf = new NotaFiscalDeServicosPdfBuilder().GeraPdf(Sample.Image(200, 100, ImageFormat.Png)).ToArray();

			PdfReader reader = new PdfReader(pdf);
			Assert.Equal(1, reader.NumberOfPages);
			// The page width of A4 is 595 points, and 20-point margins on each side leave 555.
			Assert.Equal(PageSize.A4.Width, reader.GetPageSize(1).Width, 1);
			// Scaled to the 555-point content width, half as high.
			Assert.Contains("555 0 0 277.5 ", Encoding.ASCII.GetString(reader.GetPageContent(1)));
			// A complete PDF ends with the %%EOF marker, so this shows the document was closed.
			Assert.EndsWith("%%EOF", Encoding.ASCII.GetString(pdf).TrimEnd());
		}

		[Fact]
		public void FromByteArray_LoadsAtPixelSizeAndScalesByPercent()
		{
			// Null bytes give a null image instead of an exception.
			Assert.Null(TextSharpImageHelper.FromByteArray(null));
			Assert.Null(TextSharpImageHelper.FromByteArray(null, 50));

			Image png = TextSharpImageHelper.FromByteArray(Sample.Image(40, 30, ImageFormat.Png));
			Image jpeg = TextSharpImageHelper.FromByteArray(Sample.Image(40, 30, ImageFormat.Jpeg));
			// At 50 percent a 40 by 30 image has a scaled size of 20 by 15, while Width and Height
			// keep the pixel size.
			Image half = TextSharpImageHelper.FromByteArray(Sample.Image(40, 30, ImageFormat.Bmp), 50);

			Assert.Equal(new[] { 40f, 30f }, new[] { png.Width, png.Height });
			Assert.Equal(new[] { 40f, 30f }, new[] { jpeg.Width, jpeg.Height });
			Assert.Equal(new[] { 20f, 15f }, new[] { half.ScaledWidth, half.ScaledHeight });
		}
	}
}
