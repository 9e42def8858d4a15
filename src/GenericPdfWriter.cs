/*
 * Holds the iTextSharp objects a report writer shares. initDocument binds a PdfWriter to an
 * in-memory stream, and GetMemoryStream copies the bytes out, so the Document must be opened,
 * filled and closed between those calls.
 */
using System;
using System.IO;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
	public abstract class GenericPdfWriter
	{
		protected Paragraph paragraph;
		protected PdfPTable table;
		protected Document document;
		protected MemoryStream pdfStream;
		protected HeaderFooter pageHeader;
		protected HeaderFooter pageFooter;
		protected PdfWriter writer;

		protected void initDocument(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
		{
			try
			{
				document = new Document(pageSize, marginLeft, marginRight, marginTop, marginBottom);
				pdfStream = new MemoryStream();
				writer = PdfWriter.GetInstance(document, pdfStream);
			}
			catch (Exception e)
			{
				// On failure the error only goes to the console, and the fields keep their
				// previous values, possibly null.
				Console.WriteLine(e.Message);
			}
		}

		public MemoryStream GetMemoryStream()
		{
			try
			{
				// ToArray returns just the written PDF; any failure, including a null stream,
				// returns null.
				return new MemoryStream(pdfStream.ToArray());
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
