/*
 * Runs the matrix export. ExportMatrix can show a parameters dialog and copies its answers into
 * the form's export fields. It then picks a file type from fixedExportType or the format combo
 * box, asks for a target path and passes that path to one of five writer methods. WordExport is
 * the writer for index 2: it writes the document through iTextSharp's HtmlWriter, and when a
 * companion PDF was produced in a sibling "_files" folder, it rewrites the saved text to refer to
 * that PDF by relative path. Any exception from a writer is caught in ExportMatrix and shown in an
 * error box instead of the completion notice.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace AhpCtrl
{
    partial class FormResultDetail
    {
        /// <summary>
        /// 按照特定格式导出层次矩阵
        /// </summary>
        public void ExportMatrix()
        {
            FormExportParameters dlg;
            string l;
            bool showParameters;
            int filterIndex = -1;

            // Defaults used when the parameters dialog is skipped; exportMatrixName keeps goalText
            // unless append mode is chosen there.
            exportFileName = goalText;
            exportMatrixName = goalText;

            // A fixedExportType of -1 lets the combo box decide; parameters are offered only for
            // formats 0 to 2 (Excel, Office, Word), never for PDF or text.
            if (fixedExportType == -1)
                showParameters = (comboBoxExportFormat.SelectedIndex == 0) ||
                    (comboBoxExportFormat.SelectedIndex == 1) ||
                    (comboBoxExportFormat.SelectedIndex == 2);
            else
                showParameters = (fixedExportType == 0) ||
                    (fixedExportType == 1) ||
                    (fixedExportType == 2);

            if (showParameters)
            {
                dlg = new FormExportParameters(comboBoxExportFormat.SelectedIndex);

                dlg.SetTitle(exportTitle);
                dlg.SetSubTitle("");
                dlg.SetMatrixName(goalText);
                dlg.SetFileName(goalText);
                // Initial dialog values; afterwards only the fields read back below overwrite the
                // form's export settings.
                dlg.SetDecimalDigits(1);
                dlg.SetLayout(1);
                dlg.SetShowTitle(true);
                dlg.SetShowImage(true);

                // Cancelling ends the export before the save dialog appears, leaving the export
                // fields as set above.
                if (dlg.ShowDialog( ) != DialogResult.OK)
                {
                    return;
                }

                exportTitle = dlg.GetTitle();
                exportFileName = dlg.GetFileName();
                exportSubTitle = dlg.GetSubTitle();
                // Matrix name and decimal digits are read only in append mode; otherwise
                // exportDecimalDigits keeps its earlier value.
                if (dlg.IsAppend())
                {
                    exportAppend = true;
                    exportMatrixName = dlg.GetMatrixName();
                    exportDecimalDigits = dlg.GetDecimalDigits();
                }
                else
                    exportAppend = false;

                // Layout is read only when the image is shown, so exportLayout otherwise keeps its
                // previous value.
                if (dlg.IsShowImage())
                {
                    exportShowImage = true;
                    exportLayout = dlg.GetLayout();
                }
                else
                    exportShowImage = false;
            }

            // The culture name is read once and reused for the filter labels and both message
            // boxes.
            l = Thread.CurrentThread.CurrentCulture.Name;

            StringBuilder sbExcel = new StringBuilder();
            StringBuilder sbOffice = new StringBuilder();
            StringBuilder sbWord = new StringBuilder();
            StringBuilder sbPdf = new StringBuilder();
            StringBuilder sbText = new StringBuilder();
            if (l == "zh-CN")
            {
                sbExcel.Append("Excel文件");
                sbOffice.Append("Microsoft Office 文档");
                sbWord.Append("Microsoft Word 文档");
                sbPdf.Append("PDF文件");
                sbText.Append("文本文件");
            }
            else
            {
                sbExcel.Append("Excel File");
                sbOffice.Append("Microsoft Office Document");
                sbWord.Append("Microsoft Word Document");
                sbPdf.Append("PDF File");
                sbText.Append("Text File");
            }

            // Any non-negative fixedExportType overrides the combo box; for example, 3 forces the
            // PDF filter even if the combo box shows Excel.
            if (fixedExportType >= 0)
                filterIndex = fixedExportType;
            else
                filterIndex = comboBoxExportFormat.SelectedIndex;

            switch (filterIndex)
            {
                case 0:
                    saveFileDialog.Filter = sbExcel.ToString() + " (*.xls)|*.xls";
                    saveFileDialog.DefaultExt = ".xls";
                    break;
                case 1:
                    saveFileDialog.Filter = sbOffice.ToString() + " (*.docx)|*.docx";
                    saveFileDialog.DefaultExt = ".docx";
                    break;
                case 2:
                    saveFileDialog.Filter = sbWord.ToString() + " (*.docx)|*.docx";
                    saveFileDialog.DefaultExt = ".docx";
                    break;
                case 3:
                    saveFileDialog.Filter = sbPdf.ToString() + " (*.pdf)|*.pdf";
                    saveFileDialog.DefaultExt = ".pdf";
                    break;
                case 4:
                    saveFileDialog.Filter = sbText.ToString() + " (*.txt)|*.txt";
                    saveFileDialog.DefaultExt = ".txt";
                    break;
                // An out-of-range index falls back to Excel, which matches the default branch of
                // the dispatch below.
                default:
                    saveFileDialog.Filter = sbExcel.ToString() + " (*.xls)|*.xls";
                    saveFileDialog.DefaultExt = ".xls";
                    break;
            }
            saveFileDialog.AddExtension = true;

            // The suggested name is goalText with each '>' replaced by '-', so "A>B" becomes
            // "A-B".
            saveFileDialog.FileName = goalText.Replace('>', '-');
            DialogResult isDlgOK = saveFileDialog.ShowDialog();

            if (isDlgOK != DialogResult.OK)
            {
                return;
            }

            try
            {
                // This uses the same filterIndex as the filter above, so the writer that runs
                // matches the extension the user saved with.
                switch (filterIndex)
                {
                    case 0:
                        {
                            ExportExcel(saveFileDialog.FileName);
                        }
                        break;
                    case 1:
                        {
                            writerResultToPdf(saveFileDialog.FileName);
                        }
                        break;
                    case 2:
                        {
                            WordExport(saveFileDialog.FileName);
                        }
                        break;
                    case 3:
                        {
                            writerResultToPdfWithPageSize(saveFileDialog.FileName);
                        }
                        break;
                    case 4:
                        {
                            OutputToExcel(saveFileDialog.FileName);
                        }
                        break;
                    default:
                        ExportExcel(saveFileDialog.FileName);
                        break;
                }
            }
            catch (Exception ex)
            {
                // This ends the export with the writer's exception message appended, and skips the
                // "complete" box.
                StringBuilder sb = new StringBuilder();
                if (l == "zh-CN")
                    sb.Append("导出矩阵到文档出错：");
                else sb.Append("Error when export matrix to doc:");
                MessageBox.Show(sb.ToString() + ex.Message,
                    MessageBoxCaption.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            StringBuilder sb2 = new StringBuilder();
            if (l == "zh-CN")
                sb2.Append("导出完成！");
            else sb2.Append("Export Complete!");
            MessageBox.Show(sb2.ToString(),
                MessageBoxCaption.Hint,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Writes the export to p through HtmlWriter and links a companion PDF into the result when
        /// CsvsTextExport succeeds. p must contain a '.', because with none LastIndexOf returns -1
        /// and Substring throws.
        /// </summary>
        void WordExport(string p)
        {
            int suffixPosition;
            string pdfPath;
            string relativePath;
            string tempPath;
            string suffix;
            iTextSharp.text.Document document;
            string HTMLString;

            // Strips the extension and appends "_files"; for example, C:\out\goal.docx gives
            // C:\out\goal_files.
            suffixPosition = p.LastIndexOf('.');
            tempPath = p.Substring(0, suffixPosition) + "_files";

            // The tick count keeps each run's PDF name distinct within that folder, for example
            // goal_files\_<ticks>.pdf.
            suffix = "_" + System.DateTime.Now.Ticks.ToString() + ".pdf";
            pdfPath = tempPath + @"\" + suffix;

            // Keeps only the folder's own name plus the file, e.g. goal_files\_<ticks>.pdf, so the
            // link is relative to the saved document.
            suffixPosition = tempPath.LastIndexOf('\\');
            relativePath = tempPath.Substring(suffixPosition + 1) + @"\" + suffix;

            // The "_files" folder is created only when the model picture check box is set.
            if (checkBoxModelPicture.Checked)
            {
                Directory.CreateDirectory(tempPath);
            }

            // A false result sets pdfPath to null; ImportCSVDatatoPDF receives that null, and the
            // method then ends after the main file is written.
            if (!CsvsTextExport(pdfPath))
                pdfPath = null;

            document = new iTextSharp.text.Document();
            // HtmlWriter binds to the document and writes into a newly created file at p,
            // replacing any existing file.
            iTextSharp.text.html.HtmlWriter.GetInstance(document, new FileStream(p, FileMode.Create));
            ImportCSVDatatoPDF(document, pdfPath, 2);

            if (pdfPath == null)
                return;

            try
            {
                // Reads the whole written file back so that replaceSection can insert the relative
                // PDF path into it.
                using (StreamReader sr = new StreamReader(p))
                {
                    HTMLString = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // The new exception keeps the original message text, which ExportMatrix then shows
                // to the user.
                throw new Exception("Error when reading from doc" + ex.Message);
            }
            // Backslashes become forward slashes so the path is usable as a relative reference in
            // the written HTML.
            relativePath = relativePath.Replace(@"\", @"/");
            HTMLString = replaceSection(HTMLString, relativePath);

            try
            {
                // Passing false overwrites p with the edited text instead of appending to it.
                using (StreamWriter sw = new StreamWriter(p, false))
                {
                    sw.Write(HTMLString);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error when writing to doc" + ex.Message);
            }
        }
    }
}
