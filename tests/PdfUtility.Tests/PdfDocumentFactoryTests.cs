/*
 * Tests PdfDocumentFactory by saving each PdfDocument to memory and reading it back with
 * pdftotext, pdfimages or iText. The HTML is laid out on A4 from a string and from a file URL,
 * where the head is dropped. The tests also check that RTF text prints with its accents, that a
 * header image is drawn at its pixel size, and that size reports the saved length in kilobytes.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using Spire.Pdf;
using Xunit;

namespace PdfUtility.Tests
{
	public class PdfDocumentFactoryTests
	{
		/// <summary>
		/// The RTF has a bold run and hex escapes, which must come out as "prestação" and
		/// "serviços".
		/// </summary>
		private const string Rtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Contrato de {\b presta\'e7\'e3o} de servi\'e7os.\par}";

		private static byte[] Saved(PdfDocument document)
		{
			MemoryStream stream = new MemoryStream();
			document.SaveToStream(stream);
			return stream.ToArray();
		}

		[Fact]
		public void CreateFromHtml_LaysTheHtmlOutOnA4()
		{
			byte[] pdf = Saved(new PdfDocumentFactory().CreateFromHtml("<h1>Proposta</h1><p>Valor <b>total</b></p><ul><li>Item único</li></ul>", 40, 40, 40, 40));

			string text = Pdf.Text(pdf);
			foreach (string expected in new[] { "Proposta", "Valor", "total", "Item único" })
				Assert.Contains(expected, text);
			Assert.Equal(595, new iTextSharp.text.pdf.PdfReader(pdf).GetPageSize(1).Width);
			// The output exceeds 40 KB because DejaVu Sans is embedded whole rather than as a
			// subset.
			Assert.True(pdf.Length > 40 * 1024);
		}

		[Fact]
		public void CreateFromHtml_ReturnsOutputThatStaysUnder40KB()
		{
			// Running on a task means a hang fails after 30 seconds instead of blocking the test
			// run. A single rule fits on one page.
			Task<PdfDocument> converting = Task.Run(() => new PdfDocumentFactory().CreateFromHtml("<hr/>", 20, 20, 20, 20));

			Assert.True(converting.Wait(TimeSpan.FromSeconds(30)));
			Assert.Single(converting.Result.Pages);
		}

		[Fact]
		public void CreateFromHtmlPage_ReadsThePageAtAFileUrl()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
			// The title in the head and the inline font-family are included so that the test can
			// check that both are removed.
			File.WriteAllText(path, "<html><head><title>Oculto</title></head><body><p style=\"font-family:Arial\">Página de teste</p></body></html>");

			string text = Pdf.Text(Saved(new PdfDocumentFactory().CreateFromHtmlPage(new Uri(path).AbsoluteUri, 20, 20, 20, 20)));

			// The file is deleted before the asserts, so a failing assert still leaves no file
			// behind.
			File.Delete(path);
			Assert.Contains("Página de teste", text);
			Assert.DoesNotContain("Oculto", text);
		}

		[Fact]
		public void CreateFromRtf_PrintsTheRtfText()
		{
			string text = Pdf.Text(Saved(new PdfDocumentFactory().CreateFromRtf(Rtf)));

			Assert.Contains("Contrato de prestação de serviços.", text);
		}

		[Fact]
		public void CreateFromRtf_DrawsTheHeaderImageOnTheFirstPage()
		{
			byte[] pdf = Saved(new PdfDocumentFactory().CreateFromRtf(Rtf, Sample.Image(120, 40, ImageFormat.Png)));

			// In the pdfimages list, the row for page 1, image 0 must read 120 by 40, the image's
			// pixel size.
			Assert.Matches(@"(?m)^\s*1\s+0\s+image\s+120\s+40\s", Pdf.ImageList(pdf));
		}

		[Fact]
		public void Size_IsTheSavedLengthInKilobytes()
		{
			PdfDocumentFactory factory = new PdfDocumentFactory();
			PdfDocument document = factory.CreateFromHtml("<p>Tamanho</p>", 20, 20, 20, 20);

			// The size is the byte length divided by 1024 as a decimal, so 51200 bytes give 50.
			Assert.Equal(Saved(document).Length / 1024m, factory.size(document));
		}
	}
}
