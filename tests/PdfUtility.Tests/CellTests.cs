/*
 * Checks that CellFactory's font, padding and border width reach new cells. It also checks that
 * PdfPTable.AddCell with a border and colspan leaves them on the DefaultCell, and that every
 * TamanhoDePagina constant indexes its own description.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PdfUtility.Tests
{
	public class CellTests
	{
		[Fact]
		public void NewCell_CarriesTheFactorysFontPaddingAndBorder()
		{
			CellFactory factory = new CellFactory { DefaultBorderWidth = 2, DefaultPadding = 6 };

			PdfPCell cell = factory.NewCell("Total", Element.ALIGN_RIGHT);

			Assert.Equal("Total", cell.Phrase.Content);
			Assert.Same(factory.DefaultFont, cell.Phrase.Font);
			Assert.Equal(Element.ALIGN_RIGHT, cell.HorizontalAlignment);
			Assert.Equal(6f, cell.PaddingLeft);
			Assert.Equal(6f, cell.PaddingBottom);
			Assert.Equal(2f, cell.BorderWidthTop);
		}

		[Fact]
		public void TableAddCell_LeavesBorderAndColspanOnTheDefaultCell()
		{
			PdfPTable table = new PdfPTable(3);
			Font font = new Font(Font.HELVETICA, 8);

			// The border and colspan stay on DefaultCell, so the cell added next also spans 2
			// columns.
			table.AddCell("Cabeçalho", font, Rectangle.BOTTOM_BORDER, 2);
			table.AddCell(new Phrase("Seguinte"));
			Assert.Equal(Rectangle.BOTTOM_BORDER, table.DefaultCell.Border);
			Assert.Equal(2, table.DefaultCell.Colspan);
			Assert.Equal(2, table.Rows[0].GetCells()[0].Colspan);

			// The two-argument form resets the colspan but leaves the border as it was.
			table.AddCell("Só", font);
			Assert.Equal(Rectangle.BOTTOM_BORDER, table.DefaultCell.Border);
			Assert.NotEqual(2, table.DefaultCell.Colspan);
		}

		[Fact]
		public void Descricoes_StandAtTheirConstantsIndex()
		{
			Assert.Equal(12, TamanhoDePagina.Descricoes.Count);
			Assert.Equal("A4 (210 x 297)", TamanhoDePagina.Descricoes[TamanhoDePagina.A4]);
			// Each const field's value must index a description that starts with that field's
			// name, so the list order has to match the constant values.
			foreach (var field in typeof(TamanhoDePagina).GetFields())
				if (field.IsLiteral)
					Assert.StartsWith(field.Name + " (", TamanhoDePagina.Descricoes[(int) field.GetValue(null)]);
		}
	}
}
