/*
 * Exports the active view's results as PNG, PDF and Excel data, and moves AHP judgement data
 * between text lines and the result grid. The image and PDF exports both draw first: to a bitmap
 * the size of the document, or by copying the writable panel into m_bmpPrinter. The PDF export
 * then writes that bitmap to the temp directory as a PNG and places it on a landscape A4 page,
 * with the title, header and footer taken from m_exportParams, which ShowExportParameters edits.
 * An import calls CheckJusdege, which checks the file's lines in order and passes the matrix line
 * to List2AhpTable to refill the grid.
 */
using System;
using System.Linq;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;
using iTextSharp.text.rtf;

using ExportUtils;
using AhpCtrl.Document;
using Newtonsoft.Json;


namespace AhpCtrl
{
    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// 导出为图像代码
        /// 按显示区域导出图像
        /// </summary>
        /// <param name="file"></param>
        // --------------------------------------------------------------------
        public void ExportGraphicPane(string file)
        {
            // The bitmap below takes its size from this document, so the document's Size must be
            // set before exporting.
            global::AhpCtrl.Document.Doc doc = this.ActiveView.UcDrawDoc.Doc;

            // Any existing file is removed first, so a failed export leaves no earlier image
            // behind under the same name.
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            this.ReSetting();

            try
            {
                // A float size is truncated to whole pixels; for example, a 1000.7 x 800.2
                // document gives a 1000 x 800 bitmap and bounds.
                SizeF size = new SizeF(doc.Size.Width, doc.Size.Height); // 指定大小
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, (int)size.Width, (int)size.Height); // 指定范围
                SizeF printSize = new SizeF(doc.Size.Width, doc.Size.Height); // 指定打印大小
                // The drawing is scaled to 90% inside the full-size bitmap; for example, a 1000 x
                // 800 document is drawn at 900 x 720.
                printSize = new SizeF(size.Width * 0.9f, size.Height * 0.9f);//按倍缩放
                Bitmap bmp = new Bitmap((int)size.Width, (int)size.Height);
                DoDrawing(bmp, printSize, bounds);
                using (System.IO.Stream stream = new System.IO.FileStream(file, System.IO.FileMode.Create))
                {
                    // The image is written as PNG whatever extension the file name has.
                    System.Drawing.Imaging.ImageFormat imgf = System.Drawing.Imaging.ImageFormat.Png; // JPEG, PNG, GIF, BMP, TIFF
                    bmp.Save(stream, imgf);
                }
                bmp.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure is reported in an error message box and not passed on, so callers
                // cannot tell whether the file was written.
                MessageBoxEx.Show(ex.Message, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

            }
        }
        /// <summary>
        /// 导出配置参数对话框
        /// </summary>
        // --------------------------------------------------------------------
        public bool ShowExportParameters()
        {
            // The dialog starts from the current settings, so unchanged fields keep their values
            // after OK.
            FormExportParameters frmExportParams = new FormExportParameters();
            frmExportParams.Author = this.m_exportParams.Author;
            frmExportParams.Subject = this.m_exportParams.Subject;
            frmExportParams.Title = this.m_exportParams.Title;
            frmExportParams.PrintHeader = this.m_exportParams.m_bPrintHeader;
            frmExportParams.HeaderText = this.m_exportParams.m_strHeader;
            frmExportParams.HeaderPos = this.m_exportParams.m_nHeaderPos;
            frmExportParams.PrintFooter = this.m_exportParams.m_bPrintFooter;
            frmExportParams.FooterPos = this.m_exportParams.m_nFooterPos;

            // The settings are copied back only on OK; on any other result m_exportParams keeps
            // its values and the method returns false.
            if (frmExportParams.ShowDialog() == DialogResult.OK)
            {
                this.m_exportParams.Author = frmExportParams.Author;
                this.m_exportParams.Subject = frmExportParams.Subject;
                this.m_exportParams.Title = frmExportParams.Title;
                this.m_exportParams.m_bPrintHeader = frmExportParams.PrintHeader;
                this.m_exportParams.m_strHeader = frmExportParams.HeaderText;
                this.m_exportParams.m_nHeaderPos = frmExportParams.HeaderPos;
                this.m_exportParams.m_bPrintFooter = frmExportParams.PrintFooter;
                this.m_exportParams.m_nFooterPos = frmExportParams.FooterPos;
                return true;
            }
            else
            {
                return false;
            }
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// 获取计算目录
        /// </summary>
        /// <returns></returns>
        // --------------------------------------------------------------------
        public string GetTempPath()
        {
            // Path.GetTempPath ends with a directory separator, so the date text is appended
            // directly as a subfolder name.
            string tp = System.IO.Path.GetTempPath();
            DateTime date = DateTime.Now;
            // The date is packed as the digits YYYYMMDD, for example year Y, month 7 and day 5
            // give Y*10000 + 700 + 5. An eight-digit value is below 10^9, so the modulo leaves it
            // unchanged, and all exports on the same day share one folder.
            string yield = ((int)((((date.Year * 10000) + (date.Month * 100)) + date.Day) % 1000000000)).ToString();
            tp += yield;

            // The folder is created only when missing, so repeated calls on the same day reuse it.
            if (!System.IO.Directory.Exists(tp))
            {
                System.IO.Directory.CreateDirectory(tp);
            }

            return tp;
        }
        /// <summary>
        /// 生成HTML文件
        /// </summary>
        /// <param name="html"></param>
        // --------------------------------------------------------------------
        public void PublishAsHtml(string html)
        {
            // Close and Dispose are in the finally block, so the document is closed even when
            // writing throws.
            iTextSharp.text.Document doc = new iTextSharp.text.Document();
            try
            {
                HtmlWriter.GetInstance(doc, new FileStream(html, FileMode.Create));
                doc.Open();
                foreach (NShape s in this.ActiveView.m_myGraph.Shapes)
                {
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close();
                    doc.Dispose();
                }
            }
        }
        /// <summary>
        /// 得到插入文档中的模型图或结果图
        /// </summary>
        /// <param name="nChoice">选择模型图或结果图</param>
        /// <param name="doc"></param>
        // --------------------------------------------------------------------
        public void GetRtfImage(int nChoice, global::AhpCtrl.Document.Doc doc)
        {
            // 复制图形到doc.Graph
            doc.CopyGraphicShapesAndConns(this.ActiveView.m_myGraph, doc.Graph);

            // 设置图元可视
            this.HideNonGraphicShapes(doc.Graph, true);

            // 还原缩放
            doc.Scale = 100;
            doc.Graph.Zoom = 100;

            // 设置图框
            doc.Graph.Shapes.Outline.DotControls = 4;
            doc.Graph.Shapes.Outline.Text = doc.Title;
            doc.CaculateGraphicRange(doc.Graph);
            // The outline is widened by 30% of its size. MX and MY are moved by half of that
            // growth first, using the old MW and MH; for example, MX = 100 and MW = 200 become MX
            // = 130 and MW = 260. Swapping the order would change the shift.
            doc.Graph.Shapes.Outline.MX += doc.Graph.Shapes.Outline.MW * 0.3 / 2;
            doc.Graph.Shapes.Outline.MY += doc.Graph.Shapes.Outline.MH * 0.3 / 2;
            doc.Graph.Shapes.Outline.MW += doc.Graph.Shapes.Outline.MW * 0.3;
            doc.Graph.Shapes.Outline.MH += doc.Graph.Shapes.Outline.MH * 0.3;
            // A near-zero line width with a light grey colour keeps the frame faint in the
            // inserted picture.
            doc.Graph.Shapes.Outline.LW = 0.001;
            ((AhpCtrl.Shapes.AhpOutline)doc.Graph.Shapes.Outline).LineColor = System.Drawing.Color.LightGray;

            // 模型图 or 结果图
            if (0.0 == nChoice)
            {
                // Any choice of zero draws the plain model; any other value draws the result view
                // below.
                doc.Graph.DrawMode = Netron.GraphLib.DrawMode.DisplayMode;
                doc.Graph.InvalidateCanvas();
            }
            else
            {
                // 设置结果图可视
                foreach (Netron.GraphLib.Shape s in doc.Graph.Shapes)
                {
                    // Each shape's weight moves into its text under its Id, and WeightText is
                    // cleared so the weight is not drawn twice in result mode.
                    s.Text = s.Id + "\r\n" + s.WeightText;
                    s.WeightText = "";
                }

                doc.Graph.DrawMode = Netron.GraphLib.DrawMode.ResultMode;
                doc.Graph.InvalidateCanvas();
                // AutoSize runs after the mode change, so shapes are sized for the longer two-line
                // text.
                doc.Graph.AutoSize(); //加这条为了正确显示结果图，无边框应保证MW>50, 非顶点MH>28
            }
        }
        /// <summary>
        /// 导出PDF
        /// </summary>
        /// <param name="a_strFile"></param>
        // --------------------------------------------------------------------
        public void WriteAsPdf(string a_strFile)
        {
            #region 文档及编码
            try
            {
                // The file is deleted first because FileMode.CreateNew throws when the file
                // already exists.
                if (File.Exists(a_strFile))
                {
                    File.Delete(a_strFile);
                }

                FileStream fileStream = new FileStream(a_strFile, FileMode.CreateNew);

                // Create Document and PdfWriter objects
                iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 50, 50, 50, 50);
                PdfWriter writer = PdfWriter.GetInstance(document, fileStream);
                // The panel is copied into m_bmpPrinter before the page is set up; this bitmap is
                // what is placed in the PDF below.
                this.GetWritablePanel().DrawToBitmap(this.m_bmpPrinter, this.GetWritablePanel().ClientRectangle);

                #region 文档属性

                // The rotated A4 size is set before Open, so even the first page is landscape.
                document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                document.AddTitle(this.m_exportParams.Title);
                document.AddAuthor(this.m_exportParams.Author);
                document.AddSubject(this.m_exportParams.Subject);
                // The creator string is the product name followed by the digits 1110.
                document.AddCreator(System.Windows.Forms.Application.ProductName.ToString() + Convert.ToString(1110));
                #endregion

                // 默认PDF页面宽度=612，视图区域需要考虑边界Margin
                int nViewAreaWidth = (int)(document.Right - document.Left) - 1 / 2;

                // 默认PDF页面高度=792，视图区域需要考虑边界Margin
                int nViewAreaHeight = (int)(document.Top - document.Bottom) - 1 / 2;
                #endregion

                #region 插入页眉页脚定义

                // Header and footer are assigned before Open, so they apply from the first page;
                // false turns off page numbering.
                if (this.m_exportParams.m_bPrintHeader)
                {
                    // 定义页眉======================
                    iTextSharp.text.HeaderFooter header = new iTextSharp.text.HeaderFooter(new iTextSharp.text.Phrase(this.m_exportParams.m_strHeader), false);
                    header.Border = 0;
                    header.Alignment = this.m_exportParams.m_nHeaderPos;
                    document.Header = header;
                }

                if (this.m_exportParams.m_bPrintFooter)
                {
                    // 定义页脚======================
                    iTextSharp.text.HeaderFooter footer = new iTextSharp.text.HeaderFooter(new iTextSharp.text.Phrase(), false);
                    footer.Border = 0;
                    footer.Alignment = this.m_exportParams.m_nFooterPos;
                    document.Footer = footer;
                }
                #endregion

                // Open document
                document.Open();

                #region 输入评价图
                // The image goes through a file in the export temp directory, so m_strTempDir must
                // be an existing folder.
                string strGraph = this.m_exportParams.m_strTempDir + "\\PrintGraph.png";

                // When m_bmpPrinter is null, nothing is saved; an earlier PrintGraph.png must then
                // exist, or opening it throws and the error goes to the message box.
                if (this.m_bmpPrinter != null)
                {
                    this.m_bmpPrinter.Save(strGraph, System.Drawing.Imaging.ImageFormat.Png);
                }

                using (System.IO.Stream stream = new System.IO.FileStream(strGraph, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(strGraph);//把内存流清楚已不必要，因为位图文件中已经含有图像文件
                    img.Alignment = iTextSharp.text.Image.ALIGN_CENTER;
                    // ScaleToFit keeps the aspect ratio; for example, a 1484 x 800 image becomes
                    // 742 x 400 within the 742 x 495 area.
                    img.ScaleToFit(nViewAreaWidth, nViewAreaHeight);

                    // 图形=0.75Inch
                    document.Add(img);
                }
                #endregion

                // Closing the document writes the PDF and closes the file stream that PdfWriter
                // holds.
                document.Close();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }
        /// <summary>
        /// 导入过程中会影响散点图和列表，导入完成时应回复
        /// </summary>
        /// <param name="a_strLines"></param>
        /// <returns></returns>
        // --------------------------------------------------------------------
        public bool CheckJusdege(string[] a_strLines)
        {
            bool a_bResult = true; // 指示文件信息是否正确，若有格式问题则返回false
            // An empty array fails at once; otherwise each line is checked in order until the
            // matrix line is reached.
            if (a_strLines.Length < 1)
            {
                return false;
            }
            else
            {
                // 检查是否符合文件数据格式要求，若有格式问题则返回false
                for (int i = 0; i < a_strLines.Length; i++)
                {
                    // 修改导入代码
                    if (i == 0)
                    {
                        // The first line passes only if it contains "caculate information", in any
                        // letter case, after its first character.
                        a_bResult = a_bResult && (a_strLines[i].ToLower().IndexOf("caculate information") > 0);
                    }

                    // A line starting with "Method" passes only if "Math" appears later in that
                    // line; a "Score Method" line does not start with "Method", so it skips this
                    // test.
                    if (a_strLines[i].IndexOf("Method") == 0)
                    {
                        a_bResult = a_bResult && (a_strLines[i].IndexOf("Math") > 0);//1 2 3
                    }

                    if (a_strLines[i].IndexOf("Score Method") == 0)
                    {
                        // For a line starting with "Score Method", that text is at index 0, so the
                        // line passes only when "Mark" appears after its start.
                        a_bResult = a_bResult && (a_strLines[i].IndexOf("Score Method") > 0 || a_strLines[i].IndexOf("Mark") > 0); // 1 2 3
                    }

                    if (a_strLines[i].IndexOf("B1(Factor set)") == 0)
                    {
                        a_bResult = a_bResult && (a_strLines[i].IndexOf("B1(Factor set)") >= 0 || a_strLines[i].IndexOf("B1(Solution set)") > 0); // 1 2
                        // The line after "B1(Factor set)" must exist and is parsed into the grid
                        // as a side effect. Because && short-circuits, the grid is left untouched
                        // if any earlier check failed; the loop then stops, and later lines are
                        // ignored.
                        a_bResult = a_bResult && i + 1 < a_strLines.Length && this.List2AhpTable(a_strLines[i + 1]);
                        break;
                    }
                }
                return a_bResult;
            }
        }
        /// <summary>
        /// 将字符串形式的数据转化成矩阵形式的数据
        /// 编辑默认格式为：AA|A1, A1, A2;
        ///                      A2, A3, A4;
        ///                 A1|A1, B1, B2, M3;
        ///                      B2, B3, B1; 
        ///                 ......
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        // --------------------------------------------------------------------
        public bool List2AhpTable(string v)
        {
            bool nResult = false;
            if (this.nodeNaviControl.Nodes.Count > 0)
            {
                // Selecting the first navigator node and clearing the grid put the control in a
                // fresh state before the rows are refilled.
                this.nodeNaviControl.SelectedNode = this.nodeNaviControl.Nodes[0];
            }

            this.dgvResultDetail.Rows.Clear();

            // Rows are separated by '|' and cells by ','; for example, "A1,1,3|A2,0.333,1" fills
            // row 0 with header "A1" and values 1 and 3, then row 1 with header "A2" and values
            // 0.333 and 1.
            string[] vArray = v.Split('|');
            for (int i = 0; i < vArray.Length; i++)
            {
                string[] vChildArray = vArray[i].Split(',');
                // The number after the first character of the header picks the row, so "A2" goes
                // to index 1. One row is added per segment, so a header number must not exceed the
                // count of rows added so far.
                int rowIndex = int.Parse(vChildArray[0].Substring(1));
                this.dgvResultDetail.Rows.Add();
                this.dgvResultDetail.Rows[rowIndex - 1].HeaderCell.Value = vChildArray[0];
                for (int k = 1; k < vChildArray.Length; k++)
                {
                    this.dgvResultDetail.Rows[rowIndex - 1].Cells[k - 1].Value = double.Parse(vChildArray[k]);
                }
                // 检查节点信息， 表格信息，散点图信息，添加节点及序号定义，节点中父节点等信息
                if (this.ActiveView.m_myGraph.Shapes.Count > 0)
                {
                    // Parsing stops with true as soon as the grid has as many rows as the graph
                    // has shapes; any later segments are not read.
                    if (this.ActiveView.m_myGraph.Shapes.Count == this.dgvResultDetail.Rows.Count)
                    {
                        return true;
                    }
                }
            }

            // When the loop finishes without that match, the result is true only if the navigator,
            // the grid and the graph are all non-empty.
            if (this.nodeNaviControl.Nodes.Count <= 0 || this.dgvResultDetail.Rows.Count <= 0 || this.ActiveView.m_myGraph.Shapes.Count == 0)
            {
                return nResult;
            }

            nResult = true;
            return nResult;
        }
        /// <summary>
        /// 列表转AHP表格数据（10元元素以下）
        /// </summary>
        /// <returns></returns>
        // --------------------------------------------------------------------
        public string ahpList2Table()
        {
            string strTable = "";

            // Each grid row becomes one segment ending in '|', so the string always ends with a
            // separator.
            foreach (DataGridViewRow row in this.dgvResultDetail.Rows)
            {
                string cellString = "";
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    string ss = "";
                    ss = row.HeaderCell.Value + "," + row.Cells[i].Value.ToString();
                    // Each cell becomes the row header joined to the cell text before " : ". For
                    // example, header "A1" and value "3 : x" give "A13". Every cell must hold " :
                    // " and the header must not contain a comma, or the index arithmetic fails.
                    cellString += ss.Substring(0, ss.IndexOf(",")) + ss.Substring(ss.IndexOf(",") + 1, ss.IndexOf(" : ") - ss.IndexOf(",") - 1).Trim();
                    cellString += (i == row.Cells.Count - 1 ? "" : ",");
                }
                strTable += cellString;
                strTable += "|";
            }
            return strTable;
        }
        /// <summary>
        /// 将Ahp文件中评价标尺格式<a,b|Ai,Aj....>换成CSV评价标尺格式
        /// 实现转移矩阵格式协调一致
        /// a=1,b=3,c=5;
        /// </summary>
        /// <param name="AHPFile"></param>
        /// <param name="CSVFileName"></param>
        // --------------------------------------------------------------------
        public string ahp2Csv(string AHPFile, string CSVFileName)
        {
            string[] daArray = System.IO.File.ReadAllLines(AHPFile);
            // The buffer has one row per file line plus one, and 21 columns; a line with more
            // values than that would index past it.
            string[,] dataStringArray = new string[daArray.Length + 1, 20 + 1];

            //数据增行数， 20列时足够
            for (int k = 0; k < daArray.Length; k++)
            {
                string[] daArray2 = daArray[k].Split('|');
                // Only lines containing '|' are read; the part before it names the row, and the
                // part after it holds the values.
                if (daArray2.Length < 2)//排除非<>段数据行
                {
                    continue;
                }

                string[] datArray3 = daArray2[1].Split(',');
                if (datArray3.Length < 1)
                {
                    continue; //排除字段中包含非矩阵数据行
                }

                for (int k2 = 0; k2 < datArray3.Length; k2++)
                {
                    // Each cell gets the text after the last comma of the row part, followed by
                    // its value; for example, "a,b|x,y" gives "bx" and "by".
                    dataStringArray[k, k2] = daArray2[0].Substring(daArray2[0].LastIndexOf(",") + 1); //标题行
                    dataStringArray[k, k2] = dataStringArray[k, k2] + datArray3[k2];
                }
            }

            return "";
        }
        /// <summary>
        /// 将AHP判断矩阵规范化后导出为Excel
        /// </summary>
        /// <param name="a_strPathName"></param>
        // --------------------------------------------------------------------
        public string ahpCalCulate2Excel(string a_strPathName)
        {
            string strResult = "";
            CalculateComn calCommn = new CalculateComn();
            // The row count is the first dimension's length, and the column count is the total
            // element count divided by it; for example, a 4 x 4 matrix has Length 16, which gives
            // 4 rows and 4 columns. A matrix with no rows makes this division throw.
            int nRow = this.m_xadjMatrixAhp.GetUpperBound(0) + 1;
            int nCol = this.m_xadjMatrixAhp.Length / nRow;
            double[] a_ldouRegu_jx = CalculateComn.NormalArray(this.m_xadjMatrixAhp);
            calCommn.ExportExcel(false, a_ldouRegu_jx, "zipCode", "AHP", "AHP", 1, nRow, nCol);
            return strResult;
        }
        /// <summary>
        /// 将排序结果导出为Excel
        /// </summary>
        /// <param name="a_adSortResults"></param>
        /// <param name="a_strPathName"></param>
        // --------------------------------------------------------------------
        public string sort2Excel(double[] a_adSortResults, string a_strPathName)
        {
            string strResult = "";
            CalculateComn calCommn = new CalculateComn();
            int nRow = this.m_xadjMatrixAhp.GetUpperBound(0) + 1;
            int nCol = this.m_xadjMatrixAhp.Length / nRow;
            // The results are passed with the matrix's row and column counts, so the array is
            // expected to match that layout.
            calCommn.ExportExcel(false, a_adSortResults, "zipCode", "AHP", "AHP", 1, nRow, nCol);
            return strResult;
        }
        /// <summary>
        /// 将排序结果转换为表格字符串
        /// </summary>
        /// <param name="a_adSortResults"></param>
        /// <param name="a_strPathName"></param>
        // --------------------------------------------------------------------
        public string ahp2Table(string[] a_adSortResults, string a_strPathName)
        {
            return "";
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="filePath"></param>
        // --------------------------------------------------------------------
        public static void CreateDirectory(string filePath)
        {
            // 例如filePath=@"E:\SfDropDownPanelFirstPrj\SfDropDownPanelFirstPrj\bin\Debug\测试1\234.jpg"
            string dirString = filePath.Substring(0, filePath.LastIndexOf(@"\") + 1);   // dirString == @"E:\SfDropDownPanelFirstPrj\SfDropDownPanelFirstPrj\bin\Debug\"
            string fileString = filePath.Substring(filePath.LastIndexOf(@"\") + 1); // fileString == "234.jpg"
            // A path ending in a backslash names a folder, not a file, so nothing is created.
            if (filePath.Substring(filePath.Length - 1) == @"\") return;
            bool existFoder = Directory.Exists(dirString);
            if (filePath == "" || dirString == "" || fileString == "")
            {
                return;
            }
            // When the folder is missing, a "表格输出" subfolder is created inside it;
            // Directory.CreateDirectory also creates any missing parent folders on the way.
            if (!existFoder)
            {
                string strDirNameString = "表格输出";
                Directory.CreateDirectory(dirString + strDirNameString); // 创建文件夹
            }
        }
    }
}
