/*
 * Exports the result matrix through one method, ExportMatrix. For formats 0 to 2 it first runs a
 * parameter dialog and copies the answers into the control's fields. It then asks for a file path
 * and hands the path to the writer for the chosen format. The format comes from m_exportType when
 * that is zero or more, and otherwise from the combo box. Cancelling either dialog ends the export
 * without writing anything.
 */
using System;


using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Common;


using MatrixInputCtrls;
using FuzzyComprehensiveEvaluation;

namespace AhpCtrl
{
    /// <summary>
    /// 结果显示页面
    /// </summary>
    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// 导出矩阵
        /// </summary>
        public void ExportMatrix()
        {
            // 默认路径
            this.m_title = this.m_goalText;
            // Both paths start as this caption and keep it unless the parameter dialog supplies a
            // replacement, e.g. when no header is printed.
            this.m_headerText = this.m_goalText;

            // 是否需要设置导出参数
            bool showParameters;
            // A value of -1 in m_exportType defers to the combo box; for example, combo index 3
            // skips the parameter dialog.
            if (this.m_exportType == -1) {
                int selectedFormat = this.comboFormat.SelectedIndex;
                showParameters = selectedFormat == 0 || selectedFormat == 1 || selectedFormat == 2;
            }
            else {
                // Formats 0, 1 and 2 are the PDF, RTF and HTML paths in the switch below, so only
                // these collect document parameters.
                showParameters = this.m_exportType == 0 || this.m_exportType == 1 || this.m_exportType == 2;
            }

            if (showParameters) {
                FormExportParameters formExportParameters = new FormExportParameters(this.comboFormat.SelectedIndex);
                // 初始化
                formExportParameters.Author = this.m_author;
                // The dialog starts with an empty subject, both header and footer turned on at
                // position 1, and the author from the last confirmed export.
                formExportParameters.Subject = "";
                formExportParameters.Title = this.m_goalText;
                formExportParameters.HeaderText = this.m_goalText;
                formExportParameters.FooterPos = 1;
                formExportParameters.HeaderPos = 1;
                formExportParameters.PrintHeader = true;
                formExportParameters.PrintFooter = true;
                if (DialogResult.OK != formExportParameters.ShowDialog()) {
                    // Cancelling here keeps the title and header text already reset to the goal
                    // text above.
                    return;
                }
                // These values are stored only after OK, so the next export pre-fills the author
                // from this one.
                this.m_author = formExportParameters.Author;
                this.m_title = formExportParameters.Title;
                this.m_subject = formExportParameters.Subject;
                // 显示数据状态
                if (formExportParameters.PrintHeader) {
                    this.m_printHeader = true;
                    // The header text is only replaced when the header is printed.
                    this.m_headerText = formExportParameters.HeaderText;
                    this.m_headerPos = formExportParameters.HeaderPos;
                }
                else {
                    // When the header is off, m_headerPos keeps whatever value it held before.
                    this.m_printHeader = false;
                }
                // 显示绘图状态
                if (formExportParameters.PrintFooter) {
                    this.m_printFooter = true;
                    this.m_footerPos = formExportParameters.FooterPos;
                }
                else {
                    // When the footer is off, m_footerPos keeps its earlier value in the same way.
                    this.m_printFooter = false;
                }
            }

            // The unit is read once and chooses the language of the filter names and the messages;
            // only "A2" selects the English text.
            string unit = DataProcess.Instance.CurrentSolution.Setting.Unit;

            // 文件名称
            StringBuilder matrixName = new StringBuilder();
            StringBuilder sortName = new StringBuilder();
            if (unit == "A2") {
                matrixName.Append("Matrix file");
                sortName.Append("Sort file");
            }
            else {
                matrixName.Append("矩阵文件");
                sortName.Append("排序文件");
            }

            // 导出格式
            int format = this.m_exportType >= 0 ? this.m_exportType : this.comboFormat.SelectedIndex;

            // 获取文件类型
            switch (format) {
                // Only format 4 is labelled a sort file; every other format uses the matrix label,
                // and "*.*" accepts any extension.
                case 4:
                    this.saveFileDialog.Filter = sortName.ToString() + "|*.*";
                    break;
                default:
                    this.saveFileDialog.Filter = matrixName.ToString() + "|*.*";
                    break;
            }
            this.saveFileDialog.AddExtension = true;

            // 设置文件名称
            this.saveFileDialog.FileName = this.m_goalText.Replace('>', '-');
            // The suggested name is the goal text with '>' replaced by '-', so "A>B" becomes
            // "A-B".
            if (DialogResult.OK != this.saveFileDialog.ShowDialog()) {
                return;
            }

            try {
                this.Cursor = Cursors.WaitCursor;
                // Format 0 and any value outside 1–4 go to SavePDF.
                switch (format) {
                    case 1:
                        SaveRtf(this.saveFileDialog.FileName);
                        break;
                    case 2:
                        SaveHtml(this.saveFileDialog.FileName);
                        break;
                    case 3:
                        ExportToExcel(this.saveFileDialog.FileName);
                        break;
                    case 4:
                        SaveGraphImage(this.saveFileDialog.FileName);
                        break;
                    default:
                        SavePDF(this.saveFileDialog.FileName);
                        break;
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex) {
                // An exception from any writer is shown here, and the method returns before the
                // success message.
                StringBuilder temp = new StringBuilder();
                if (unit == "A2")
                    temp.Append("二级指标层");
                else
                    temp.Append("一级指标层");
                MessageBox.Show(temp + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // This point is reached only when the writer returned normally.
            StringBuilder sbTemp = new StringBuilder();
            if (unit == "A2")
                sbTemp.Append("Export completed.");
            else
                sbTemp.Append("系统已经导出成功！");
            MessageBox.Show(sbTemp.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
