// Stand-in for Itenso's RTF-to-HTML converter, which no registry here serves: only the members
// that PdfDocumentFactory calls. The conversion is handed on to RtfPipe.
using System;

namespace Itenso.Rtf
{
	public interface IRtfDocument
	{
		String Rtf { get; }
	}
}

namespace Itenso.Rtf.Interpreter
{
	/// <summary>
	/// Holds the RTF until it is converted; RtfPipe reads it then, and fails as RtfPipe fails.
	/// </summary>
	public class RtfInterpreterDocument : IRtfDocument
	{
		public RtfInterpreterDocument(String rtf)
		{
			Rtf = rtf;
		}

		public String Rtf { get; }
	}
}

namespace Itenso.Rtf.Support
{
	public static class RtfInterpreterTool
	{
		public static IRtfDocument BuildDoc(String rtfText)
		{
			return new Itenso.Rtf.Interpreter.RtfInterpreterDocument(rtfText);
		}
	}
}

namespace Itenso.Rtf.Converter.Html
{
	public enum RtfHtmlConvertScope
	{
		Content,
	}

	public class RtfHtmlConvertSettings
	{
		public RtfHtmlConvertScope ConvertScope { get; set; }
	}

	public class RtfHtmlConverter
	{
		private readonly IRtfDocument document;

		public RtfHtmlConverter(IRtfDocument rtfDocument, RtfHtmlConvertSettings settings)
		{
			document = rtfDocument;
		}

		/// <summary>
		/// The HTML of the body content, as one div: RtfHtmlConvertScope.Content, the one scope.
		/// </summary>
		public String Convert()
		{
			return RtfPipe.Rtf.ToHtml(document.Rtf);
		}
	}
}
