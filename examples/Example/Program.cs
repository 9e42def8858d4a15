/*
 * Builds three sample PDFs and saves each in one folder: a grid report from a DataGridView through
 * PdfBuilder.Build, a one-page document from a bitmap drawn in memory through
 * NotaFiscalDeServicosPdfBuilder.GeraPdf, and a document laid out from RTF through
 * PdfDocumentFactory.CreateFromRtf. Each result is turned into a byte array and handed to Write,
 * which saves it and prints its size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PdfUtility;

namespace Example
{
	/// <summary>
	/// Writes a grid report, a nota fiscal and a contract into the folder given as the argument.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			// With no argument the PDFs go into the current directory.
			string folder = args.Length > 0 ? args[0] : ".";
			// CreateDirectory does nothing when the folder already exists, so the example can be
			// run again.
			Directory.CreateDirectory(folder);

			// Without this the grid keeps a blank new-row placeholder in Rows, which would be
			// printed as an empty line.
			DataGridView grid = new DataGridView { AllowUserToAddRows = false };
			// Each column's ValueType is set so that the report can choose how to format its
			// values, as PdfBuilderTests shows for decimals and dates.
			grid.Columns.Add(new DataGridViewColumn { HeaderText = "Cliente", CellTemplate = new DataGridViewTextBoxCell { ValueType = typeof(string) } });
			grid.Columns.Add(new DataGridViewColumn { HeaderText = "Parcelas", CellTemplate = new DataGridViewTextBoxCell { ValueType = typeof(int) } });
			grid.Columns.Add(new DataGridViewColumn { HeaderText = "Valor", CellTemplate = new DataGridViewTextBoxCell { ValueType = typeof(decimal) } });
			grid.Columns.Add(new DataGridViewColumn { HeaderText = "Vencimento", CellTemplate = new DataGridViewTextBoxCell { ValueType = typeof(DateTime) } });
			grid.Rows.Add("Ana Souza", 3, 1250.40m, new DateTime(2026, 12, 20));
			grid.Rows.Add("Bruno Lima", 1, 380m, new DateTime(2027, 1, 5));
			grid.Rows.Add("Carla Dias", 12, 9900.99m, new DateTime(2027, 2, 10));
			// The filters are printed as label and value pairs under the title.
			Dictionary<string, string> filters = new Dictionary<string, string> { { "período", "dezembro de 2026" } };
			// The final false leaves the page unrotated, as the rotate argument in PdfBuilderTests
			// shows.
			Write(folder, "report.pdf", PdfBuilder.Build(TamanhoDePagina.A4, grid, "Contas a receber", filters, "Relatório gerado pelo exemplo", false).ToArray());

			using (Bitmap nota = new Bitmap(600, 300))
			using (Graphics graphics = Graphics.FromImage(nota))
			using (MemoryStream image = new MemoryStream())
			{
				graphics.Clear(Color.White);
				graphics.DrawRectangle(Pens.Black, 10, 10, 579, 279);
				graphics.DrawString("NOTA FISCAL DE SERVIÇOS Nº 123", new System.Drawing.Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 30, 40);
				// The PNG bytes are what GeraPdf reads as its image.
				nota.Save(image, ImageFormat.Png);
				// This stays inside the using block because image must be read before it is
				// disposed.
				Write(folder, "nota-fiscal.pdf", new NotaFiscalDeServicosPdfBuilder().GeraPdf(image.ToArray()).ToArray());
			}

			MemoryStream contrato = new MemoryStream();
			// The RTF is converted to HTML and then laid out. SaveToStream leaves contrato open,
			// so ToArray still works afterward.
			new PdfDocumentFactory().CreateFromRtf(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0{\b Contrato de presta\'e7\'e3o de servi\'e7os}\par As partes acordam o que segue.\par}").SaveToStream(contrato);
			Write(folder, "contrato.pdf", contrato.ToArray());
		}

		private static void Write(string folder, string name, byte[] pdf)
		{
			// Any file that already has this name is overwritten.
			File.WriteAllBytes(Path.Combine(folder, name), pdf);
			Console.WriteLine($"{name}: {pdf.Length} bytes");
		}
	}
}
