/*
 * Builds Spire.Pdf documents on A4 portrait pages from a URL, an HTML string or RTF text. RTF is
 * first interpreted and converted to HTML with the Itenso RTF converter, then passed through
 * CreateFromHtml with fixed margins. Both HTML paths can convert the same input several times and
 * keep the first result whose saved size exceeds 40 KB. The size method measures that by saving
 * the whole document to memory, and it is public for other callers too.
 */
using System;
using System.IO;
using Itenso.Rtf;
using Itenso.Rtf.Converter.Html;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Support;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Pdf.HtmlConverter;

namespace PdfUtility
{
  public class PdfDocumentFactory
  {
    /// <summary>
    /// This is the upper bound on conversion loops in both HTML methods.
    /// </summary>
    private const int CONVERSION_ATTEMPTS = 3;

    public PdfDocument CreateFromHtmlPage(
      string url,
      float leftMargin,
      float topMargin,
      float rightMargin,
      float bottomMargin)
    {
      PdfDocument pdfDocument = null;
      // Conversion is repeated until the saved result exceeds 40 KB, at most CONVERSION_ATTEMPTS
      // times; a page whose output stays smaller is returned as the last attempt made it.
      for (int attempt = 0; attempt < CONVERSION_ATTEMPTS; attempt++)
      {
        pdfDocument = new PdfDocument();
        PdfPageSettings pageSettings = new PdfPageSettings(PdfPageSize.A4, PdfPageOrientation.Portrait, leftMargin, topMargin, rightMargin, bottomMargin);
        PdfHtmlLayoutFormat htmlLayoutFormat = new PdfHtmlLayoutFormat();
        pdfDocument.LoadFromHTML(url, true, true, true, pageSettings, htmlLayoutFormat);
        if (size(pdfDocument) > 40M)
          break;
      }
      return pdfDocument;
    }

    public PdfDocument CreateFromHtml(
      string html,
      float leftMargin,
      float topMargin,
      float rightMargin,
      float bottomMargin)
    {
      PdfDocument pdfDocument = null;
      // Uses the same retry-until-over-40-KB loop as CreateFromHtmlPage. Each attempt builds a new
      // document, so only the last one made is returned.
      for (int attempt = 0; attempt < CONVERSION_ATTEMPTS; attempt++)
      {
        pdfDocument = new PdfDocument();
        PdfPageSettings pageSettings = new PdfPageSettings(PdfPageSize.A4, PdfPageOrientation.Portrait, leftMargin, topMargin, rightMargin, bottomMargin);
        PdfHtmlLayoutFormat htmlLayoutFormat = new PdfHtmlLayoutFormat()
        {
          FitToPage = Clip.OnlyShrink
        };
        pdfDocument.LoadFromHTML(html, true, pageSettings, htmlLayoutFormat);
        if (size(pdfDocument) > 40M)
          break;
      }
      return pdfDocument;
    }

    public PdfDocument CreateFromRtf(string rtf)
    {
      IRtfDocument document = RtfInterpreterTool.BuildDoc(rtf);
      RtfHtmlConvertSettings htmlConvertSettings = new RtfHtmlConvertSettings()
      {
        ConvertScope = RtfHtmlConvertScope.Content
      };
      // The margins are 80 left, 70 top, 80 right and 70 bottom.
      return this.CreateFromHtml(new RtfHtmlConverter(document, htmlConvertSettings).Convert(), 80f, 70f, 80f, 70f);
    }

    public PdfDocument CreateFromRtf(string rtf, byte[] headerImage)
    {
      IRtfDocument document = RtfInterpreterTool.BuildDoc(rtf);
      RtfHtmlConvertSettings htmlConvertSettings = new RtfHtmlConvertSettings()
      {
        ConvertScope = RtfHtmlConvertScope.Content
      };
      PdfDocument pdfDocument = this.CreateFromHtml(new RtfHtmlConverter(document, htmlConvertSettings).Convert(), 80f, 70f, 80f, 70f);
      // Without a header image, the converted document is returned unchanged.
      if (headerImage == null)
        return pdfDocument;
      PdfImage image = PdfImage.FromStream(new MemoryStream(headerImage));
      // The image is drawn on the first page only, at x 0 and y -50, which is 50 units above the
      // canvas origin. The document must therefore have at least one page.
      pdfDocument.Pages[0].Canvas.DrawImage(image, 0.0f, -50f);
      return pdfDocument;
    }

    /// <summary>
    /// Saves the whole document into a new MemoryStream on every call and returns its length in
    /// kilobytes as a decimal. Example: 51200 bytes gives 50, which does not pass the &gt; 40
    /// check… wait, 50 &gt; 40, so it does pass that check.
    /// </summary>
    public decimal size(PdfDocument pdfDocument)
    {
      MemoryStream memoryStream = new MemoryStream();
      pdfDocument.SaveToStream(memoryStream);
      return memoryStream.Length / 1024M;
    }
  }
}
