/*
 * Builds a legacy .xls workbook with NPOI from what the result form currently shows and writes it
 * to a given path. ExportExcel sets up fonts and styles, then writes a merged title row. It can
 * embed a JPEG snapshot of one of the form's graph controls, and then writes a merged goal header
 * and every ListView group whose check box allows it. A single running row cursor, rowIndex,
 * carries the position from the picture through the header to each group. Any exception during the
 * build or the write is reported in a message box.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AhpCtrl.CalRelative;

namespace AhpCtrl
{
    public partial class FormResultDetail : MetroForm
    {
        /// <summary>
        /// rowIndex and cIndex are the running row and column cursors for everything written after
        /// the title row.
        /// </summary>
        private void ExportExcel(string path)
        {
            string language = Thread.CurrentThread.CurrentUICulture.Name.ToString();
            // Path of the temporary JPEG snapshot of the graph, made unique by the current tick
            // count.
            string htmlTemp = (FileTemp + "\\" + DateTime.Now.Ticks.ToString() + "_Graph.jpg");
            // The first header row when no picture is embedded; embedding a picture replaces this
            // value.
            int rowIndex = 9;
            int cIndex = 0;
            string sheetName = exportFileName;
            // The sheet-name suffix depends only on whether the UI culture name equals this fixed
            // string; every other culture gets the second suffix.
            if (language == "@#@#")
            {
                sheetName = sheetName + "Result";
            }
            else
            {
                sheetName = sheetName + "结果";
            }
            // Fonts and cell styles are created on the workbook and shared by all cells that use
            // them.
            HSSFWorkbook book = new HSSFWorkbook();
            IFont titleFont = book.CreateFont();
            titleFont.FontName = "宋体";
            titleFont.FontHeightInPoints = 24;
            titleFont.Charset = 9;
            IFont headFont = book.CreateFont();
            headFont.FontName = "宋体";
            headFont.Charset = 9;
            headFont.FontHeightInPoints = 12;
            ICellStyle titleStyle = book.CreateCellStyle();
            titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            titleStyle.VerticalAlignment = VerticalAlignment.Center;
            titleStyle.SetFont(titleFont);
            titleStyle.WrapText = true;
            ICellStyle headStyle = book.CreateCellStyle();
            headStyle.SetFont(headFont);
            // The style for label cells: the first row of each group and the first column of every
            // row.
            ICellStyle labelStyle = book.CreateCellStyle();
            labelStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            labelStyle.VerticalAlignment = VerticalAlignment.Center;
            labelStyle.FillBackgroundColor = 31;
            labelStyle.FillPattern = FillPattern.FineDots;
            labelStyle.FillForegroundColor = 31;
            ISheet sheet = book.CreateSheet(sheetName);
            IRow row = null;
            ICell cell = null;
            try
            {
                // The title is merged across columns 0 to 9 of row 0.
                MergeCells(sheet, 0, 0, 0, 9);
                row = sheet.CreateRow(0);
                row.HeightInPoints = 36f;
                cell = row.CreateCell(0);
                cell.SetCellValue(exportFileName);
                cell.CellStyle = titleStyle;
                Netron.GraphLib.UI.GraphControl graph = null;
                // On direct export the main graph is always used; otherwise the weights check box
                // picks between the weighted graph and the main graph.
                if (!isDirectExport)
                {
                    if (checkBoxWithWeights.Checked)
                    {
                        graph = graphWeights;
                    }
                    else
                    {
                        graph = mainGraph;
                    }
                }
                else
                {
                    graph = mainGraph;
                }
                if (checkBoxModelPicture.Checked && graph != null)
                {
                    // The graph is rendered and saved to the temporary file, whose bytes are then
                    // added to the workbook as a picture.
                    graph.ForceToCompleteRendering();
                    graph.CenterDiagram(htmlTemp, true);
                    byte[] bytes = File.ReadAllBytes(htmlTemp);
                    int pictureIdx = book.AddPicture(bytes, PictureType.JPEG);
                    IDrawing patriarch = sheet.CreateDrawingPatriarch();
                    // The anchor starts at column 0, row 1. GetPreferredSize is read before Resize
                    // to learn the picture's bottom row; the header then goes two rows below it.
                    // For example, if Row2 is 20, the header lands on row 22.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 0, 0, 0, 1, 0, 1);
                    IPicture picture = patriarch.CreatePicture(anchor, pictureIdx);
                    IClientAnchor picReference = picture.GetPreferredSize();
                    picture.Resize();
                    rowIndex = picReference.Row2 + 2;
                    // A failed delete only shows a warning; the export still continues.
                    try
                    {
                        File.Delete(htmlTemp);
                    }
                    catch
                    {
                        MessageBox.Show(this, "输出过程中发生错误，部分文件未删除..", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                // The header holds the goal caption and goal text, a line break, and then the
                // group-decision text if that label is visible.
                StringBuilder stringBuilderHead = new StringBuilder();
                MergeCells(sheet, rowIndex, cIndex, rowIndex, cIndex + 9);
                stringBuilderHead.Append(labelGoalCaption.Text);
                stringBuilderHead.Append(labelGoal.Text);
                stringBuilderHead.Append("\r\n");
                if (labelGroupDecision.Visible)
                {
                    stringBuilderHead.Append(labelGroupDecision.Text);
                }
                row = sheet.CreateRow(rowIndex);
                cell = row.CreateCell(cIndex);
                cell.CellStyle = headStyle;
                cell.SetCellValue(stringBuilderHead.ToString());
                // Together with the increment at the start of each group, this leaves one blank
                // row before every group heading.
                rowIndex++;
                int i = 0;
                int j = 0;
                int k = 0;
                ListViewItem node = null;
                for (i = 0; i < listViewResults.Groups.Count; i++)
                {
                    ListViewGroup group = listViewResults.Groups[i];
                    // Each group's Tag must hold a ListRowDataType. Three of the types are skipped
                    // when their check box is unchecked, and any other type is always written.
                    ListRowDataType nType = (ListRowDataType)group.Tag;
                    if (nType == ListRowDataType.BottomItem && !checkBoxRanking.Checked)
                        continue;
                    if (nType == ListRowDataType.MiddleItem && !checkBoxLayerWeights.Checked)
                        continue;
                    if (nType == ListRowDataType.Value && !checkBoxValues.Checked)
                        continue;
                    // The builder is cleared and reused for the group heading.
                    stringBuilderHead.Remove(0, stringBuilderHead.Length);
                    stringBuilderHead.Append(group.Header);
                    rowIndex++;
                    MergeCells(sheet, rowIndex, cIndex, rowIndex, cIndex + 9);
                    cell = sheet.CreateRow(rowIndex).CreateCell(cIndex);
                    cell.CellStyle = headStyle;
                    cell.SetCellValue(stringBuilderHead.ToString());
                    rowIndex++;
                    for (j = 0; j < group.Items.Count; j++)
                    {
                        node = group.Items[j];
                        row = sheet.CreateRow(rowIndex);
                        k = 0;
                        cIndex = 0;
                        while (k < node.SubItems.Count)
                        {
                            // The first item of a group and the first column of every row are
                            // written as styled text. Other cells are parsed as numbers with the
                            // current culture: for example, "0.25" is stored as 0.25, while text
                            // that cannot be parsed stays as text.
                            if (j == 0 || k == 0)
                            {
                                cell = row.CreateCell(cIndex);
                                cell.SetCellValue(node.SubItems[k].Text);
                                cell.CellStyle = labelStyle;
                            }
                            else
                            {
                                try
                                {
                                    row.CreateCell(cIndex).SetCellValue(Convert.ToDouble(node.SubItems[k].Text));
                                }
                                catch (Exception)
                                {
                                    row.CreateCell(cIndex).SetCellValue(node.SubItems[k].Text);
                                }
                            }
                            k++;
                            cIndex++;
                        }
                        rowIndex++;
                    }
                    // After each group, the column resets and a blank row is added.
                    cIndex = 0;
                    rowIndex++;
                }
                // FileMode.Create overwrites any existing file at the path.
                FileStream file = new FileStream(path, FileMode.Create);
                book.Write(file);
                file.Close();
            }
            catch (Exception e)
            {
                // The message prefix is chosen from the culture name, and the exception's own
                // message is appended to it.
                StringBuilder builderError = new StringBuilder();
                switch (language)
                {
                    case "@*@*":
                        builderError.Append("保存数据文件");
                        break;
                    case "@#@#":
                        builderError.Append("目标层权重保存");
                        break;
                    default:
                        builderError.Append("保存数据文件");
                        break;
                }
                MessageBox.Show(builderError.ToString() + e.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Takes its arguments in (row, column, row, column) order and reorders them for
        /// CellRangeAddress, which expects first row, last row, first column, last column; both
        /// ends are inclusive.
        /// </summary>
        private void MergeCells(ISheet sheet, int firstRow, int firstCol, int lastRow, int lastCol)
        {
            sheet.AddMergedRegion(new CellRangeAddress(firstRow, lastRow, firstCol, lastCol));
        }
    }
}
