/*
 * Exports the result list, optionally preceded by a picture of the model graph, into a one-sheet
 * .xls workbook built with NPOI. ExportToExcel creates the styles and writes a merged title row.
 * It can then capture a graph control to a temporary JPEG and anchor it under the title, before
 * writing a caption row and one block per ListView group that passes the checkbox filters.
 * headRowIndex carries the next free row through every step. Exceptions raised while writing or
 * saving are shown in a message box in the current UI language rather than passed to the caller.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Netron.GraphLib.UI;
using ListViewGroup = System.Windows.Forms.ListViewGroup;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using AhpCtrl.CalRelative;
using ListView = System.Windows.Forms.ListView;

namespace AhpCtrl
{
    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// Writes the workbook to filename; the sheet is named after m_title plus a
        /// language-dependent "_Result" or "_结果" suffix.
        /// </summary>
        void ExportToExcel(string filename)
        {
            //将ListView里的数据导出到Excel文件中去

            #region   建立Excel模型

            string sheetName = null;
            int headRowIndex = 0, headColIndex = 0;
            byte[] bytes = null;
            // The tick count in the temporary picture name keeps separate exports from normally
            // sharing one file.
            string picName = System.IO.Path.GetTempPath() + "AhpResult" + DateTime.Now.Ticks.ToString() + ".jpg";
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(this.m_title);
            switch (Surface.Lang)
            {
                case LaguageViewType.English:
                    strBuilder.Append("_Result");
                    break;
                case LaguageViewType.Chinese:
                    strBuilder.Append("_结果");
                    break;
                default:
                    strBuilder.Append("_Result");
                    break;
            }
            sheetName = strBuilder.ToString();
            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(sheetName);

            //建立样式

            NPOI.SS.UserModel.IFont headFont = workbook.CreateFont();
            headFont.FontName = "Arial";
            headFont.Color = 24;
            headFont.FontHeightInPoints = 9;

            NPOI.SS.UserModel.IFont cellFont = workbook.CreateFont();
            cellFont.FontName = "Arial";
            cellFont.FontHeightInPoints = 9;
            cellFont.Color = 12;

            NPOI.SS.UserModel.ICellStyle headStyle = workbook.CreateCellStyle();
            headStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            headStyle.SetFont(headFont);
            headStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            NPOI.SS.UserModel.ICellStyle keyStyle = workbook.CreateCellStyle();
            // keyStyle sets a fine-dot fill but no font, so key cells do not use the 9-point Arial
            // cellFont.
            keyStyle.FillForegroundColor = 31;
            keyStyle.FillPattern = NPOI.SS.UserModel.FillPattern.FineDots;
            keyStyle.FillBackgroundColor = 31;
            keyStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            keyStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

            NPOI.SS.UserModel.ICellStyle cellStyle = workbook.CreateCellStyle();
            cellStyle.SetFont(cellFont);

            // Row 9 is the caption row when no picture is inserted, which leaves rows 1 to 8 empty
            // below the title.
            headRowIndex = 9; headColIndex = 0;

            #endregion

            #region   写Excel的Title、导出时间，

            try
            {
                // Row 0 columns 0 to 9 become a single merged title cell, so the title spans ten
                // columns.
                MergeCell(sheet, 0, 0, 0, 9);
                NPOI.SS.UserModel.IRow filedRow = sheet.CreateRow(0);
                filedRow.HeightInPoints = 36;
                NPOI.SS.UserModel.ICell cell = filedRow.CreateCell(0);
                cell.SetCellValue(this.m_title);
                cell.CellStyle = headStyle;

                //插入图片
                GraphControl container = null;
                // chkWithWeights selects graphResult; otherwise m_graphMain is captured.
                if (this.chkWithWeights.Checked)
                {
                    container = this.graphResult;
                }
                else
                {
                    container = this.m_graphMain;
                }

                // The picture is added only when chkModelPicture is checked and a graph control is
                // present. chkWithWeights chooses which control is captured.
                if (this.chkModelPicture.Checked && container != null)
                {
                    container.Refresh();
                    container.SaveImage(picName, true);
                    bytes = System.IO.File.ReadAllBytes(picName);

                    // AddPicture returns the picture index that CreatePicture needs to place these
                    // bytes on the sheet.
                    int i1 = workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);

                    NPOI.SS.UserModel.IDrawing patriarch = sheet.CreateDrawingPatriarch();
                    // The anchor starts at column 0, row 1, directly under the title, and Resize
                    // then sizes it from the image's own dimensions.
                    NPOI.HSSF.UserModel.HSSFClientAnchor anchor = new NPOI.HSSF.UserModel.HSSFClientAnchor(0, 0, 0, 0, 0,
                        1, 0, 1);
                    NPOI.SS.UserModel.IPicture p1 = patriarch.CreatePicture(anchor, i1);
                    var anchor1 = p1.ClientAnchor;
                    p1.Resize();
                    // Row2 is read after Resize, and the +2 leaves one blank row: a picture ending
                    // on row 20 puts the caption on row 22.
                    headRowIndex = anchor1.Row2 + 2;
                    try
                    {
                        // The bytes are already in memory, so the file can go; a failed delete
                        // only shows a message and the export carries on.
                        System.IO.File.Delete(picName);
                    }
                    catch
                    {
                        ShowMessageBox(this, "删除图片文件时失败！", ExportErrorMsg,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                StringBuilder strTitle = new StringBuilder();
                // Caption text is scale caption, scale value, the export-time label, then
                // lblNote's tooltip when it has one.
                MergeCell(sheet, headRowIndex, headColIndex, headRowIndex, headColIndex + 9);
                strTitle.Append(lblScaleCaption.Text);
                strTitle.Append(lblScale.Text);
                strTitle.Append(" 导出时间: ");
                if (lblNote.HasTooltip)
                {
                    strTitle.Append(lblNote.Tooltip);
                }
                filedRow = sheet.CreateRow(headRowIndex);
                cell = filedRow.CreateCell(headColIndex);
                cell.CellStyle = cellStyle;
                cell.SetCellValue(strTitle.ToString());
                // Each group adds one more row before its header, so one blank row separates the
                // caption from the first group header.
                headRowIndex += 1;
                //写分组名
                int i = 0;

                int j = 0, k = 0;
                var item = default(ListViewItem);

                i = 0;
                while (i < listResults.Groups.Count)
                {
                    // Groups tagged BottomItem need chkRanking, MiddleItem needs chkLayerWeights
                    // and TopItem needs chkGoalLevel; groups with any other tag value are always
                    // written. A Tag that cannot be cast to ListRowDataType throws and ends the
                    // export through the catch below.
                    if ((ListRowDataType)listResults.Groups[i].Tag != ListRowDataType.BottomItem || this.chkRanking.Checked)
                    {
                        if ((ListRowDataType)listResults.Groups[i].Tag != ListRowDataType.MiddleItem || this.chkLayerWeights.Checked)
                        {
                            if ((ListRowDataType)listResults.Groups[i].Tag != ListRowDataType.TopItem || this.chkGoalLevel.Checked)
                            {
                                strTitle.Clear();
                                strTitle.Insert(0, this.listResults.Groups[i].Header);
                                headRowIndex += 1;
                                MergeCell(sheet, headRowIndex, headColIndex, headRowIndex, headColIndex + 9);
                                cell = sheet.CreateRow(headRowIndex).CreateCell(headColIndex);
                                cell.CellStyle = cellStyle;
                                cell.SetCellValue(strTitle.ToString());

                                headRowIndex += 1;
                                //填充数据
                                NPOI.SS.UserModel.IRow cellRow;
                                j = 0;
                                // Each ListView item becomes one row, and subitem k goes into
                                // column k.
                                while (j < this.listResults.Groups[i].Items.Count)
                                {
                                    item = this.listResults.Groups[i].Items[j];
                                    cellRow = sheet.CreateRow(headRowIndex);
                                    k = 0;
                                    headColIndex = 0;
                                    while (k < item.SubItems.Count)
                                    {
                                        // The first item of each group and the first column of
                                        // every item are written as text in keyStyle, as row and
                                        // column labels.
                                        if (j == 0 || k == 0)
                                        {
                                            cell = cellRow.CreateCell(headColIndex);
                                            cell.SetCellValue(item.SubItems[k].Text);
                                            cell.CellStyle = keyStyle;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Other cells become numbers when their trimmed text
                                                // parses under the current culture, for example
                                                // "0.2500" becomes 0.25. Text that does not parse is
                                                // stored as trimmed text. These cells get no style.
                                                cellRow.CreateCell(headColIndex).SetCellValue(double.Parse(item.SubItems[k].Text.Trim()));
                                            }
                                            catch (Exception)
                                            {
                                                cellRow.CreateCell(headColIndex).SetCellValue(item.SubItems[k].Text.Trim());
                                            }
                                        }
                                        k++;
                                        headColIndex++;
                                    }
                                    j++;
                                    headRowIndex++;
                                }
                                // The extra increment here plus the one before the next header
                                // leaves two blank rows between groups: with a caption on row 9,
                                // the first header is on row 11, three items fill rows 12 to 14
                                // and the next header is on row 17.
                                headColIndex = 0;
                                headRowIndex++;
                            }
                        }
                    }
                    
                    i++;
                }
                //保存
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
                workbook.Write(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                //异常处理
                StringBuilder strBuilder2 = new StringBuilder();
                // The localized prefix is joined directly to the exception message, with no
                // separator.
                switch (Surface.Lang)
                {
                    case LaguageViewType.English:
                        strBuilder2.Append(@"Export to excel failed,please try again or check excel file.");
                        break;
                    case LaguageViewType.Chinese:
                        strBuilder2.Append(@"导出到Excel表格失败，请重试或者检查Excle表格是否可用。");
                        break;
                    default:
                        strBuilder2.Append(@"Export to excel failed,please try again or check excel file.");
                        break;
                }
                System.Windows.Forms.MessageBox.Show(strBuilder2.ToString() + ex.Message, ExportErrorMsg,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            #endregion
        }
        /// <summary>
        /// Takes first row, first column, last row, last column and reorders them into
        /// CellRangeAddress(firstRow, lastRow, firstCol, lastCol); MergeCell(sheet, 0, 0, 0, 9)
        /// merges A1:J1.
        /// </summary>
        void MergeCell(NPOI.SS.UserModel.ISheet sheet, int line, int field, int rowsIndex, int columnsIndex)
        {
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(line, rowsIndex, field, columnsIndex));
        }
    }
}
