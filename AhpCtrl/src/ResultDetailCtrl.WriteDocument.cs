/*
 * Builds a PDF report of the result panel with iTextSharp and saves the model graph as an image
 * for that report. SaveGraphImage writes the chosen graph control to a file path and reports
 * whether it did. ExportPdf takes an image path, or null, and places the image after the title
 * lines. It then writes metadata, an optional header and footer, the title paragraphs, the scale
 * and note lines, and one table per selected result row, reading the panel's labels, check boxes
 * and list view. The caller passes a document that is not yet open, and ExportPdf opens and closes
 * it.
 */
#pragma warning disable 1591

namespace AhpCtrl
{
    using global::AhpCtrl.CalRelative;
    using DevComponents.DotNetBar.Controls;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Netron.GraphLib.UI;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// Writes the whole report into document. Metadata, header and footer are set before Open
        /// and the content after it. The document is closed on normal return or after a caught
        /// DocumentException or IOException. imagePath may be null to leave out the picture.
        /// layoutMode 2 keeps the image at its natural size and gives tables an offset of 1; modes
        /// 0 and 1 differ in whether the second heading paragraph is repeated before each table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportPdf(iTextSharp.text.Document document, string imagePath, int layoutMode)
        {
            try
            {
                // The font file path is the Windows system folder joined with a resource string.
                // The one BaseFont built from it backs the 24-point title font and the 12-point
                // normal and bold fonts below.
                string path = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.System), StringResources.Get(13322));
                BaseFont font = BaseFont.CreateFont(path, StringResources.Get(13366), false);
                iTextSharp.text.Font font2 = new iTextSharp.text.Font(font, 24f, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font font3 = new iTextSharp.text.Font(font, 12f, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font font4 = new iTextSharp.text.Font(font, 12f, iTextSharp.text.Font.BOLD);
                document.AddTitle(this.m_title);
                document.AddAuthor(this.m_author);
                document.AddSubject(this.m_subject);
                StringBuilder builder = new StringBuilder();
                // The resource string must have at least six characters, read as three two-digit
                // numbers at offsets 0, 2 and 4. Parsing drops leading zeros, so "05" is appended
                // as 5.
                string text1 = StringResources.Get(13390).Substring(0, 2);
                int num = int.Parse(text1);
                text1 = StringResources.Get(13390).Substring(2, 2);
                int num2 = int.Parse(text1);
                text1 = StringResources.Get(13390).Substring(4, 2);
                int num3 = int.Parse(text1);
                // The creator text joins a prefix resource with the three numbers, each pair
                // separated by another resource string.
                builder.Append(StringResources.Get(13406));
                builder.Append(num.ToString());
                builder.Append(StringResources.Get(13426));
                builder.Append(num2.ToString());
                builder.Append(StringResources.Get(13426));
                builder.Append(num3.ToString());
                document.AddCreator(string.Concat(StringResources.Get(13432), builder.ToString()));
                HeaderFooter footer;
                // The header uses the normal 12-point font with a bottom rule, and the false
                // argument turns off page numbering in iText's HeaderFooter. m_headerPos values 0,
                // 1 and 2 map to left, center and right; any other value maps to center.
                if (this.m_printHeader)
                {
                    footer = new HeaderFooter(new Phrase(this.m_headerText, font3), false);
                    footer.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    switch (this.m_headerPos)
                    {
                        case 0:
                            footer.Alignment = Element.ALIGN_LEFT;
                            break;

                        case 1:
                            footer.Alignment = Element.ALIGN_CENTER;
                            break;

                        case 2:
                            footer.Alignment = Element.ALIGN_RIGHT;
                            break;

                        default:
                            footer.Alignment = Element.ALIGN_CENTER;
                            break;
                    }
                    document.Header = footer;
                }
                HeaderFooter footer2;
                if (this.m_printFooter)
                {
                    // The footer is built from a phrase before and a phrase after the page number,
                    // so the number appears between two copies of the same resource string. It
                    // gets a top rule and the same position mapping as the header.
                    footer2 = new HeaderFooter(new Phrase(StringResources.Get(13448)), new Phrase(StringResources.Get(13448)));
                    footer2.Border = iTextSharp.text.Rectangle.TOP_BORDER;
                    switch (this.m_footerPos)
                    {
                        case 0:
                            footer2.Alignment = Element.ALIGN_LEFT;
                            break;

                        case 1:
                            footer2.Alignment = Element.ALIGN_CENTER;
                            break;

                        case 2:
                            footer2.Alignment = Element.ALIGN_RIGHT;
                            break;

                        default:
                            footer2.Alignment = Element.ALIGN_CENTER;
                            break;
                    }
                    document.Footer = footer2;
                }
                // The metadata, header and footer calls above must stay before this call to apply
                // from the first page.
                document.Open();
                Paragraph paragraph = new Paragraph(this.m_title, font2);
                paragraph.Alignment = Element.ALIGN_CENTER;
                document.Add(paragraph);
                // paragraph2 is added again after the image and, for layoutMode 0 and 2, before
                // each table.
                Paragraph paragraph2 = new Paragraph(StringResources.Get(8578), font2);
                paragraph2.Alignment = Element.ALIGN_CENTER;
                document.Add(paragraph2);
                iTextSharp.text.Image image;
                float widthRatio;
                float heightRatio;
                if (imagePath != null)
                {
                    image = iTextSharp.text.Image.GetInstance(imagePath);
                    image.Alignment = iTextSharp.text.Image.MIDDLE_ALIGN;
                    // Scaling fits the image into the text area width and the text height less 96
                    // points. For example, with a 500 by 700 area the height limit is 604. A 1000
                    // by 800 image exceeds both, and its width ratio 2 beats its height ratio of
                    // about 1.32, so it is scaled to 500 by 400, keeping its aspect ratio.
                    if (layoutMode != 2)
                    {
                        if ((image.Width > (document.Right - document.Left)) && (image.Height > ((document.Top - document.Bottom) - 96f)))
                        {
                            widthRatio = image.Width / (document.Right - document.Left);
                            heightRatio = image.Height / ((document.Top - document.Bottom) - 96f);
                            if (widthRatio > heightRatio)
                            {
                                image.ScaleAbsolute(document.Right - document.Left, image.Height * ((document.Right - document.Left) / image.Width));
                            }
                            else
                            {
                                image.ScaleAbsolute(image.Width * (((document.Top - document.Bottom) - 96f) / image.Height), (document.Top - document.Bottom) - 96f);
                            }
                        }
                        else if (image.Width > (document.Right - document.Left))
                        {
                            image.ScaleAbsolute(document.Right - document.Left, image.Height * ((document.Right - document.Left) / image.Width));
                        }
                        else if (image.Height > (document.Top - document.Bottom))
                        {
                            image.ScaleAbsolute(image.Width * (((document.Top - document.Bottom) - 96f) / image.Height), (document.Top - document.Bottom) - 96f);
                        }
                        else
                        {
                            image.ScaleAbsolute(image.Width, image.Height);
                        }
                    }
                    document.Add(image);
                }
                document.Add(paragraph2);
                // One builder is reused for every paragraph and cell text, and it is cleared with
                // Remove before each new use.
                StringBuilder builder3 = new StringBuilder();
                builder3.Append(this.lblScaleCaption.Text);
                builder3.Append(this.lblScale.Text);
                Paragraph paragraph3 = new Paragraph(builder3.ToString(), font4);
                paragraph3.Alignment = Element.ALIGN_LEFT;
                document.Add(paragraph3);
                builder3.Remove(0, builder3.Length);
                // A hidden note label still yields a paragraph, just an empty one.
                if (this.lblNote.Visible)
                {
                    builder3.Append(this.lblNote.Text);
                }
                Paragraph paragraph4 = new Paragraph(builder3.ToString(), font4);
                paragraph4.Alignment = Element.ALIGN_LEFT;
                document.Add(paragraph4);
                int index = 0;
                int num7 = 0;
                int num8 = 0;
                ListViewItem item = null;
                Table table = null;
                Cell cell = null;
                // Each list row is exported unless its Tag marks it as a bottom, middle or top
                // item whose check box (ranking, layer weights, goal level) is cleared. Rows with
                // any other tag always pass.
                for (index = 0; index < this.listResults.Items.Count; index++)
                {
                    if ((((ListRowDataType) this.listResults.Items[index].Tag) != ListRowDataType.BottomItem) || this.chkRanking.Checked)
                    {
                        if ((((ListRowDataType) this.listResults.Items[index].Tag) != ListRowDataType.MiddleItem) || this.chkLayerWeights.Checked)
                        {
                            if ((((ListRowDataType) this.listResults.Items[index].Tag) != ListRowDataType.TopItem) || this.chkGoalLevel.Checked)
                            {
                                // The column count comes from the sub-item count of the row's
                                // first detail row, so GetDetailRows must return at least one
                                // ListViewItem for each exported row. The caption cell below uses
                                // the same count as its colspan.
                                table = new Table(((ListViewItem) this.GetDetailRows(this.listResults.Items[index])[0]).SubItems.Count);
                                if (this.m_tableFitsPage)
                                {
                                    table.TableFitsPage = true;
                                    table.CellsFitPage = true;
                                }
                                else
                                {
                                    table.TableFitsPage = false;
                                    table.CellsFitPage = false;
                                }
                                table.AutoFillEmptyCells = true;
                                table.Padding = 2f;
                                table.Spacing = 0f;
                                table.Width = 100f;
                                // layoutMode 2 offsets the table by 1, modes 0 and 1 use no
                                // offset, and other values leave Offset untouched. Only modes 0
                                // and 2 add paragraph2 before the table.
                                switch (layoutMode)
                                {
                                    case 2:
                                        table.Offset = 1f;
                                        document.Add(paragraph2);
                                        break;

                                    case 0:
                                        table.Offset = 0f;
                                        document.Add(paragraph2);
                                        break;

                                    case 1:
                                        table.Offset = 0f;
                                        break;
                                }
                                // The first cell holds the list row's text in bold, spans all
                                // columns and has no border, serving as the table's caption. The
                                // defaults set after it apply to the cells added next.
                                builder3.Remove(0, builder3.Length);
                                builder3.Append(this.listResults.Items[index].Text);
                                cell = new Cell(new Phrase(builder3.ToString(), font4));
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                cell.Colspan = ((ListViewItem) this.GetDetailRows(this.listResults.Items[index])[0]).SubItems.Count;
                                cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                                table.AddCell(cell);
                                table.DefaultColspan = 1;
                                table.DefaultCellBorderWidth = 1f;
                                table.DefaultHorizontalAlignment = Element.ALIGN_CENTER;
                                table.DefaultRowspan = 1;
                                for (num7 = 0; num7 < this.GetDetailRows(this.listResults.Items[index]).Count; num7++)
                                {
                                    item = (ListViewItem) this.GetDetailRows(this.listResults.Items[index])[num7];
                                    for (num8 = 0; num8 < item.SubItems.Count; num8++)
                                    {
                                        builder3.Remove(0, builder3.Length);
                                        builder3.Append(item.SubItems[num8].Text);
                                        cell = new Cell(new Phrase(builder3.ToString(), font3));
                                        // Cells in the first detail row and in the first column
                                        // get the m_headingShade background, marking them as
                                        // column and row headings. For example, a 3 by 3 detail
                                        // block shades five cells: three in row 0 and two more in
                                        // column 0.
                                        if ((num7 == 0) || (num8 == 0))
                                        {
                                            cell.BackgroundColor = new iTextSharp.text.BaseColor(this.m_headingShade);
                                        }
                                        table.AddCell(cell);
                                    }
                                }
                                // Each selected list row becomes its own table in the document.
                                document.Add(table);
                            }
                        }
                    }
                }
            }
            catch (DocumentException exception)
            {
                // Both handled exception types close the document and rethrow a plain Exception
                // whose message is a resource prefix plus the original message. The original
                // exception is not kept as the inner exception.
                document.Close();
                throw new Exception(string.Concat(StringResources.Get(13454), exception.Message));
            }
            catch (IOException exception2)
            {
                document.Close();
                throw new Exception(string.Concat(StringResources.Get(13498), exception2.Message));
            }
            // Normal completion closes the document, which finishes the PDF output.
            document.Close();
        }

        /// <summary>
        /// Saves the graph to path and returns true only when the model-picture box is checked, a
        /// graph is available and saving does not throw. With the weights box checked the result
        /// graph is used; otherwise the main graph is used. Any exception from Refresh or SaveImage
        /// is swallowed and reported as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveGraphImage(string path)
        {
            GraphControl graph = null;
            if (this.chkWithWeights.Checked)
            {
                graph = this.graphResult;
            }
            else
            {
                graph = this.m_graphMain;
            }
            // The graph is chosen before this check, but nothing is written when the picture is
            // not wanted.
            if (!this.chkModelPicture.Checked)
            {
                return false;
            }
            if (graph == null)
            {
                return false;
            }
            try
            {
                // The control is redrawn before its image is saved.
                graph.Refresh();
                graph.SaveImage(path, true);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
