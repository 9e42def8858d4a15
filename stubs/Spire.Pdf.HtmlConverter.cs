// Stand-in for Spire.PDF (namespace Spire.Pdf.HtmlConverter), which no registry here serves: only
// the members that PdfDocumentFactory calls.
namespace Spire.Pdf.HtmlConverter
{
	/// <summary>
	/// iText wraps text and tables to the page width by itself, which is what OnlyShrink asks for.
	/// </summary>
	public class PdfHtmlLayoutFormat
	{
		public Clip FitToPage { get; set; }
	}

	public enum Clip
	{
		OnlyShrink,
	}
}
