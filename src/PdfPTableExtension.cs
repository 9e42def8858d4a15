/*
 * These overloads add a text cell through the table's DefaultCell, so the border and colspan set
 * here persist for later default-cell adds.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
	public static class PdfPTableExtension
	{
		public static void AddCell(this PdfPTable value, string text, iTextSharp.text.Font font)
		{
			// Resets any colspan left by the four-argument overload, while the border from earlier
			// calls stays as it was.
			value.DefaultCell.Colspan = 0;
			value.AddCell(new Phrase(text, font));
		}

		public static void AddCell(this PdfPTable value, string text, iTextSharp.text.Font font, int border)
		{
			value.DefaultCell.Border = border;
			value.DefaultCell.Colspan = 0;
			value.AddCell(new Phrase(text, font));
		}

		public static void AddCell(this PdfPTable value, string text, iTextSharp.text.Font font, int border, int colSpan)
		{
			value.DefaultCell.Border = border;
			value.DefaultCell.Colspan = colSpan;
			value.AddCell(new Phrase(text, font));
		}
	}
}
