/*
 * Tests BasicPdfWriter through SampleReport, a subclass that reaches its protected members. A full
 * report is read back with pdftotext and pdfimages, cell alignments and borders are checked on the
 * table itself, and the header image's position is checked for each initPageHeader overload. The
 * order Build follows is setup, then the title, header and footer before document.Open, then
 * content between Open and Close, and then GetMemoryStream.
 */
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PdfUtility.Tests
{
	public class BasicPdfWriterTests
	{
		/// <summary>
		/// A caller's own report, as callers subclass BasicPdfWriter.
		/// </summary>
		private class SampleReport : BasicPdfWriter
		{
			/// <summary>
			/// Exposes the protected table so that the tests can inspect its rows and DefaultCell.
			/// </summary>
			public PdfPTable Table => table;

			public MemoryStream Build(byte[] logo, string footerDescription)
			{
				initDocument(PageSize.A4, 20, 20, 20, 20);
				reportTitle = "Relatório de vendas";
				initPageHeader(TextSharpImageHelper.FromByteArray(logo), new Paragraph("Filial Centro", ARIAL_8_NORMAL), true);
				// A null description selects the footer overload that takes an image, so the
				// Theory covers both footer forms.
				if (footerDescription == null)
					initPageFooter(TextSharpImageHelper.FromByteArray(logo));
				else
					initPageFooter(footerDescription);
				document.Open();
				table = new PdfPTable(3);
				AddCells();
				document.Add(table);
				document.Close();
				return GetMemoryStream();
			}

			public void AddCells()
			{
				// The ??= lets AddCells run on its own, as AddCell_BordersAndAlignment does
				// without Build, while reusing the table that Build created.
				table ??= new PdfPTable(3);
				AddCell("Produto");
				AddCell("Quantidade", HORIZONTAL_ALIGN_RIGHT);
				AddCell("Total", HORIZONTAL_ALIGN_CENTER, ARIAL_8_BOLD);
				// The four flags are left, top, right and bottom, so this cell gets LEFT_BORDER
				// and RIGHT_BORDER.
				AddCell("Caneta", HORIZONTAL_ALIGN_LEFT, true, false, true, false);
				// In the form that takes a font, the same flag order gives TOP_BORDER and
				// BOTTOM_BORDER.
				AddCell("10", HORIZONTAL_ALIGN_RIGHT, ARIAL_8_NORMAL, false, true, false, true);
				// Both strings go into one cell, which therefore holds two composite elements.
				AddCell(new[] { "Linha um", "Linha dois" });
			}

			public float HeaderImageTop(byte[] logo, int overload)
			{
				initDocument(PageSize.A4, 20, 20, 20, 20);
				Image image = TextSharpImageHelper.FromByteArray(logo);
				if (overload == 1)
					initPageHeader(image);
				else if (overload == 2)
					initPageHeader(image, new Paragraph("Sub"));
				else
					initPageHeader(image, new Paragraph("Sub"), false);
				// This is the image's top edge in page coordinates: its bottom y plus its scaled
				// height.
				return image.AbsoluteY + image.ScaledHeight;
			}

			public int Aligned(MyAlignment alignment)
			{
				PdfPCell cell = new PdfPCell();
				setHorizontalAlignment(cell, alignment);
				return cell.HorizontalAlignment;
			}

			public int BordersAfter(bool left, bool top, bool right, bool bottom)
			{
				// A fresh one-column table keeps borders from an earlier call out of the result.
				table = new PdfPTable(1);
				SetTableBorders(left, top, right, bottom);
				return table.DefaultCell.Border;
			}
		}

		[Theory]
		[InlineData("Emitido pelo sistema")]
		[InlineData(null)]
		public void Report_PrintsHeaderCellsAndFooter(string footerDescription)
		{
			byte[] pdf = new SampleReport().Build(Sample.Image(60, 30, ImageFormat.Png), footerDescription).ToArray();

			string text = Pdf.Text(pdf);
			foreach (string expected in new[] { "Relatório de vendas", "Filial Centro", "Produto", "Quantidade", "Total", "Caneta", "10", "Linha um", "Linha dois", "Página" })
				Assert.Contains(expected, text);
			if (footerDescription != null)
				Assert.Contains(footerDescription, text);
			// The header image, and the footer's too when it has one.
			Assert.Equal(footerDescription == null ? 2 : 1, Pdf.ImageList(pdf).Split('\n').Length - 3);
		}

		[Fact]
		public void AddCell_BordersAndAlignment()
		{
			SampleReport report = new SampleReport();
			report.AddCells();

			// With 3 columns, Rows[0] holds the three header cells and Rows[1] holds the next
			// three cells.
			PdfPCell[] first = report.Table.Rows[0].GetCells();
			PdfPCell[] second = report.Table.Rows[1].GetCells();
			Assert.Equal(Element.ALIGN_RIGHT, first[1].HorizontalAlignment);
			Assert.Equal(Element.ALIGN_CENTER, first[2].HorizontalAlignment);
			Assert.Equal(Element.ALIGN_LEFT, report.Table.DefaultCell.HorizontalAlignment);
			// The 6-argument form leaves its borders on the DefaultCell; the 7-argument form builds
			// its own cell, centred vertically.
			Assert.Equal(Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER, second[0].Border);
			Assert.Equal(Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER, report.Table.DefaultCell.Border);
			Assert.Equal(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER, second[1].Border);
			Assert.Equal(Element.ALIGN_MIDDLE, second[1].VerticalAlignment);
			Assert.Equal(Element.ALIGN_MIDDLE, BasicPdfWriter.VERTICAL_ALIGN_CENTER);
			Assert.Equal(2, second[2].CompositeElements.Count);

			// All flags false leave the default cell with no border.
			Assert.Equal(Rectangle.NO_BORDER, report.BordersAfter(false, false, false, false));
			Assert.Equal(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER, report.BordersAfter(false, true, false, true));
			Assert.Equal(Element.ALIGN_RIGHT, report.Aligned(MyAlignment.Right));
			Assert.Equal(Element.ALIGN_CENTER, report.Aligned(MyAlignment.Center));
			Assert.Equal(Element.ALIGN_LEFT, report.Aligned(MyAlignment.Left));
		}

		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		public void HeaderImage_Sits10PointsBelowThePageTop(int overload)
		{
			float top = new SampleReport().HeaderImageTop(Sample.Image(60, 50, ImageFormat.Png), overload);

			// The last argument is xUnit's decimal precision, so the positions are compared to one
			// place.
			Assert.Equal(PageSize.A4.Height - 10, top, 1);
		}
	}
}
