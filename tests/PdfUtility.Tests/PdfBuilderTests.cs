/*
 * Builds PDF reports from DataGridViews with PdfBuilder.Build and reads them back as text or as
 * page sizes. The checks cover the title, filters, headers, formatted rows and footer; hidden and
 * image columns being left out; null, DBNull and DateTime.MinValue printing empty; page size and
 * rotation; and the option that keeps headers from wrapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace PdfUtility.Tests
{
	public class PdfBuilderTests
	{
		public PdfBuilderTests()
		{
			// xUnit creates a new instance for each test, so every test runs under pt-BR. That
			// gives "1.234,50" for decimals and dd/MM/yyyy for dates.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
		}

		private static DataGridViewColumn Column(string header, Type valueType)
		{
			return new DataGridViewColumn { HeaderText = header, CellTemplate = new DataGridViewTextBoxCell { ValueType = valueType } };
		}

		private static DataGridView Grid(params DataGridViewColumn[] columns)
		{
			// This keeps the new-row placeholder from being printed as a row.
			DataGridView grid = new DataGridView { AllowUserToAddRows = false };
			grid.Columns.AddRange(columns);
			return grid;
		}

		private static DataGridView SampleGrid()
		{
			DataGridView grid = Grid(Column("Cliente", typeof(string)), Column("Quantidade", typeof(int)), Column("Valor", typeof(decimal)), Column("Vencimento", typeof(DateTime)));
			grid.Rows.Add("Ana", 3, 1234.5m, new DateTime(2026, 3, 15));
			grid.Rows.Add("Bruno", 12, 7m, new DateTime(2026, 11, 2));
			return grid;
		}

		[Fact]
		public void Build_PrintsTitleFiltersHeadersRowsAndFooter()
		{
			Dictionary<string, string> filters = new Dictionary<string, string> { { "data inicial", "01/01/2026" } };

			string text = Pdf.Text(PdfBuilder.Build(TamanhoDePagina.A4, SampleGrid(), "Contas a receber", filters, "Relatório mensal", false).ToArray());

			// The filter key "data inicial" is printed as "Data inicial". The last expected item
			// is a run of 124 underscores.
			foreach (string expected in new[] { "Contas a receber", "Data inicial", "01/01/2026", "Cliente", "Quantidade", "Valor", "Vencimento",
				"Ana", "3", "1.234,50", "15/03/2026", "Bruno", "12", "7,00", "02/11/2026", "Relatório mensal", new string('_', 124) })
				Assert.Contains(expected, text);
		}

		[Fact]
		public void Build_LeavesOutHiddenAndImageColumnsAndPrintsNullDbNullAndMinDateEmpty()
		{
			DataGridViewColumn hidden = Column("Oculta", typeof(string));
			hidden.Visible = false;
			DataGridViewColumn priced = Column("Preço", typeof(decimal));
			// With the column format "0.0", 2.25 prints as "2,3" and 3 prints as "3,0" under
			// pt-BR.
			priced.DefaultCellStyle.Format = "0.0";
			DataGridView grid = Grid(Column("Nome", typeof(string)), hidden, new DataGridViewImageColumn { HeaderText = "Foto" }, priced, Column("Data", typeof(DateTime)),
				new DataGridViewCheckBoxColumn { HeaderText = "Ativo" }, Column("Itens", typeof(int)));
			// This row has DateTime.MinValue and DBNull, which must print empty, and a checked
			// box, which prints "True".
			grid.Rows.Add("Carla", "segredo", new Bitmap(4, 4), 2.25m, DateTime.MinValue, true, DBNull.Value);
			// A null name is passed, and the next row's 05/01/2026 and 8 must still print.
			grid.Rows.Add(null, "segredo", new Bitmap(4, 4), 3m, new DateTime(2026, 1, 5), false, 8);

			string text = Pdf.Text(PdfBuilder.Build(TamanhoDePagina.A4, grid, "Produtos", null, null, false).ToArray());

			Assert.DoesNotContain("Oculta", text);
			Assert.DoesNotContain("segredo", text);
			Assert.DoesNotContain("Foto", text);
			Assert.DoesNotContain("01/01/0001", text);
			Assert.Contains("2,3", text);
			Assert.Contains("3,0", text);
			Assert.Contains("05/01/2026", text);
			Assert.Contains("Carla", text);
			Assert.Contains("True", text);
			Assert.Contains("8", text);
		}

		[Theory]
		[InlineData(TamanhoDePagina.A4, false, 595, 842)]
		[InlineData(TamanhoDePagina.A3, true, 1191, 842)]
		[InlineData(99, false, 595, 842)]
		public void Build_UsesThePageSizeOption(int option, bool rotate, int width, int height)
		{
			PdfReader reader = new PdfReader(PdfBuilder.Build(option, SampleGrid(), "Tamanho", null, null, rotate).ToArray());

			// GetPageSizeWithRotation applies the page rotation, so a rotated A3 page reads 1191
			// wide by 842 high.
			iTextSharp.text.Rectangle page = reader.GetPageSizeWithRotation(1);
			Assert.Equal(width, Math.Round(page.Width));
			Assert.Equal(height, Math.Round(page.Height));
		}

		[Fact]
		public void Build_WithNoWrapHeadersPrintsHeadersAndRows()
		{
			// An empty filter dictionary and an empty footer are also passed here. The trailing
			// true is the option that keeps headers from wrapping.
			string text = Pdf.Text(PdfBuilder.Build(TamanhoDePagina.A4, SampleGrid(), "Sem quebra", new Dictionary<string, string>(), "", false, true).ToArray());

			Assert.Contains("Vencimento", text);
			Assert.Contains("Bruno", text);
		}
	}
}
