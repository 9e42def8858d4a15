// Stand-in for Spire.PDF (namespace Spire.Pdf), which no registry here serves: only the members
// that PdfDocumentFactory calls. The HTML layout is handed on to iTextSharp.LGPLv2.Core.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using Spire.Pdf.Graphics;
using Spire.Pdf.HtmlConverter;

namespace Spire.Pdf
{
	public class PdfDocument
	{
		private const String FONT_PATH = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
		private const String FONT_ALIAS = "dejavu sans";

		private byte[] laidOut;

		public List<PdfPageBase> Pages { get; } = new List<PdfPageBase>();

		/// <summary>
		/// Reads the page at the url (file: or http:) and lays it out.
		/// </summary>
		public void LoadFromHTML(String url, bool enableJavaScript, bool enableHyperlinks, bool autoDetectPageBreak, PdfPageSettings setting, PdfHtmlLayoutFormat layoutFormat)
		{
			using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
				LoadFromHTML(client.DownloadString(url), autoDetectPageBreak, setting, layoutFormat);
		}

		/// <summary>
		/// Lays the HTML out on pages of the settings' size and margins, all text in DejaVu Sans,
		/// embedded whole as a renderer's output carries its fonts. iText breaks pages and wraps
		/// text and tables to the page width by itself.
		/// </summary>
		public void LoadFromHTML(String htmlSourceCode, bool autoDetectPageBreak, PdfPageSettings setting, PdfHtmlLayoutFormat layoutFormat)
		{
			FontFactory.Register(FONT_PATH, FONT_ALIAS);
			// HtmlWorker takes its fonts from FontFactory's cache, so this one instance serves them all.
			FontFactory.GetFont(FONT_ALIAS, BaseFont.IDENTITY_H, BaseFont.EMBEDDED).BaseFont.Subset = false;
			StyleSheet style = new StyleSheet();
			style.LoadTagStyle("body", "face", FONT_ALIAS);
			style.LoadTagStyle("body", "encoding", BaseFont.IDENTITY_H);
			// The head is not shown, and the page's own font families give way to the one font.
			String html = Regex.Replace(htmlSourceCode, @"(?is)<head\b.*?</head>", "");
			html = Regex.Replace(html, @"(?i)font-family\s*:[^;""']*;?|\sface\s*=\s*(""[^""]*""|'[^']*')", "");

			Document document = new Document(setting.Size, setting.LeftMargin, setting.RightMargin, setting.TopMargin, setting.BottomMargin);
			MemoryStream stream = new MemoryStream();
			PdfWriter.GetInstance(document, stream);
			document.Open();
			foreach (IElement element in HtmlWorker.ParseToList(new StringReader(html), style))
				document.Add(element);
			document.Close();
			laidOut = stream.ToArray();

			Pages.Clear();
			int pageCount = new PdfReader(laidOut).NumberOfPages;
			for (int i = 0; i < pageCount; i++)
				Pages.Add(new PdfPageBase(new PdfCanvas(setting.LeftMargin, setting.Size.Height - setting.TopMargin)));
		}

		/// <summary>
		/// Writes the laid-out pages with what was drawn on their canvases; the stream stays open.
		/// </summary>
		public void SaveToStream(Stream stream)
		{
			PdfStamper stamper = new PdfStamper(new PdfReader(laidOut), stream);
			stamper.Writer.CloseStream = false;
			for (int i = 0; i < Pages.Count; i++)
				foreach (iTextSharp.text.Image image in Pages[i].Canvas.Images)
					stamper.GetOverContent(i + 1).AddImage(image);
			stamper.Close();
		}
	}

	public class PdfPageBase
	{
		public PdfPageBase(PdfCanvas canvas)
		{
			Canvas = canvas;
		}

		public PdfCanvas Canvas { get; }
	}

	/// <summary>
	/// Portrait, the one orientation called, keeps the size as it is.
	/// </summary>
	public class PdfPageSettings
	{
		public PdfPageSettings(Rectangle size, PdfPageOrientation pageOrientation, float leftMargin, float topMargin, float rightMargin, float bottomMargin)
		{
			Size = size;
			LeftMargin = leftMargin;
			TopMargin = topMargin;
			RightMargin = rightMargin;
			BottomMargin = bottomMargin;
		}

		public Rectangle Size { get; }
		public float LeftMargin { get; }
		public float TopMargin { get; }
		public float RightMargin { get; }
		public float BottomMargin { get; }
	}

	public static class PdfPageSize
	{
		public static readonly Rectangle A4 = PageSize.A4;
	}
}
