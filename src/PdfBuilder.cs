/*
 * Renders a Windows Forms DataGridView as an iTextSharp PDF table and returns the result in a
 * MemoryStream, using the page setup, fonts, styling constants and AddCell inherited from
 * BasicPdfWriter. Each Build call creates a fresh instance, sets the page size, margins, title,
 * header and optional footer, and opens the document. It then writes an optional filter table, the
 * column header row and the body rows before closing the document. buildColumnHeaders creates the
 * table that buildDetails keeps filling through the shared table field, so the two must run in
 * that order. Each step sets currentFont and the table's DefaultCell properties before adding its
 * cells.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infra;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
  public class PdfBuilder : BasicPdfWriter
  {
    /// <summary>
    /// Only the seven-argument Build sets this, and it does so before any content is built. It
    /// stays false for the six-argument overload, so header text may wrap there.
    /// </summary>
    private bool noWrapHeader;

    /// <summary>
    /// Only the static Build overloads create instances, one per report, so field state such as
    /// table and currentFont never carries from one report to the next.
    /// </summary>
    private PdfBuilder()
    {
    }

    /// <summary>
    /// Margins 20, 20, 20 and 10 go to initDocument, and rotate turns the chosen page size into its
    /// rotated orientation. Header and footer setup runs before document.Open, all content is added
    /// between Open and Close, and the stream is read only after Close.
    /// </summary>
    public static MemoryStream Build(int pageSizeOption, DataGridView grid, string reportTitle, Dictionary<string, string> filterDescriptions, string textFooter, bool rotate)
    {
      PdfBuilder pdfBuilder = new PdfBuilder();
      Rectangle pageSize = pdfBuilder.getPageSize(pageSizeOption);
      pdfBuilder.initDocument(rotate ? pageSize.Rotate() : pageSize, 20, 20, 20, 10);
      pdfBuilder.reportTitle = reportTitle;
      pdfBuilder.initPageHeader();
      // A null, empty or whitespace-only footer text skips footer setup entirely.
      if (textFooter != null && textFooter.Trim().Length > 0)
        pdfBuilder.initPageFooter(textFooter);
      pdfBuilder.document.Open();
      pdfBuilder.buildFilterDescriptions(filterDescriptions);
      pdfBuilder.buildColumnHeaders(grid);
      pdfBuilder.buildDetails(grid);
      pdfBuilder.document.Close();
      return pdfBuilder.GetMemoryStream();
    }

    /// <summary>
    /// Runs the same sequence as the six-argument Build. The only difference is that noWrapHeader
    /// is stored before any content is built, so buildColumnHeaders sees it.
    /// </summary>
    public static MemoryStream Build(
      int pageSizeOption,
      DataGridView grid,
      string reportTitle,
      Dictionary<string, string> filterDescriptions,
      string textFooter,
      bool rotate,
      bool noWrapHeader)
    {
      PdfBuilder pdfBuilder = new PdfBuilder();
      Rectangle pageSize = pdfBuilder.getPageSize(pageSizeOption);
      pdfBuilder.noWrapHeader = noWrapHeader;
      pdfBuilder.initDocument(rotate ? pageSize.Rotate() : pageSize, 20, 20, 20, 10);
      pdfBuilder.reportTitle = reportTitle;
      pdfBuilder.initPageHeader();
      if (textFooter != null && textFooter.Trim().Length > 0)
        pdfBuilder.initPageFooter(textFooter);
      pdfBuilder.document.Open();
      pdfBuilder.buildFilterDescriptions(filterDescriptions);
      pdfBuilder.buildColumnHeaders(grid);
      pdfBuilder.buildDetails(grid);
      pdfBuilder.document.Close();
      return pdfBuilder.GetMemoryStream();
    }

    /// <summary>
    /// Writes the filters as a left-aligned two-column key/value table sized to the longest key and
    /// value. Nothing is written, not even the spacer paragraph, when the dictionary is null or
    /// empty.
    /// </summary>
    private void buildFilterDescriptions(Dictionary<string, string> filterDescriptions)
    {
      if (filterDescriptions == null || filterDescriptions.Count == 0)
        return;
      currentFont = BasicPdfWriter.ARIAL_6_NORMAL;
      // Both widths start at 1 character, so a column whose entries are all empty still gets a
      // non-zero width.
      List<float> columnWidths = new List<float>();
      columnWidths.Add(1f);
      columnWidths.Add(1f);
      foreach (KeyValuePair<string, string> descriptionEntry in filterDescriptions)
      {
        // Widths are measured in characters here and turned into points below. A null value is
        // skipped when measuring.
        if (descriptionEntry.Key.Length > columnWidths[0])
          columnWidths[0] = descriptionEntry.Key.Length;
        if (descriptionEntry.Value != null && descriptionEntry.Value.Length > columnWidths[1])
          columnWidths[1] = descriptionEntry.Value.Length;
      }
      // Key characters are scaled down by 1.8 and value characters are not. Example: with a
      // longest key of 9 characters, a longest value of 10 and CalculatedSize 6, the widths are
      // 9*6/1.8 = 30 and 10*6 = 60 points, so the total width is 90.
      columnWidths[0] = columnWidths[0] * currentFont.CalculatedSize / 1.8f;
      columnWidths[1] = columnWidths[1] * currentFont.CalculatedSize;
      table = new PdfPTable(columnWidths.ToArray());
      // LockedWidth makes TotalWidth an absolute width, so the table keeps its computed size
      // instead of spanning the page.
      table.LockedWidth = true;
      table.TotalWidth = columnWidths[0] + columnWidths[1];
      table.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
      table.DefaultCell.BackgroundColor = BasicPdfWriter.TABLE_HEADER_BACKGROUND_COLOR;
      table.DefaultCell.BorderColor = BasicPdfWriter.TABLE_BODY_BORDER_COLOR;
      table.DefaultCell.BorderWidth = BasicPdfWriter.TABLE_BODY_BORDER_WIDTH;
      table.DefaultCell.BorderWidthBottom = 1f;
      table.DefaultCell.VerticalAlignment = BasicPdfWriter.VERTICAL_ALIGN_CENTER;
      table.DefaultCell.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
      // With NoWrap, each filter entry stays on a single line.
      table.DefaultCell.NoWrap = true;
      foreach (KeyValuePair<string, string> descriptionEntry in filterDescriptions)
      {
        table.DefaultCell.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
        AddCell(descriptionEntry.Key.Capitalize());
        AddCell(descriptionEntry.Value);
      }
      document.Add(table);
      // A blank paragraph separates the filter table from the data table that follows.
      document.Add(new Paragraph(" ", currentFont));
    }

    /// <summary>
    /// Creates the data table with one column per visible non-image grid column, sized in
    /// proportion to the grid widths and stretched to the full page width. Example: grid widths
    /// 100, 50 and 50 give the three PDF columns half, a quarter and a quarter of the page.
    /// HeaderRows = 1 marks the first row as the header that iTextSharp repeats on each page.
    /// </summary>
    private void buildColumnHeaders(DataGridView grid)
    {
      currentFont = BasicPdfWriter.ARIAL_6_BOLD;
      List<float> columnWidths = new List<float>();
      foreach (DataGridViewColumn column in grid.Columns)
      {
        // Image columns are left out here and in the header loop below, so the number of header
        // cells matches the column count of the table.
        if (column.Visible && column.CellType != typeof (DataGridViewImageCell))
          columnWidths.Add(column.Width);
      }
      table = new PdfPTable(columnWidths.ToArray())
      {
        WidthPercentage = 100f,
        HeaderRows = 1
      };
      table.DefaultCell.BackgroundColor = BasicPdfWriter.TABLE_HEADER_BACKGROUND_COLOR;
      table.DefaultCell.BorderColor = BasicPdfWriter.TABLE_HEADER_BORDER_COLOR;
      table.DefaultCell.BorderWidth = BasicPdfWriter.TABLE_HEADER_BORDER_WIDTH;
      table.DefaultCell.BorderWidthBottom = 1f;
      table.DefaultCell.VerticalAlignment = BasicPdfWriter.VERTICAL_ALIGN_CENTER;
      table.DefaultCell.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_CENTER;
      table.DefaultCell.NoWrap = noWrapHeader;
      // With no-wrap headers the row height is fixed at 10, enough for the 6-point font, so long
      // header text does not grow the row.
      if (noWrapHeader)
        table.DefaultCell.FixedHeight = 10f;
      foreach (DataGridViewColumn column in grid.Columns)
      {
        if (column.Visible && column.CellType != typeof (DataGridViewImageCell))
        {
          // Each header takes its own resolved alignment rather than the centered default set
          // above.
          table.DefaultCell.HorizontalAlignment = getAlignment(grid, column);
          AddCell(column.HeaderText);
        }
      }
      // The table stays in the table field after this call, and buildDetails appends the body rows
      // to it.
      document.Add(table);
    }

    /// <summary>
    /// Appends the body rows to the table built by buildColumnHeaders. The new DefaultCell settings
    /// apply only to cells added from here on, so the header row keeps its own style. Cells are
    /// added row by row, left to right, so each grid row fills one PDF row when the skipped cells
    /// line up with the skipped columns. Every body row is fixed at 10 points high.
    /// </summary>
    private void buildDetails(DataGridView grid)
    {
      currentFont = BasicPdfWriter.ARIAL_6_NORMAL;
      table.DefaultCell.BorderColor = BasicPdfWriter.TABLE_BODY_BORDER_COLOR;
      table.DefaultCell.BorderWidth = BasicPdfWriter.TABLE_BODY_BORDER_WIDTH;
      table.DefaultCell.VerticalAlignment = BasicPdfWriter.VERTICAL_ALIGN_CENTER;
      table.DefaultCell.BackgroundColor = BasicPdfWriter.TABLE_BODY_BACKGROUND_COLOR;
      table.DefaultCell.FixedHeight = 10f;
      foreach (DataGridViewRow row in grid.Rows)
      {
        foreach (DataGridViewCell cell in row.Cells)
        {
          // Cells in hidden columns and cells whose value type is System.Drawing.Image are
          // skipped.
          if (grid.Columns[cell.ColumnIndex].Visible && cell.ValueType != typeof (System.Drawing.Image))
          {
            // The type checks run as integer first, then decimal, then DateTime. A value accepted
            // as an integer never reaches the decimal format.
            table.DefaultCell.HorizontalAlignment = getAlignment(grid, cell);
            // Null and DBNull show as empty. Integers and decimals use the column format;
            // DateTime.MinValue prints as empty; any other type is converted to string.
            AddCell(cell.Value == null || cell.Value is DBNull ? string.Empty : (!DataTypeManager.IsIntegerType(cell.ValueType) ? (!DataTypeManager.IsDecimalType(cell.ValueType) ? (!DataTypeManager.IsDateTimeType(cell.ValueType) ? Convert.ToString(cell.Value) : (cell.Value is DateTime dateValue && dateValue != DateTime.MinValue ? cell.Value.ToDateTime().ToString(getFormat(grid, cell)) : string.Empty)) : cell.Value.ToDecimal().Formatted(getFormat(grid, cell))) : cell.Value.ToInt().Formatted(getFormat(grid, cell))));
          }
        }
      }
      document.Add(table);
      // A trailing blank paragraph follows the data table.
      document.Add(new Paragraph(" "));
    }

    /// <summary>
    /// Resolves the body alignment in order: the cell's own style, then the column's
    /// DefaultCellStyle, then the grid's DefaultCellStyle. The vertical part is dropped, so only
    /// left, right or center remain. Example: MiddleRight becomes right alignment, and a value that
    /// stays NotSet at every level, or any Center value, becomes centered.
    /// </summary>
    private int getAlignment(DataGridView grid, DataGridViewCell cell)
    {
      DataGridViewContentAlignment alignment = cell.Style.Alignment;
      if (alignment == DataGridViewContentAlignment.NotSet)
        alignment = grid.Columns[cell.ColumnIndex].DefaultCellStyle.Alignment;
      if (alignment == DataGridViewContentAlignment.NotSet)
        alignment = grid.DefaultCellStyle.Alignment;
      switch (alignment)
      {
        case DataGridViewContentAlignment.TopLeft:
        case DataGridViewContentAlignment.MiddleLeft:
        case DataGridViewContentAlignment.BottomLeft:
          return BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
        case DataGridViewContentAlignment.TopRight:
        case DataGridViewContentAlignment.MiddleRight:
        case DataGridViewContentAlignment.BottomRight:
          return BasicPdfWriter.HORIZONTAL_ALIGN_RIGHT;
        default:
          return BasicPdfWriter.HORIZONTAL_ALIGN_CENTER;
      }
    }

    /// <summary>
    /// Same mapping as the cell overload, but it starts from the header cell's style. A header with
    /// no alignment of its own therefore follows the body alignment of its column, then the grid
    /// default.
    /// </summary>
    private int getAlignment(DataGridView grid, DataGridViewColumn column)
    {
      DataGridViewContentAlignment alignment = column.HeaderCell.Style.Alignment;
      if (alignment == DataGridViewContentAlignment.NotSet)
        alignment = grid.Columns[column.Index].DefaultCellStyle.Alignment;
      if (alignment == DataGridViewContentAlignment.NotSet)
        alignment = grid.DefaultCellStyle.Alignment;
      switch (alignment)
      {
        case DataGridViewContentAlignment.TopLeft:
        case DataGridViewContentAlignment.MiddleLeft:
        case DataGridViewContentAlignment.BottomLeft:
          return BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
        case DataGridViewContentAlignment.TopRight:
        case DataGridViewContentAlignment.MiddleRight:
        case DataGridViewContentAlignment.BottomRight:
          return BasicPdfWriter.HORIZONTAL_ALIGN_RIGHT;
        default:
          return BasicPdfWriter.HORIZONTAL_ALIGN_CENTER;
      }
    }

    /// <summary>
    /// A non-empty Format on the column's DefaultCellStyle takes precedence. Otherwise the value
    /// type picks the integer, two-digit decimal or date constant.
    /// </summary>
    private string getFormat(DataGridView grid, DataGridViewCell cell)
    {
      if (!string.IsNullOrEmpty(grid.Columns[cell.ColumnIndex].DefaultCellStyle.Format))
        return grid.Columns[cell.ColumnIndex].DefaultCellStyle.Format;
      if (DataTypeManager.IsIntegerType(cell.ValueType))
        return BasicPdfWriter.NUMERIC_ONLY_CELL_FORMAT;
      if (DataTypeManager.IsDecimalType(cell.ValueType))
        return BasicPdfWriter.NUMERIC_2_DIGITS_CELL_FORMAT;
      return DataTypeManager.IsDateTimeType(cell.ValueType) ? BasicPdfWriter.DATE_CELL_FORMAT : BasicPdfWriter.TEXT_CELL_FORMAT;
    }
  }
}
