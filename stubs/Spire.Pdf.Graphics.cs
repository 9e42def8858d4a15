// Stand-in for Spire.PDF (namespace Spire.Pdf.Graphics), which no registry here serves: only the
// members that PdfDocumentFactory calls, on iTextSharp.LGPLv2.Core.
using System.Collections.Generic;
using System.IO;

namespace Spire.Pdf.Graphics
{
	/// <summary>
	/// What is drawn on one page; x and y are measured from the top-left corner of the page's
	/// content area, y downward.
	/// </summary>
	public class PdfCanvas
	{
		private readonly float contentLeft;
		private readonly float contentTop;

		/// <param name="contentLeft">The content area's left edge, in points from the page's left.</param>
		/// <param name="contentTop">The content area's top edge, in points from the page's bottom.</param>
		public PdfCanvas(float contentLeft, float contentTop)
		{
			this.contentLeft = contentLeft;
			this.contentTop = contentTop;
		}

		internal List<iTextSharp.text.Image> Images { get; } = new List<iTextSharp.text.Image>();

		/// <summary>
		/// Draws the image at its own size with its top-left corner at (x, y).
		/// </summary>
		public void DrawImage(PdfImage image, float x, float y)
		{
			iTextSharp.text.Image placed = iTextSharp.text.Image.GetInstance(image.Image);
			placed.SetAbsolutePosition(contentLeft + x, contentTop - y - placed.Height);
			Images.Add(placed);
		}
	}

	public class PdfImage
	{
		private PdfImage(iTextSharp.text.Image image)
		{
			Image = image;
		}

		internal iTextSharp.text.Image Image { get; }

		public static PdfImage FromStream(Stream stream)
		{
			MemoryStream bytes = new MemoryStream();
			stream.CopyTo(bytes);
			return new PdfImage(iTextSharp.text.Image.GetInstance(bytes.ToArray()));
		}
	}

	public enum PdfPageOrientation
	{
		Portrait,
	}
}
