/*
 * Renders a WPF DataGrid as an iTextSharp PDF table in a MemoryStream, following the same Build
 * sequence as the Windows Forms builder on the shared BasicPdfWriter base. Column widths come from
 * each visible column's ActualWidth, and header text is pulled out of arbitrary Header objects.
 * Body values are read by reflection from each item in ItemsSource, using the column binding's
 * path and StringFormat. buildColumnHeaders creates the table that buildDetails keeps filling
 * through the shared table field. Any failure while reading a value produces an empty cell, so
 * each row still has one cell per visible column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infra;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Binding = System.Windows.Data.Binding;

namespace PdfUtility
{
  public class WpfPdfBuilder : BasicPdfWriter
  {
    /// <summary>
    /// Margins are 20, 20, 20 and 10, and the footer is skipped for null or whitespace-only text.
    /// There is no option for non-wrapping headers here.
    /// </summary>
    public static MemoryStream Build(int pageSizeOption, DataGrid grid, string reportTitle, Dictionary<string, string> filterDescriptions, string textFooter, bool rotate)
    {
      WpfPdfBuilder builder = new WpfPdfBuilder();
      Rectangle pageSize = builder.getPageSize(pageSizeOption);
      builder.initDocument(rotate ? pageSize.Rotate() : pageSize, 20, 20, 20, 10);
      builder.reportTitle = reportTitle;
      builder.initPageHeader();
      if (textFooter != null && textFooter.Trim().Length > 0)
        builder.initPageFooter(textFooter);
      builder.document.Open();
      builder.buildFilterDescriptions(filterDescriptions);
      builder.buildColumnHeaders(grid);
      builder.buildDetails(grid);
      builder.document.Close();
      return builder.GetMemoryStream();
    }

    /// <summary>
    /// Only Build creates instances, one per report.
    /// </summary>
    private WpfPdfBuilder()
    {
    }

    /// <summary>
    /// Same sizing as the Windows Forms version, but keys pass through CapitalizeAll. Example: a
    /// longest key of 12 characters and a longest value of 5, with CalculatedSize 6, give 12*6/1.8
    /// = 40 and 5*6 = 30 points.
    /// </summary>
    private void buildFilterDescriptions(Dictionary<string, string> filterDescriptions)
    {
      if (filterDescriptions == null || !filterDescriptions.Any())
        return;
      currentFont = BasicPdfWriter.ARIAL_6_NORMAL;
      List<float> columnWidths = new List<float>() { 1f, 1f };
      foreach (KeyValuePair<string, string> descriptionEntry in filterDescriptions)
      {
        if (descriptionEntry.Key.Length > columnWidths[0])
          columnWidths[0] = descriptionEntry.Key.Length;
        if (descriptionEntry.Value != null && descriptionEntry.Value.Length > columnWidths[1])
          columnWidths[1] = descriptionEntry.Value.Length;
      }
      columnWidths[0] = columnWidths[0] * currentFont.CalculatedSize / 1.8f;
      columnWidths[1] = columnWidths[1] * currentFont.CalculatedSize;
      table = new PdfPTable(columnWidths.ToArray());
      table.LockedWidth = true;
      table.TotalWidth = columnWidths[0] + columnWidths[1];
      table.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
      table.DefaultCell.BackgroundColor = BasicPdfWriter.TABLE_HEADER_BACKGROUND_COLOR;
      table.DefaultCell.BorderColor = BasicPdfWriter.TABLE_BODY_BORDER_COLOR;
      table.DefaultCell.BorderWidth = BasicPdfWriter.TABLE_BODY_BORDER_WIDTH;
      table.DefaultCell.BorderWidthBottom = 1f;
      table.DefaultCell.VerticalAlignment = BasicPdfWriter.VERTICAL_ALIGN_CENTER;
      table.DefaultCell.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
      table.DefaultCell.NoWrap = true;
      foreach (KeyValuePair<string, string> descriptionEntry in filterDescriptions)
      {
        table.DefaultCell.HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
        AddCell(descriptionEntry.Key.CapitalizeAll());
        AddCell(descriptionEntry.Value);
      }
      document.Add(table);
      document.Add(new Paragraph(" ", currentFont));
    }

    /// <summary>
    /// Only columns whose Visibility is Visible count, so Hidden and Collapsed columns are both
    /// left out. Widths are the columns' rendered ActualWidth values, used as proportions across
    /// the full page width.
    /// </summary>
    private void buildColumnHeaders(DataGrid grid)
    {
      List<float> columnWidths = new List<float>();
      foreach (DataGridColumn column in grid.Columns)
      {
        if (column.Visibility == Visibility.Visible)
          columnWidths.Add((float) column.ActualWidth);
      }
      currentFont = BasicPdfWriter.ARIAL_6_BOLD;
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
      foreach (DataGridColumn column in grid.Columns)
      {
        if (column.Visibility == Visibility.Visible)
        {
          // Any column that is not a DataGridBoundColumn, such as a template column, becomes null
          // here and gets left alignment.
          table.DefaultCell.HorizontalAlignment = getAlignment(column as DataGridBoundColumn);
          // Each branch passes the column's Header through extractText.
          switch (column)
          {
            case DataGridTextColumn _:
              AddCell(extractText((column as DataGridTextColumn).Header));
              continue;
            case DataGridTemplateColumn _:
              AddCell(extractText((column as DataGridTemplateColumn).Header));
              continue;
            default:
              AddCell(extractText(column.Header));
              continue;
          }
        }
      }
      document.Add(table);
    }

    /// <summary>
    /// Adds one cell per visible column for each item, in column order, because every failure path
    /// still adds an empty cell. This keeps each item on exactly one PDF row. Rows come from
    /// enumerating ItemsSource, not from the rendered rows, and every row is fixed at 10 points
    /// high.
    /// </summary>
    private void buildDetails(DataGrid grid)
    {
      currentFont = BasicPdfWriter.ARIAL_6_NORMAL;
      table.DefaultCell.BorderColor = BasicPdfWriter.TABLE_BODY_BORDER_COLOR;
      table.DefaultCell.BorderWidth = BasicPdfWriter.TABLE_BODY_BORDER_WIDTH;
      table.DefaultCell.VerticalAlignment = BasicPdfWriter.VERTICAL_ALIGN_CENTER;
      table.DefaultCell.BackgroundColor = BasicPdfWriter.TABLE_BODY_BACKGROUND_COLOR;
      table.DefaultCell.FixedHeight = 10f;
      foreach (object item in grid.ItemsSource)
      {
        foreach (DataGridColumn column in grid.Columns)
        {
          if (column.Visibility != Visibility.Visible)
            continue;
          try
          {
            // A failure here or in the following lines lands in the catch and produces an empty
            // cell. This happens when the cast fails for columns that are not bound, when the
            // binding is not a Binding, or when no property matches the path.
            Binding binding = ((DataGridBoundColumn) column).Binding as Binding;
            table.DefaultCell.HorizontalAlignment = getAlignment(column as DataGridBoundColumn);
            string path = binding.Path.Path;
            // Only a public property named by the whole path string is read, so a nested path such
            // as "A.B" finds no property and the cell ends up empty.
            object value = item.GetType().GetProperty(path).GetValue(item, null);
            // A StringFormat without braces is wrapped as a composite format. Example: "N2" becomes
            // "{0:N2}"; "{0:N2}" is used as it is.
            AddCell(binding.StringFormat != null ? string.Format(binding.StringFormat.Contains("{") ? binding.StringFormat : "{0:" + binding.StringFormat + "}", value) : string.Format("{0}", value));
          }
          catch
          {
            AddCell("");
          }
        }
      }
      document.Add(table);
      document.Add(new Paragraph(" "));
    }

    /// <summary>
    /// Looks for a HorizontalAlignment setter in the column's ElementStyle first, then a
    /// HorizontalContentAlignment setter. Example: a setter with HorizontalAlignment Right gives
    /// right alignment. Stretch, a setter value that is not a HorizontalAlignment, no setter at
    /// all, or no style all fall back to left.
    /// </summary>
    private int getAlignment(DataGridBoundColumn column)
    {
      if (column == null || column.ElementStyle == null)
        return BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
      object alignment = column.ElementStyle.Setters.Cast<Setter>().Where(s => s.Property.Name == "HorizontalAlignment").Select(s => s.Value).FirstOrDefault();
      if (alignment == null)
        alignment = column.ElementStyle.Setters.Cast<Setter>().Where(s => s.Property.Name == "HorizontalContentAlignment").Select(s => s.Value).FirstOrDefault();
      if (alignment is HorizontalAlignment)
      {
        switch ((HorizontalAlignment) alignment)
        {
          case HorizontalAlignment.Left:
            return BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
          case HorizontalAlignment.Center:
            return BasicPdfWriter.HORIZONTAL_ALIGN_CENTER;
          case HorizontalAlignment.Right:
            return BasicPdfWriter.HORIZONTAL_ALIGN_RIGHT;
          case HorizontalAlignment.Stretch:
            return BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
        }
      }
      return BasicPdfWriter.HORIZONTAL_ALIGN_LEFT;
    }

    /// <summary>
    /// Strings are used as they are and a TextBlock gives its Text. A StackPanel joins the text of
    /// its TextBlock children with spaces, ignoring other children, so "Net" and "Total" become
    /// "Net Total". Anything else uses ToString.
    /// </summary>
    private string extractText(object header)
    {
      switch (header)
      {
        case null:
          return string.Empty;
        case string str:
          return str;
        case TextBlock textBlock:
          return textBlock.Text;
        case StackPanel stackPanel:
          return string.Join(" ", stackPanel.Children.OfType<TextBlock>().Select(tb => tb.Text).ToList());
        default:
          return header.ToString() ?? string.Empty;
      }
    }
  }
}
