/*
 * Turns encoded image bytes into an A4 PDF. The bytes are decoded, re-encoded as PNG, scaled,
 * added, and then the document is closed before its bytes are copied out.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility {
	public class NotaFiscalDeServicosPdfBuilder : BasicPdfWriter
	{
		public MemoryStream GeraPdf(byte[] image)
		{
			this.initDocument(iTextSharp.text.PageSize.A4, 20, 20, 20, 20);
			this.document.Open();

			iTextSharp.text.Image img = TextSharpImageHelper.GetInstance(System.Drawing.Image.FromStream(new MemoryStream(image)), ImageFormat.Png);
			// The 40 is the two 20-point margins given to initDocument, so the image fits inside
			// them.
			img.ScaleToFit(PageSize.A4.Width - 40, PageSize.A4.Height - 40);
			this.document.Add(img);

			this.document.Close();
			return this.GetMemoryStream();
		}
	}
}
