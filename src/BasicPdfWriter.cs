/*
 * Builds report PDFs on top of GenericPdfWriter's shared document, table and paragraph fields,
 * adding page headers, footers and helpers that append cells to the current table. A subclass must
 * call initDocument first, because every header and footer method assigns document.Header or
 * document.Footer. It must also put a PdfPTable in table before any AddCell or SetTableBorders
 * call. Some helpers work by changing table.DefaultCell, whose settings carry over to every later
 * cell added through it, while others build a separate PdfPCell and leave the defaults alone. The
 * static fonts, colours and widths are public non-readonly fields shared by every instance, so
 * reassigning one changes it for all writers.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using Infra.TypeExtension;

namespace PdfUtility
{
	public class BasicPdfWriter : GenericPdfWriter
	{
		/// <summary>
		/// These are iTextSharp alignment codes under shorter names; both justify constants map to
		/// the same ALIGN_JUSTIFIED value.
		/// </summary>
		public static int HORIZONTAL_ALIGN_LEFT = PdfPCell.ALIGN_LEFT;
		public static int HORIZONTAL_ALIGN_RIGHT = PdfPCell.ALIGN_RIGHT;
		public static int HORIZONTAL_ALIGN_CENTER = PdfPCell.ALIGN_CENTER;
		public static int HORIZONTAL_ALIGN_JUSTIFY = PdfPCell.ALIGN_JUSTIFIED;

		public static int VERTICAL_ALIGN_TOP = PdfPCell.ALIGN_TOP;
		public static int VERTICAL_ALIGN_CENTER = PdfPCell.ALIGN_MIDDLE;
		public static int VERTICAL_ALIGN_BOTTOM = PdfPCell.ALIGN_BOTTOM;
		public static int VERTICAL_ALIGN_JUSTIFY = PdfPCell.ALIGN_JUSTIFIED;

		//-------------------------------------------------------//
		//                       FONTS                           //
		//-------------------------------------------------------//
		public static Font HELVETICA_12_BOLD = new Font(Font.HELVETICA, 12, Font.BOLD);
		public static Font HELVETICA_12_NORMAL = new Font(Font.HELVETICA, 12);
		public static Font HELVETICA_12_UNDERLINE = new Font(Font.HELVETICA, 12, Font.UNDERLINE);
		public static Font HELVETICA_10_BOLD = new Font(Font.HELVETICA, 10, Font.BOLD);
		public static Font HELVETICA_10_UNDERLINE = new Font(Font.HELVETICA, 10, Font.UNDERLINE);
		public static Font HELVETICA_10_NORMAL = new Font(Font.HELVETICA, 10);
		public static Font HELVETICA_8_BOLD = new Font(Font.HELVETICA, 8, Font.BOLD);
		public static Font HELVETICA_8_NORMAL = new Font(Font.HELVETICA, 8);
		public static Font HELVETICA_6_BOLD = new Font(Font.HELVETICA, 6, Font.BOLD);
		public static Font HELVETICA_6_NORMAL = new Font(Font.HELVETICA, 6);

		public static Font COURIER_10_BOLD = new Font(Font.COURIER, 10, Font.BOLD);
		public static Font COURIER_10_NORMAL = new Font(Font.COURIER, 10);
		public static Font COURIER_8_BOLD = new Font(Font.COURIER, 8, Font.BOLD);
		public static Font COURIER_8_NORMAL = new Font(Font.COURIER, 8);
		public static Font COURIER_7_BOLD = new Font(Font.COURIER, 7, Font.BOLD);
		public static Font COURIER_7_NORMAL = new Font(Font.COURIER, 7);

		/// <summary>
		/// The Arial fonts are resolved by name through FontFactory once, when the class is first
		/// initialised, and are then shared by every writer.
		/// </summary>
		public static Font ARIAL_10_BOLD = FontFactory.GetFont("Arial", 10 , Font.BOLD, BaseColor.Black);
		public static Font ARIAL_10_BOLD_RED = FontFactory.GetFont("Arial", 10, Font.BOLD, BaseColor.Red);
		public static Font ARIAL_10_NORMAL = FontFactory.GetFont("Arial", 10, Font.NORMAL, BaseColor.Black);
		public static Font ARIAL_8_BOLD = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Black);
		public static Font ARIAL_8_NORMAL = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
		public static Font ARIAL_6_BOLD = FontFactory.GetFont("Arial", 6, Font.BOLD, BaseColor.Black);
		public static Font ARIAL_6_NORMAL = FontFactory.GetFont("Arial", 6, Font.NORMAL, BaseColor.Black);

		public static BaseColor TABLE_HEADER_BACKGROUND_COLOR = BaseColor.White;
		public static BaseColor TABLE_HEADER_BORDER_COLOR = BaseColor.Black;
		public static BaseColor TABLE_HEADER_BORDER_LIGHT_GRAY = BaseColor.LightGray;
		public static BaseColor TABLE_BODY_BACKGROUND_COLOR = BaseColor.White;
		public static BaseColor TABLE_BODY_BORDER_COLOR = BaseColor.White;
		public static BaseColor TABLE_BODY_BORDER_LIGHT_GRAY = BaseColor.LightGray;
		public static BaseColor TABLE_BODY_BORDER_BLACK = BaseColor.Black;
		public static BaseColor TABLE_BODY_GROUP_COLOR = new BaseColor(230, 230, 230);

		//-------------------------------------------------------//
		//                       FORMATOS                        //
		//-------------------------------------------------------//
		protected static String TEXT_CELL_FORMAT = "General";
		protected static String NUMERIC_NON_DIGIT_CELL_FORMAT = "#,##0";
		protected static String NUMERIC_ONLY_CELL_FORMAT = "0";
		protected static String NUMERIC_1_DIGIT_CELL_FORMAT = "0.0";
		protected static String NUMERIC_2_DIGITS_CELL_FORMAT = "#,##0.00";
		protected static String NUMERIC_3_DIGITS_CELL_FORMAT = "#,##0.000";
		protected static String NUMERIC_4_DIGITS_CELL_FORMAT = "#,##0.0000";
		protected static String DATE_CELL_FORMAT = "dd/MM/yyyy";

		public static Int32 TABLE_HEADER_BORDER_WIDTH = 0;
		public static Int32 TABLE_BODY_BORDER_WIDTH = 0;
		//-------------------------------------------------------//

		protected Font currentFont = HELVETICA_8_NORMAL;
		protected String currentDataFormat = TEXT_CELL_FORMAT;
		/// <summary>
		/// The title and subtitle are read at the moment a header is built, so they must be
		/// assigned before the matching initPageHeader call; the parameterless overload is the only
		/// one that reads reportSubTitle.
		/// </summary>
		protected String reportTitle = null;
		protected String reportSubTitle = null;
		protected String reportSubDecricao = null;
		protected String reportSubPeriodo = null;
		protected String fileName = null;

		/// <summary>
		/// These names are passed to the string overloads of SetAlignment on paragraphs and
		/// header/footers.
		/// </summary>
		public static String LEFT = "LEFT";
		public static String CENTER = "CENTER";
		public static String RIGHT = "RIGHT";

		public BasicPdfWriter() : base()
		{

		}

		/// <summary>
		/// Builds a text-only header from reportTitle in Arial 10 bold and reportSubTitle in Arial
		/// 8 bold; false means no page number is appended. It overwrites the shared paragraph
		/// field.
		/// </summary>
		protected void initPageHeader()
		{
			paragraph = new Paragraph();
			paragraph.SetAlignment(LEFT);
			paragraph.Add(new Paragraph(this.reportTitle, ARIAL_10_BOLD));
			paragraph.Add(new Paragraph(this.reportSubTitle, ARIAL_8_BOLD));
			pageHeader = new HeaderFooter(paragraph, false);
			pageHeader.BorderWidth = 0;
			pageHeader.SetAlignment(CENTER);
			document.Header = pageHeader;
		}

		/// <summary>
		/// The header text is an empty phrase, and the image paragraph goes in Before, ahead of it.
		/// The image has an absolute position, so it is drawn at that spot instead of flowing with
		/// the text. With a null image the header holds only the empty phrase.
		/// </summary>
		protected void initPageHeader(Image image)
		{
			paragraph = new Paragraph();
			paragraph.SetAlignment(LEFT);

			if (image != null)
			{
				// The position is measured from the bottom-left corner, 20 points from the left
				// edge; a 50-point-tall image gets y = 841.9 - 60 = 781.9, 10 points below the top
				// of an A4 page.
				image.SetAbsolutePosition(20, PageSize.A4.Height - (image.Height + 10));
				image.Alignment = Image.ALIGN_LEFT;
				paragraph.SetAlignment(CENTER);
				paragraph.Add(image);
			}

			pageHeader = new HeaderFooter(new Phrase(""), false);
			pageHeader.BorderWidth = 0;
			pageHeader.Before = paragraph;
			pageHeader.SetAlignment(CENTER);
			document.Header = pageHeader;
		}

		/// <summary>
		/// Works like the image-only overload, but the Before paragraph also carries reportTitle
		/// and the caller's subtitle paragraph after the image. With a null image, those two alone
		/// make up the header.
		/// </summary>
		protected void initPageHeader(Image image, Paragraph reportSubTitle)
		{
			paragraph = new Paragraph();
			paragraph.SetAlignment(LEFT);

			if (image != null)
			{
				// As in the overload above, a 50-point image gets y = 841.9 - 60 = 781.9.
				image.SetAbsolutePosition(20, PageSize.A4.Height - (image.Height + 10));
				image.Alignment = Image.ALIGN_LEFT;
				paragraph.SetAlignment(CENTER);
				paragraph.Add(image);
			}
			
			paragraph.Add(new Paragraph(this.reportTitle, ARIAL_10_BOLD)); // este está em negrito para poder sobrepor o paragrafo abaixo, caso contrario ele vai sublinhar o anterior
			paragraph.Add(reportSubTitle);
			
			pageHeader = new HeaderFooter(new Phrase(""), false);
			pageHeader.BorderWidth = 0;
			pageHeader.Before = paragraph;
			pageHeader.SetAlignment(CENTER);
			document.Header = pageHeader;
		}

		/// <summary>
		/// Works like the two-paragraph overload; addExtraParagraph adds two blank Arial 8 lines in
		/// the header's After slot, pushing body text further down.
		/// </summary>
		protected void initPageHeader(Image image, Paragraph reportSubTitle, Boolean addExtraParagraph)
		{
			paragraph = new Paragraph();
			paragraph.SetAlignment(LEFT);

			if (image != null)
			{
				image.SetAbsolutePosition(20, PageSize.A4.Height - (image.Height + 10));
				image.Alignment = Image.ALIGN_LEFT;
				paragraph.SetAlignment(CENTER);
				paragraph.Add(image);
			}

			paragraph.Add(new Paragraph(this.reportTitle, ARIAL_10_BOLD)); // este está em negrito para poder sobrepor o paragrafo abaixo, caso contrario ele vai sublinhar o anterior
			paragraph.Add(reportSubTitle);

			pageHeader = new HeaderFooter(new Phrase(""), false);
			pageHeader.BorderWidth = 0;
			pageHeader.Before = paragraph;

			if (addExtraParagraph)
			{
				// The header already refers to the first paragraph through Before, so reassigning
				// the field here leaves the header content intact. From here on, the field holds
				// the blank-line paragraph.
				paragraph = new Paragraph();
				paragraph.Add(new Paragraph(" ", ARIAL_8_NORMAL));
				paragraph.Add(new Paragraph(" ", ARIAL_8_NORMAL));
				pageHeader.After = paragraph;
			}

			pageHeader.SetAlignment(CENTER);
			document.Header = pageHeader;
		}

		/// <summary>
		/// The footer text has the date and time of this call, so every page shows that same
		/// moment. Passing true makes iTextSharp append the page number after "Página:". The image
		/// is fixed 20 points from the left and bottom edges and rides in the After slot.
		/// </summary>
		protected void initPageFooter(Image image)
		{
			paragraph = new Paragraph();
			paragraph.SetAlignment(LEFT);

			if (image != null)
			{
				image.SetAbsolutePosition(20, 20);
				image.Alignment = Image.ALIGN_LEFT;
				paragraph.SetAlignment(CENTER);
				paragraph.Add(image);
			}

			Phrase phrase = new Phrase(DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "  Página:", ARIAL_6_NORMAL);
			pageFooter = new HeaderFooter(phrase, true);
			pageFooter.BorderWidth = 0;
			pageFooter.After = paragraph;
			pageFooter.SetAlignment(RIGHT);
			document.Footer = pageFooter;
		}

		/// <summary>
		/// Builds a footer of a run of underscores followed by the description, a space run, the
		/// time of this call and the page number. charForLine is the length passed to Complete for
		/// the underscores, and maxCount less the description's length is passed for the spaces;
		/// both depend on the page size.
		/// </summary>
		protected void initPageFooter(string descricao)
		{
			int charForLine;
			int maxCount;

			// A4 in either orientation enters this branch; its width tells portrait from landscape.
			if (Math.Min(document.PageSize.Width, document.PageSize.Height) == PageSize.A4.Width && Math.Max(document.PageSize.Width, document.PageSize.Height) == PageSize.A4.Height)
			{
                // A portrait A4 has the narrow side as its width, while a rotated A4 has A4's
                // height as its width and takes the else branch.
                if (document.PageSize.Width == PageSize.A4.Width)
                {
					charForLine = 124;
					maxCount = 185;
				}
				else
				{
					charForLine = 179;
					maxCount = 294;
				}
			}
			else if (document.PageSize.Width == PageSize.A3.Width)
			{
				// A3's width equals A4's height, so a landscape A4 would also pass this test; the
				// A4 branch has to come first to claim it. Only portrait A3 lands here, while
				// landscape A3 and every other size take the last pair.
				charForLine = 180;
				maxCount = 297;
			}
			else 
			{
				charForLine = 258;
				maxCount = 449;
			}

            // Null, empty or whitespace-only descriptions become empty, so descricao.Length below
            // cannot throw. For example, portrait A4 with an empty description passes 185 - 0 =
            // 185 to Complete, and a 25-character one passes 160.
            if (String.IsNullOrWhiteSpace(descricao))
            {
                descricao = String.Empty;
            }

			Phrase phrase = new Phrase("".Complete(charForLine, "_"), ARIAL_8_NORMAL);
			phrase.Add(new Chunk(descricao + "".Complete(maxCount - descricao.Length, " ") + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " - Página: ", phrase.Font));
			// Passing true appends the page number after "Página: ". The added chunk reuses
			// phrase.Font, so the whole footer is Arial 8.
			pageFooter = new HeaderFooter(phrase, true);
			pageFooter.BorderWidth = 0;
			document.Footer = pageFooter;
		}

		/// <summary>
		/// The cell uses currentFont and every setting on table.DefaultCell, including any borders
		/// left by earlier calls.
		/// </summary>
		protected void AddCell(String content)
		{
			table.AddCell(new Phrase(content, currentFont));
		}

		protected void AddCell(String content, int horizontalAlignment, Font font)
		{
			// Alignment is restored after the add, so the override touches only this cell; other
			// DefaultCell settings pass through unchanged.
			int oldHorizontalAlignment = table.DefaultCell.HorizontalAlignment;
			table.DefaultCell.HorizontalAlignment = horizontalAlignment;
			table.AddCell(new Phrase(content, font));
			table.DefaultCell.HorizontalAlignment = oldHorizontalAlignment;
		}

		/// <summary>
		/// Nests tableToAdd as a single cell of the current table.
		/// </summary>
		protected void AddCell(PdfPTable tableToAdd)
		{
			table.AddCell(tableToAdd);
		}

		protected void AddCell(String content, int horizontalAlignment)
		{
			int oldHorizontalAlignment = table.DefaultCell.HorizontalAlignment;
			table.DefaultCell.HorizontalAlignment = horizontalAlignment;
			table.AddCell(new Phrase(content, currentFont));
			table.DefaultCell.HorizontalAlignment = oldHorizontalAlignment;
		}

		/// <summary>
		/// The border choices are written to table.DefaultCell and not restored, so they stay in
		/// force for later cells added through the default cell. The text then goes in with
		/// currentFont through the alignment overload.
		/// </summary>
		protected void AddCell(String content, Int32 horizontalAlignment, Boolean leftBorderEnabled, Boolean topBorderEnabled, Boolean rightBorderEnabled, Boolean bottomBorderEnabled)
		{
			if (leftBorderEnabled)
				table.DefaultCell.EnableBorderSide(Rectangle.LEFT_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.LEFT_BORDER);

			if (topBorderEnabled)
				table.DefaultCell.EnableBorderSide(Rectangle.TOP_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.TOP_BORDER);

			if (rightBorderEnabled)
				table.DefaultCell.EnableBorderSide(Rectangle.RIGHT_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.RIGHT_BORDER);

			if (bottomBorderEnabled)
				table.DefaultCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.BOTTOM_BORDER);

			this.AddCell(content, horizontalAlignment);
		}

		/// <summary>
		/// Builds its own PdfPCell, so table.DefaultCell is left untouched and this cell takes
		/// PdfPCell's own padding and border width instead of the table's. The text is centred
		/// vertically.
		/// </summary>
		protected void AddCell(String content, Int32 horizontalAlignment, Font font, Boolean leftBorderEnabled, Boolean topBorderEnabled, Boolean rightBorderEnabled, Boolean bottomBorderEnabled)
		{
			PdfPCell cell = new PdfPCell(new Phrase(content, font));
			cell.HorizontalAlignment = horizontalAlignment;
			cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;

			if (leftBorderEnabled)
				cell.EnableBorderSide(Rectangle.LEFT_BORDER);
			else
				cell.DisableBorderSide(Rectangle.LEFT_BORDER);

			if (topBorderEnabled)
				cell.EnableBorderSide(Rectangle.TOP_BORDER);
			else
				cell.DisableBorderSide(Rectangle.TOP_BORDER);

			if (rightBorderEnabled)
				cell.EnableBorderSide(Rectangle.RIGHT_BORDER);
			else
				cell.DisableBorderSide(Rectangle.RIGHT_BORDER);

			if (bottomBorderEnabled)
				cell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			else
				cell.DisableBorderSide(Rectangle.BOTTOM_BORDER);

			table.AddCell(cell);
		}

		protected void AddCell(Image content)
		{
			table.AddCell(content);
		}

		//---------- CELL -----------\\

		protected void AddCell(IEnumerable<String> contents)
		{
			// Only top and bottom padding are copied from the default cell. Each string becomes a
			// separate Phrase element in currentFont, in enumeration order, and an empty sequence
			// yields an empty cell.
			PdfPCell cell = new PdfPCell();
			cell.PaddingTop = table.DefaultCell.PaddingTop;
			cell.PaddingBottom = table.DefaultCell.PaddingBottom;

			foreach (String c in contents)
				cell.AddElement(this.createPhrase(c));

			table.AddCell(cell);
		}

		protected void AddCell(IEnumerable<String> contents, int border)
		{
			// border is a Rectangle side bitmask such as LEFT_BORDER | BOTTOM_BORDER, and 0 hides
			// all sides.
			PdfPCell cell = new PdfPCell { Border = border };
			cell.PaddingTop = table.DefaultCell.PaddingTop;
			cell.PaddingBottom = table.DefaultCell.PaddingBottom;

			foreach (String c in contents)
				cell.AddElement(this.createPhrase(c));

			table.AddCell(cell);
		}

		//---------- CELL -----------\\

		protected void SetTableBorders(bool enableLeft, bool enableTop, bool enableRight, bool enableBottom)
		{
			// Each side is set on table.DefaultCell and affects every later cell added through the
			// default cell until it is changed again.
			if (enableLeft)
				table.DefaultCell.EnableBorderSide(Rectangle.LEFT_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.LEFT_BORDER);

			if (enableTop)
				table.DefaultCell.EnableBorderSide(Rectangle.TOP_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.TOP_BORDER);

			if (enableRight)
				table.DefaultCell.EnableBorderSide(Rectangle.RIGHT_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.RIGHT_BORDER);

			if (enableBottom)
				table.DefaultCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			else
				table.DefaultCell.DisableBorderSide(Rectangle.BOTTOM_BORDER);
		}

		/// <summary>
		/// Any value other than Right or Center leaves the cell left-aligned.
		/// </summary>
		protected void setHorizontalAlignment(PdfPCell cell, MyAlignment alignment)
		{
			if (alignment == MyAlignment.Right)
				cell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
			else if (alignment == MyAlignment.Center)
				cell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
			else
				cell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
		}

		/// <summary>
		/// An unmatched option falls back to A4. Every returned size is portrait, so landscape
		/// needs the result rotated.
		/// </summary>
		protected Rectangle getPageSize(int pageSizeOption)
		{
			if (pageSizeOption == TamanhoDePagina.A0)
				return PageSize.A0;
			else if (pageSizeOption == TamanhoDePagina.A1)
				return PageSize.A1;
			else if (pageSizeOption == TamanhoDePagina.A2)
				return PageSize.A2;
			else if (pageSizeOption == TamanhoDePagina.A3)
				return PageSize.A3;
			else if (pageSizeOption == TamanhoDePagina.A4)
				return PageSize.A4;
			else if (pageSizeOption == TamanhoDePagina.B0)
				return PageSize.B0;
			else if (pageSizeOption == TamanhoDePagina.B1)
				return PageSize.B1;
			else if (pageSizeOption == TamanhoDePagina.B2)
				return PageSize.B2;
			else if (pageSizeOption == TamanhoDePagina.B3)
				return PageSize.B3;
			else if (pageSizeOption == TamanhoDePagina.B4)
				return PageSize.B4;
			else if (pageSizeOption == TamanhoDePagina.Letter)
				return PageSize.Letter;
			else if (pageSizeOption == TamanhoDePagina.Legal)
				return PageSize.Legal;
			else
				return PageSize.A4;
		}

		/// <summary>
		/// currentFont is read at call time, so a font change affects only phrases created
		/// afterwards.
		/// </summary>
		protected Phrase createPhrase(String text)
		{
			return new Phrase(text, currentFont);
		}
	}
}
