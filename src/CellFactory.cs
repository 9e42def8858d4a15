/*
 * Makes PdfPCells that share a configurable font, padding and border width. The properties are
 * read at each NewCell call, so changing them affects only later cells.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
	public class CellFactory
	{
		/// <summary>
		/// It stays 0 unless set, which gives borderless cells.
		/// </summary>
		public int DefaultBorderWidth { get; set; }
		public iTextSharp.text.Font DefaultFont { get; set; } = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
		public int DefaultPadding { get; set; } = 4;

		public PdfPCell NewCell(string content, int horizontalAlignment)
		{
			PdfPCell cell = new PdfPCell
			{
				Phrase = new Phrase(content, DefaultFont),
				HorizontalAlignment = horizontalAlignment
			};

			cell.BorderWidth = this.DefaultBorderWidth;
			cell.Padding = this.DefaultPadding;

			return cell;
		}
	}
}
