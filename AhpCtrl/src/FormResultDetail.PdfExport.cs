/*
 * Exports the form's result table to a PDF by first writing the table data to a temporary CSV file
 * under attachDir() and then handing that file to ImportCSVDatatoPDF together with an iTextSharp
 * Document bound to the target path. The two writers differ only in page setup and in the last
 * argument they pass: one uses a default Document, the other builds the page from getPageSize()
 * and the pdfMargin fields. Both delete the temporary CSV afterwards. replaceSection rewrites a
 * marker-delimited span of text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using Microsoft.VisualBasic;
using ZedGraph;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Data.OleDb;
using iTextSharp.text.pdf.codec;
using DevComponents.Editors;

namespace AhpCtrl {
    public partial class FormResultDetail : MetroForm {

        /// <summary>
        /// Works in two passes: it first inserts "[INSERT_A]" right after "[MARKER_A]", then, on
        /// that updated text, keeps everything up to and including "[MARKER_B]", appends _value,
        /// and resumes at "[MARKER_C]". The span between B and C is replaced and both markers
        /// survive. For example, "[MARKER_A][MARKER_B]old[MARKER_C]z" with "new" gives
        /// "[MARKER_A][INSERT_A][MARKER_B]new[MARKER_C]z".
        /// </summary>
        private string replaceSection(string _text, string _value) {
            StringBuilder sb = new StringBuilder();
            int start = _text.IndexOf("[MARKER_A]") + "[MARKER_A]".Length;
            sb.Append(_text.Substring(0, start));
            sb.Append("[INSERT_A]");
            sb.Append(_text.Substring(start));
            _text = sb.ToString();
            sb.Remove(0, sb.Length);
            start = _text.IndexOf("[MARKER_B]") + "[MARKER_B]".Length;
            sb.Append(_text.Substring(0, start));
            sb.Append(_value);
            // end is an offset into the tail after MARKER_B, not into the whole text, so it is
            // applied to the same Substring(start).
            int end = _text.Substring(start).IndexOf("[MARKER_C]");
            sb.Append(_text.Substring(start).Substring(end));
            return sb.ToString();
        }

        //写pdf
        private void writerResultToPdf(string _path) {
            // The current tick count makes the temporary CSV name differ between exports.
            string csvsFile_Path = attachDir() + @"\csv" + DateTime.Now.Ticks.ToString() + ".csv";
            if (!CsvsTextExport(csvsFile_Path)) {      //导出表格数据为CSV文件
                // When the CSV export reports failure, the PDF step still runs but receives a null
                // path, and the delete below is skipped.
                csvsFile_Path = null;
            }
            iTextSharp.text.Document pdDoc = new iTextSharp.text.Document();
            PdfWriter.GetInstance(pdDoc, new FileStream(_path, FileMode.Create));
            ImportCSVDatatoPDF(pdDoc, csvsFile_Path, 1);
            if (csvsFile_Path != null) {
                try {
                    // The CSV is only an intermediate file and is removed once the PDF content has
                    // been written from it.
                    File.Delete(csvsFile_Path);
                }
                catch {
                    // A failed delete of the temporary CSV is reported to the user as a failed PDF
                    // export.
                    MessageBox.Show(this, "导出PDF文件 失败", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        //按纸张大小写pdf
        private void writerResultToPdfWithPageSize(string _path) {
            string csvsFile_Path = attachDir() + @"\csv" + DateTime.Now.Ticks.ToString() + ".csv";
            if (!CsvsTextExport(csvsFile_Path)) {      //导出表格数据为CSV文件
                csvsFile_Path = null;
            }
            iTextSharp.text.Rectangle pageRect = getPageSize();
            // Unlike writerResultToPdf, page size, orientation and all four margins come from the
            // form's pdf settings.
            iTextSharp.text.Document pdDoc = new iTextSharp.text.Document(pageRect, this.pdfMarginLeft, this.pdfMarginRight, this.pdfMarginTop, this.pdfMarginBottom);
            PdfWriter.GetInstance(pdDoc, new FileStream(_path, FileMode.Create));
            ImportCSVDatatoPDF(pdDoc, csvsFile_Path, 0);
            if (csvsFile_Path != null) {
                try {
                    File.Delete(csvsFile_Path);
                }
                catch {
                    MessageBox.Show(this, "导出PDF文件 失败", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private iTextSharp.text.Rectangle getPageSize() {
            // Rotate() swaps width and height, so each landscape case is the portrait size turned
            // sideways.
            if (this.pdfLandscape) {
                switch (this.pdfPageSize) {
                    case "A3":
                        return iTextSharp.text.PageSize.A3.Rotate();
                    case "A4":
                        return iTextSharp.text.PageSize.A4.Rotate();
                    case "A5":
                        return iTextSharp.text.PageSize.A5.Rotate();
                    case "B4":
                        return iTextSharp.text.PageSize.B4.Rotate();
                    case "B5":
                        return iTextSharp.text.PageSize.B5.Rotate();
                    // Any page-size name other than the five listed falls back to A4, here and in
                    // the portrait switch.
                    default:
                        return iTextSharp.text.PageSize.A4.Rotate();
                }
            }
            switch (this.pdfPageSize) {
                case "A3":
                    return iTextSharp.text.PageSize.A3;
                case "A4":
                    return iTextSharp.text.PageSize.A4;
                case "A5":
                    return iTextSharp.text.PageSize.A5;
                case "B4":
                    return iTextSharp.text.PageSize.B4;
                case "B5":
                    return iTextSharp.text.PageSize.B5;
                default:
                    return iTextSharp.text.PageSize.A4;
            }
        }
    }
}
