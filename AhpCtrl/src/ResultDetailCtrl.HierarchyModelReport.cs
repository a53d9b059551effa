/*
 * Fills a result panel's list view and exports the results to Excel or PDF. RePaint stores the
 * model, the report arguments and the root level in fields, and ShowResultList then builds the
 * list from whichever of the global-weight, remark and chart buttons are checked. The export
 * handler reads the same fields and buttons, so RePaint has to run first. The Excel path writes
 * NPOI workbooks from the result dictionary, from the level tree with a label string per row taken
 * from JniQuantization, or from chart images. SaveCur2Word turns the list view into an iTextSharp
 * table. Name padding in both the list and the remark sheet comes from counting CJK characters at
 * each child position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NPOI;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.POIFS;
using NPOI.POIFS.FileSystem;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf; 

namespace AhpCtrl
{
    /// <summary>
    /// 结果详细数据显示控件
    /// </summary>
    public partial class ResultDetailCtrl : DevComponents.DotNetBar.Controls.SlidePanel
    {
        /// <summary>
        /// Caches wf, its root level and the report arguments for the list and export code,
        /// rebuilds the list, and only then shows the panel.
        /// </summary>
        public void RePaint(HierarchyModelStructV5 wf, CommonReportBuildArgsModel reportbuilderparams)
        {
            //用户评估中，选择任意一个Level
            this.mwf = wf;


            this.mreportbuilderparams = reportbuilderparams;
            
            this.mdatamodel = wf.mrootlevel;

            //结果信息一览
            ShowResultList();

            this.Visible = true;
        }

        //用户评估中，选择任意一个Level
        public HierarchyModelStructV5 mwf;
        /// <summary>
        /// Root level of mwf, set by RePaint. The remark list, the remark export and the default
        /// export file name all walk its mArrLevelData.
        /// </summary>
        public sDataModelStruct mdatamodel; 

        //报表参数
        public CommonReportBuildArgsModel mreportbuilderparams;

        #region 结果信息一览

        /// <summary>
        /// 显示结果信息一览
        /// </summary>
        private void ShowResultList()
        {
            // Items, columns and groups are all cleared first because each checked block below
            // appends its own two columns. If more than one button is checked, their columns and
            // rows accumulate in one list.
            this.lsvRightPanel.InnerListView.Items.Clear();
            this.lsvRightPanel.InnerListView.Columns.Clear();
            this.lsvRightPanel.InnerListView.GridLines = true;

            this.lsvRightPanel.InnerListView.Groups.Clear();
            this.lsvRightPanel.InnerListView.View = View.Details;
            this.lsvRightPanel.InnerListView.ShowItemToolTips = true;

            #region 全局权重
            if (btnGlobalWeight.Checked)
            {
                this.lsvRightPanel.InnerListView.Columns.Add(btnEvaluateObj.Text, 150);
                this.lsvRightPanel.InnerListView.Columns.Add(BasePage.RM_StrMgr.GetString("Weight"), 90);

                // One row per result entry, holding its key and the Value of its SingleDataResult,
                // in dictionary enumeration order.
                Dictionary<string, SingleDataResult> root = this.mwf.mDicDataRet;

                foreach (var de in root)
                {
                   
                    ListViewItem item = new ListViewItem();

                    item.Text = de.Key;

                    item.SubItems.Add(String.Format("{0}", de.Value.Value));

                    this.lsvRightPanel.InnerListView.Items.Add(item);
                }
            }
            #endregion

            #region 备注
            // Each row is one level element. Its remark lists every child on its own line as the
            // name, padding, a colon and the label of the child's model type.
            if (btnRemark.Checked)
            {
                this.lsvRightPanel.InnerListView.Columns.Add(btnEvaluateObj.Text, 90);
                this.lsvRightPanel.InnerListView.Columns.Add(BasePage.RM_StrMgr.GetString("Remark"), 1000);

                // The rows are the root's children. When the root has exactly one child, that
                // child's children are used instead, so a single wrapper level is skipped.
                sDataModelStruct[] levelData = this.mdatamodel.mArrLevelData;
                if (levelData.Length == 1)
                {
                    //表明当前只有一个指标具体项目
                    levelData = this.mdatamodel.mArrLevelData[0].mArrLevelData;
                }

                // Holds the widest CJK count at each child position across all rows. This matches
                // calling mmaxLenString for each position, as the remark export does.
                int[] rownames_pos = this.mgetTxtPosition(levelData);
                // dmtNone is reset to the localized label before the lookups below, so a child
                // with that model type still gets text.
                this.mdic4DataModelNames[(int)DataModelTypeEnum.dmtNone] = BasePage.RM_StrMgr.GetString("None");//防止为空

                for (int i = 0; i < levelData.Length; i++)
                {
                    sDataModelStruct dataModel = levelData[i];
                    string strRemark = "";
                    for (int j = 0; j < dataModel.mArrLevelData.Length; j++)
                    {
                        sDataModelStruct xxData = dataModel.mArrLevelData[j];
                        
                        #region 名称之间的距离
                        // Only characters from U+4E00 to U+9FBB are counted, so other characters
                        // add no width. Example: if the widest name at this position has 4 such
                        // characters and this one has 2, two spaces follow it before the colon.
                        int len1 = xxData.dataconfig.Name.Count(p => p >= 0x4e00 && p <= 0x9fbb);
                        int len2 = rownames_pos[j] - len1;
                        String spaceholder = "";
                        for (int si = 0; si < len2; si++)
                        {
                            spaceholder += " ";
                        }
                        #endregion
                        
                        if (j == dataModel.mArrLevelData.Length - 1)
                            strRemark += "" + xxData.dataconfig.Name + spaceholder + ":" + this.mdic4DataModelNames[(int)xxData.ModelType] + "\r\n";
                        else if (j != dataModel.mArrLevelData.Length - 1)
                            strRemark += "" + xxData.dataconfig.Name + spaceholder + ":" + this.mdic4DataModelNames[(int)xxData.ModelType] + "\r\n";
                    }
                    // Every child line ends in CRLF, and the last one is removed so the cell has
                    // no trailing blank line.
                    if (strRemark.EndsWith("\r\n"))
                        strRemark = strRemark.Substring(0, strRemark.Length - 2);

                    ListViewItem item = new ListViewItem();

                    string titleName = dataModel.dataconfig.Name;

                    if (levelData.Length == 1)
                    {
                        item.Text = titleName;

                    }
                    else
                    {
                        item.Text=titleName;
                    }

                    item.SubItems.Add(strRemark);

                    item.UseItemStyleForSubItems = false;

                    this.lsvRightPanel.InnerListView.Items.Add(item);
                }
            }
            #endregion

            #region 结果图表
            if (btnBarChart.Checked)
            {
                this.lsvRightPanel.InnerListView.Columns.Add(btnEvaluateObj.Text, 90);
                this.lsvRightPanel.InnerListView.Columns.Add(BasePage.RM_StrMgr.GetString("Demo"), 150);

                Dictionary<string, SingleDataResult> root = this.mwf.mDicDataRet;

                foreach (var de in root)
                {

                    ListViewItem item = new ListViewItem();

                    item.Text = de.Key;

                    // Chart mode shows only the key and a literal n in the second column.
                    item.SubItems.Add("n");
                    this.lsvRightPanel.InnerListView.Items.Add(item);
                }
            }
            #endregion
        }

        #endregion

        #region 导出:结果信息一览
        private void btnExportResult_Click(object sender, EventArgs e)
        {
            #region 导出结果xls
            String path;
            String filename = "";
            // The default name gets a numeral (一, 二 or 三 for the first three positions, nothing
            // after) plus the root name, with 级 appended when missing, once per root child.
            // Example: a root named 指标 with two children gives 一指标级二指标级, followed by the timestamp
            // and .xls.
            for (int i = 0; i < this.mdatamodel.mArrLevelData.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        filename += "一";
                        break;
                    case 1:
                        filename += "二";
                        break;
                    case 2:
                        filename += "三";
                        break;
                }

                if (this.mdatamodel.Name.EndsWith("级"))
                    filename += this.mdatamodel.Name;
                else
                    filename += this.mdatamodel.Name + "级";
            }

            filename += "(" + System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分") + ").xls";

            String strTitle = BasePage.RM_StrMgr.GetString("SaveResultPath");
            String strFilter = "result(*.xls)|*.xls|All(*.*)|*.*";
            String strDefaultName = filename;

            // A null or empty path ends the export before any workbook is built, and exportdone
            // has no body.
            path = EasyDLG.EasySaveDialog(strTitle, strFilter, strDefaultName);
            if (path == null || path.Length == 0)
            {
                this.exportdone();
                return;
            }

            #region 全局权重
            if (btnGlobalWeight.Checked)
            {
                // Builds a single-column table of key:value strings. Row 0 of the sheet gets the
                // column name and each table row goes to the sheet row after it.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add(BasePage.RM_StrMgr.GetString("EvaluateResultList"));

                if (this.mwf.mDicDataRet != null && this.mwf.mDicDataRet.Count > 0)
                {
                    Dictionary<String, SingleDataResult> root = this.mwf.mDicDataRet;

                    foreach (var de in root)
                    {
                        DataRow dataRow = dataTable.NewRow();

                        dataRow.ItemArray = new string[] { de.Key + ":" + de.Value.Value };

                        dataTable.Rows.Add(dataRow);
                    }
                }

                IWorkbook workbook = new HSSFWorkbook();
                ISheet hisSheet = workbook.CreateSheet("Sheet1");
                IRow row = hisSheet.CreateRow(0);
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    ICell cell = row.CreateCell(j);
                    cell.SetCellValue(dataTable.Columns[j].ColumnName);
                }
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    IRow row2 = hisSheet.CreateRow(i + 1);
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        ICell cell = row2.CreateCell(j);
                        cell.SetCellValue(dataTable.Rows[i][j].ToString());
                    }
                }
                // FileMode.Create replaces any existing file at path.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
                {
                    workbook.Write(fs);

                    fs.Close();
                }
            }
            #endregion

            #region 备注
            if (btnRemark.Checked)
            {
                // Column 0 holds the quantized label string, followed by one column per list view
                // column. The remark text is appended to the last of these.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add(BasePage.RM_StrMgr.GetString("Demo"));
                for (int j = 0; j < this.lsvRightPanel.InnerListView.Columns.Count; j++)
                {
                    string name = this.lsvRightPanel.InnerListView.Columns[j].Text;
                    dataTable.Columns.Add(name);
                }

                // Uses the same row selection as the list: a root with a single child is replaced
                // by that child's children.
                sDataModelStruct[] levelData = this.mdatamodel.mArrLevelData;
                if (levelData.Length == 1)
                {
                    //表明当前只有一个指标具体项目
                    levelData = this.mdatamodel.mArrLevelData[0].mArrLevelData;
                }

                // mixlevel is the largest child count among the rows. rownames_pos[i] is the widest
                // CJK count at child position i across all rows and sets the pad for that position.
                int mixlevel = levelData.Max(d => d.mArrLevelData.GetLength(0));
                int[] rownames_pos = new int[mixlevel];
                for (int i = 0; i < mixlevel; i++)
                {
                    rownames_pos[i] = this.mmaxLenString(levelData, i);
                }
                this.mdic4DataModelNames[(int)DataModelTypeEnum.dmtNone] = BasePage.RM_StrMgr.GetString("None"); //防止为空

                for (int i = 0; i < levelData.Length; i++)
                {
                    DataRow dataRow = dataTable.NewRow();

                    string demo = "";
                    #region 插入demo，jni的一准备
                    // This row's child weights, in child order, are the input to CalQuantization.
                    List<double> vlvl = new List<double>();
                    for (int j = 0; j < levelData[i].mArrLevelData.Length; j++)
                    {
                        vlvl.Add(levelData[i].mArrLevelData[j].lvlWeight);
                    }

                    double[] arrvlvl = vlvl.ToArray();
                    List<string> names = new List<string> { "vh", "h", "m", "l", "vl" };

                    // Each pass appends a label plus two spaces, 3 or 4 characters, so three or
                    // four labels are added before the length reaches 10; for example m, m, m
                    // gives 9 and needs a fourth. CalQuantization rewrites arrvlvl in place, so
                    // every call after the first works on the spans left by the previous call. A
                    // result of 5 is past the end of names and throws, which the catch turns into
                    // ss.
                    while (demo.Length < 10)
                    { 
                        int y = JniQuantization.CalQuantization(arrvlvl, demo.Length/2);
                        try
                        {
                            demo += names[y] + "  "; }
                        catch (Exception ex)
                        {
                            demo += "ss  ";
                        }

                    }
                    #endregion

                    // Sets only column 0. The other cells start as DBNull, which concatenates as
                    // an empty string in the += below.
                    dataRow.ItemArray = new string[] { demo }; 
                    for (int j = 0; j < levelData[i].mArrLevelData.Length; j++)
                    {
                        sDataModelStruct xxData = levelData[i].mArrLevelData[j];

                        #region 名称之间的距离
                        int len1 = xxData.dataconfig.Name.Count(p => p >= 0x4e00 && p <= 0x9fbb);
                        int len2 = rownames_pos[j] - len1;
                        String spaceholder = "";
                        for (int si = 0; si < len2; si++)
                        {
                            spaceholder += " ";
                        }
                        #endregion

                        if (j == levelData[i].mArrLevelData.Length - 1)
                            dataRow[dataTable.Columns.Count - 1] += "" + xxData.dataconfig.Name + spaceholder + ":" + this.mdic4DataModelNames[(int)xxData.ModelType] + "\r\n";
                        else if (j != levelData[i].mArrLevelData.Length - 1)
                            dataRow[dataTable.Columns.Count - 1] += "" + xxData.dataconfig.Name + spaceholder + ":" + this.mdic4DataModelNames[(int)xxData.ModelType] + "\r\n";
                    }
                    // Removes the trailing CRLF left by the last child line.
                    if (dataRow[dataTable.Columns.Count - 1].ToString().EndsWith("\r\n"))
                        dataRow[dataTable.Columns.Count - 1] = dataRow[dataTable.Columns.Count - 1].ToString().Substring(0, dataRow[dataTable.Columns.Count - 1].ToString().Length - 2);


                    string titleName = levelData[i].dataconfig.Name;

                    // Title parts split on '-' are written in reverse order starting at column 1,
                    // so A-B-C puts C in column 1, B in 2 and A in 3. Columns after the parts, up
                    // to the list column count, get a single space.
                    String[] data = titleName.Split('-');
                    
                    for (int k = 0; k < data.Length; k++)
                    {
                        dataRow[k + 1] = data[data.Length - 1 - k];
                    }
                    for (int k = data.Length; k < this.lsvRightPanel.InnerListView.Columns.Count - 1; k++)
                    {
                        dataRow[k + 1] = " ";
                    }
                    dataTable.Rows.Add(dataRow);
                }

                // Names the sheet after the root level plus the localized Remark label. The header
                // row is left unstyled.
                IWorkbook workbook = new HSSFWorkbook();
                ISheet hisSheet = workbook.CreateSheet(this.mdatamodel.Name + "_" + BasePage.RM_StrMgr.GetString("Remark"));
                IRow row = hisSheet.CreateRow(0);
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    ICell cell = row.CreateCell(j);
                    cell.SetCellValue(dataTable.Columns[j].ColumnName);
                }
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    IRow row2 = hisSheet.CreateRow(i + 1);
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        ICell cell = row2.CreateCell(j);
                        cell.SetCellValue(dataTable.Rows[i][j].ToString());

                        // A new font and style are made for every data cell: 9-point, black, on a
                        // solid white fill.
                        HSSFFont font = (HSSFFont)workbook.CreateFont();
                        font.FontName = BasePage.RM_StrMgr.GetString("KaiTi");
                        font.FontHeightInPoints = 9;
                        font.Boldweight = (short)FontBoldWeight.Normal;
                        font.Color = HSSFColor.Black.Index;
                        ICellStyle HeadCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                        HeadCellStyle.SetFont(font);
                        HeadCellStyle.FillForegroundColor = HSSFColor.White.Index;
                        HeadCellStyle.FillPattern = FillPattern.SolidForeground;
                        HeadCellStyle.FillBackgroundColor = HSSFColor.White.Index;
                        cell.CellStyle = HeadCellStyle;
                    }
                }
                // The sheet is written to a side file named by replacing every .xls in path with
                // ._.xls. That file and path are then passed to mergePriori.
                FileStream fs = new FileStream(path.Replace(".xls", "._.xls"), FileMode.Create, FileAccess.ReadWrite);

                workbook.Write(fs);

                fs.Close();

                string newPath;
                mergePriori(path.Replace(".xls", "._.xls"),path,out newPath);
            }
            #endregion

            #region 图表
            if (btnBarChart.Checked)
            {
                // One row per result entry. Entry i is paired with ctrlDataCharts[i] in dictionary
                // enumeration order, so there must be at least as many charts as entries.
                IWorkbook workbook = new HSSFWorkbook();
                ISheet hisSheet = workbook.CreateSheet("Sheet1");

                int icount = this.mwf.mDicDataRet.Count();
                int ipiccount = 0;
                foreach (var de in this.mwf.mDicDataRet)
                {
                    //获取图表画面
                    this.ctrlDataCharts[ipiccount].mgraphCtrl.Deselect();
                    // Each chart is saved as JPEG in memory, reloaded, and saved again as PNG to a
                    // single tmp.png. Every iteration overwrites that file before its bytes are
                    // read back.
                    MemoryStream ms = new MemoryStream();
                    this.ctrlDataCharts[ipiccount].mgraphCtrl.SaveImage(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                    String tmpPng = AhpCtrlUtil.GetTmpPath() + "\\" + "tmp.png";
                    img.Save(tmpPng, System.Drawing.Imaging.ImageFormat.Png);

                    byte[] bt = File.ReadAllBytes(tmpPng);

                    HSSFWorkbook hssfworkbook = (HSSFWorkbook)workbook;
                    int picid = hssfworkbook.AddPicture(bt, PictureType.PNG);

                    IRow row = ((HSSFSheet)hisSheet).CreateRow(ipiccount);
                    // Integer division shares about 310 points among the rows, so 4 entries give
                    // 77 each. It only runs inside the loop, so an empty dictionary never divides
                    // by zero.
                    row.HeightInPoints = 310 / icount;

                    ICell cell1 = row.CreateCell(0);
                    cell1.SetCellValue(de.Key);
                    HSSFFont font = (HSSFFont)workbook.CreateFont();
                    font.FontName = BasePage.RM_StrMgr.GetString("KaiTi");
                    font.FontHeightInPoints = 9;
                    font.Boldweight = (short)FontBoldWeight.Bold;
                    font.Color = HSSFColor.Black.Index;
                    ICellStyle HeadCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                    HeadCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    HeadCellStyle.VerticalAlignment = VerticalAlignment.Center;
                    HeadCellStyle.SetFont(font);
                    HeadCellStyle.FillForegroundColor = HSSFColor.White.Index;
                    HeadCellStyle.FillPattern = FillPattern.SolidForeground;
                    HeadCellStyle.FillBackgroundColor = HSSFColor.White.Index;
                    cell1.CellStyle = HeadCellStyle;

                    // Anchors the picture at column 1 of this entry's row, beside the key in
                    // column 0. Resize then sets the picture's size from the image itself.
                    IClientAnchor anchor = hssfworkbook.GetCreationHelper().CreateClientAnchor();
                    //图片插入坐标
                    anchor.Dx1 = 70;//单元格的1/？
                    anchor.Dy1 = 30;
                    anchor.Dx2 = 0;
                    anchor.Dy2 = 30;
                    //把图片插入到相应的位置
                    anchor.Col1 = 1;
                    anchor.Row1 = ipiccount;

                    HSSFPatriarch patriarch = (HSSFPatriarch)((HSSFSheet)hisSheet).CreateDrawingPatriarch();

                    HSSFPicture pict = (HSSFPicture)patriarch.CreatePicture((HSSFClientAnchor)anchor, picid);
                    pict.Resize();
                    // ActiveWorkbook is set to the workbook being built on every pass.
                    ActiveWorkbook = workbook;
                    ipiccount++;
                }

                // Written to path with FileMode.Create, replacing any file there, including the
                // global-weight workbook if that button was also checked.
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);

                workbook.Write(fs);

                fs.Close();
            }
            #endregion
            
            #endregion
        }

        /// <summary>
        /// Called when the save dialog returns no path; it does nothing.
        /// </summary>
        private void exportdone(){
            
        }

        /// <summary>
        /// 获取最长文本长度，用于标题排序时每个名称之间的距离
        /// </summary>
        /// <param name="datamodelArr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private int mmaxLenString(sDataModelStruct[]datamodelArr, int index)
        {
            // Rows with fewer than index+1 children are skipped, and the result is 0 when no row
            // has that position. Example: counts of 2 and 4 at this position plus a shorter row
            // give 4.
            int maxlenname=0;
            for (int i = 0; i < datamodelArr.Length; i++)
            {
                sDataModelStruct model = datamodelArr[i];
                if (index < model.mArrLevelData.Length)
                {
                    sDataModelStruct xxData = model.mArrLevelData[index];
                    if (xxData.dataconfig.Name.Count(p => p >= 0x4e00 && p <= 0x9fbb) > maxlenname)
                        maxlenname = xxData.dataconfig.Name.Count(p => p >= 0x4e00 && p <= 0x9fbb);
                    
                }
            }
            return maxlenname;
        }

        /// <summary>
        /// 获取二级指标名称所占字符串长度[用于排序比较]
        /// </summary>
        /// <param name="datamodelArr"></param>
        /// <returns></returns>
        private int[] mgetTxtPosition(sDataModelStruct[] datamodelArr)
        {
            // There is one slot per child position, up to the largest child count among the
            // elements. Each slot ends as the widest CJK count at that position.
            int[] arrPos = new int[datamodelArr.Select(m => m.mArrLevelData.Length).DefaultIfEmpty(0).Max()];

            // Names are counted as in mmaxLenString, so slot j equals mmaxLenString(datamodelArr,
            // j) for every position. An empty input gives an empty array.
            for (int i = 0; i < datamodelArr.Length; i++)
            {
                sDataModelStruct model = datamodelArr[i];
                for (int j = 0; j < model.mArrLevelData.Length; j++)
                {
                    sDataModelStruct xxData = model.mArrLevelData[j];
                    if (xxData.dataconfig.Name.Count(p => p >= 0x4e00 && p <= 0x9fbb)>arrPos[j])
                        arrPos[j] = xxData.dataconfig.Name.Count(p => p >= 0x4e00 && p <= 0x9fbb);
                }
            }
            return arrPos;
        }
        #endregion

        #region 内部成员

        bool ms;
        public bool mshow 
        {
            get { return ms; }
            set { ms = value; }
        }
        //模型与数据结构的相互转化
        Dictionary<int, string> mdic4DataModelNames=
            new Dictionary<int, string>(){
                {(int)DataModelTypeEnum.dmtNone, BasePage.RM_StrMgr.GetString("None")},
                {(int)DataModelTypeEnum.dmtNoTransformAA, BasePage.RM_StrMgr.GetString("dmtNoTransformAA")},
                {(int)DataModelTypeEnum.dmtLinearTransformAA, BasePage.RM_StrMgr.GetString("dmtLinearTransformAA")},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAA, BasePage.RM_StrMgr.GetString("dmtThresholdTemplateTransformAA")},
                {(int)DataModelTypeEnum.dmtRangeCriteriaTransformAA, BasePage.RM_StrMgr.GetString("dmtRangeCriteriaTransformAA")},
                {(int)DataModelTypeEnum.dmtPerformanceRatingCriteriaTransformAA, BasePage.RM_StrMgr.GetString("dmtPerformanceRatingCriteriaTransformAA")},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAASpecDataRule, BasePage.RM_StrMgr.GetString("dmtThreeSegmentLinearCriteriaTransformAASpecDataRule")},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAALeastSquareMethod, BasePage.RM_StrMgr.GetString("dmtThreeSegmentLinearCriteriaTransformAALeastSquareMethod")},
               
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAAGlobalData, BasePage.RM_StrMgr.GetString("dmtThreeSegmentLinearCriteriaTransformAAGlobalData")},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAAGlobalDataMinMax, BasePage.RM_StrMgr.GetString("dmtThreeSegmentLinearCriteriaTransformAAGlobalDataMinMax")},
    
            };
        /// <summary>
        /// Maps each model type's int value to the same enum member.
        /// </summary>
        Dictionary<int, DataModelTypeEnum> mdic4DataStructNames =
            new Dictionary<int, DataModelTypeEnum>()
            {
                {(int)DataModelTypeEnum.dmtNone, DataModelTypeEnum.dmtNone},
                {(int)DataModelTypeEnum.dmtNoTransformAA, DataModelTypeEnum.dmtNoTransformAA},
                {(int)DataModelTypeEnum.dmtLinearTransformAA, DataModelTypeEnum.dmtLinearTransformAA},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAA, DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAA},
                {(int)DataModelTypeEnum.dmtRangeCriteriaTransformAA, DataModelTypeEnum.dmtRangeCriteriaTransformAA},
                {(int)DataModelTypeEnum.dmtPerformanceRatingCriteriaTransformAA, DataModelTypeEnum.dmtPerformanceRatingCriteriaTransformAA},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAASpecDataRule, DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAASpecDataRule},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAALeastSquareMethod, DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAALeastSquareMethod},
               
                 {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAAGlobalData, DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAAGlobalData},
                {(int)DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAAGlobalDataMinMax, DataModelTypeEnum.dmtThreeSegmentLinearCriteriaTransformAAGlobalDataMinMax},
    
            };
        /// <summary>
        /// Filled from Dictionary4Data4Model when the control's field initializers run.
        /// </summary>
        Dictionary<int, DataModelTypeEnum> mdata4model = Dictionary4Data4Model.getDic4DataModelRefDataModel();
        int ml;
        public int mlevel
        {
            get { return ml; }
            set { ml = value; }
        }

        //导出pdf
        public void SaveCur2Word(String path)
        {
            // 创建Document文档
            Document doc = new Document();

            // path is opened through a StreamWriter, and the PdfWriter below writes the PDF into
            // its underlying stream. doc has to be opened before ExportPDF adds content.
            String name = path;
            StreamWriter writer = new StreamWriter(@name);

            // 创建一个pdfwriter写实例
            PdfWriter pdfWriter = PdfWriter.GetInstance(doc, writer.BaseStream);

            // 打开文档
            doc.Open();
            // Any failure in ExportPDF, including one from its fallback, is swallowed so the chart
            // pass and doc.Close still run.
            try
            {
                ExportPDF(this.lsvRightPanel.InnerListView, doc);
            }
            catch (Exception e)
            {

            }

            Stream fs;

            // This builds the same chart workbook as the Excel export, written in memory: path is
            // the PDF, still held by writer. Any failure is swallowed so doc.Close still runs.
            try
            {
                IWorkbook workbook = new HSSFWorkbook();
                ISheet hisSheet = workbook.CreateSheet("Sheet1");

                // As in the Excel export, every entry deselects its chart, overwrites tmp.png and
                // sets ActiveWorkbook.
                int icount = this.mwf.mDicDataRet.Count();
                int ipiccount = 0;
                foreach (var de in this.mwf.mDicDataRet)
                {
                    //获取图表画面
                    this.ctrlDataCharts[ipiccount].mgraphCtrl.Deselect();
                    MemoryStream ms = new MemoryStream();
                    this.ctrlDataCharts[ipiccount].mgraphCtrl.SaveImage(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                    String tmpPng = AhpCtrlUtil.GetTmpPath() + "\\" + "tmp.png";
                    img.Save(tmpPng, System.Drawing.Imaging.ImageFormat.Png);

                    byte[] bt = File.ReadAllBytes(tmpPng);

                    HSSFWorkbook hssfworkbook = (HSSFWorkbook)workbook;
                    int picid = hssfworkbook.AddPicture(bt, PictureType.PNG);

                    IRow row = ((HSSFSheet)hisSheet).CreateRow(ipiccount);
                    row.HeightInPoints = 310 / icount;

                    ICell cell1 = row.CreateCell(0);
                    cell1.SetCellValue(de.Key);
                    HSSFFont font = (HSSFFont)workbook.CreateFont();
                    font.FontName = BasePage.RM_StrMgr.GetString("KaiTi");
                    font.FontHeightInPoints = 9;
                    font.Boldweight = (short)FontBoldWeight.Bold;
                    font.Color = HSSFColor.Black.Index;
                    ICellStyle HeadCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                    HeadCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    HeadCellStyle.VerticalAlignment = VerticalAlignment.Center;
                    HeadCellStyle.SetFont(font);
                    HeadCellStyle.FillForegroundColor = HSSFColor.White.Index;
                    HeadCellStyle.FillPattern = FillPattern.SolidForeground;
                    HeadCellStyle.FillBackgroundColor = HSSFColor.White.Index;
                    cell1.CellStyle = HeadCellStyle;

                    IClientAnchor anchor = hssfworkbook.GetCreationHelper().CreateClientAnchor();
                    //图片插入坐标
                    anchor.Dx1 = 70;//单元格的1/？
                    anchor.Dy1 = 30;
                    anchor.Dx2 = 0;
                    anchor.Dy2 = 30;
                    //把图片插入到相应的位置
                    anchor.Col1 = 1;
                    anchor.Row1 = ipiccount;

                    HSSFPatriarch patriarch = (HSSFPatriarch)((HSSFSheet)hisSheet).CreateDrawingPatriarch();

                    HSSFPicture pict = (HSSFPicture)patriarch.CreatePicture((HSSFClientAnchor)anchor, picid);
                    pict.Resize();
                    ActiveWorkbook = workbook;
                    ipiccount++;
                }


                fs = new MemoryStream();

                workbook.Write(fs);
                
                fs.Close();
            }
            catch (Exception ee)
            {

            }
            

            // Closing the document completes the PDF through the PdfWriter bound above.
            doc.Close();
        }

        //导出表格到pdf文档
        public static void ExportExcel2Word(Document doc, DataTable dt, ISheet sheet)
        {
            // A table is written only when there is at least one column and one row. Any exception
            // is sent to Trace, and the document is left without the table.
            try
            {
                if (dt.Columns.Count > 0 && dt.Rows.Count > 0)
                {
                    //创建table
                    List<DataColumn> lstColumns = new List<DataColumn>();
                    List<DataRow> lstRows = new List<DataRow>();//打印出来的行
                    foreach (DataColumn dc in dt.Columns)
                    {
                        lstColumns.Add(dc);
                    }

                    int columnCount = lstColumns.Count;
                    //创建列数为columnCount的表格

                    iTextSharp.text.Table table = new iTextSharp.text.Table(columnCount);
                    table.TableFitsPage = true;
                    table.CellsFitPage = true;
                    //设置PDF 属性
                    table.Convert2pdfptable = false;
                    //表格的边界
                    table.Padding = 5;
                    //表格中的间隔
                    table.Spacing = 0;
                    //使用默认的表格width，即页面宽度
                    iTextSharp.text.Rectangle tabRectangle = table.DefaultCell.Rectangle(doc.Left, doc.Top);
                    tabRectangle.Width = 760;
                    tabRectangle.BorderWidth = 0.3f;
                    tabRectangle.BackgroundColor = new iTextSharp.text.Color(242, 242, 242);
                    float[] values = new float[columnCount];
                    // Relative widths: the first column gets 130 and the rest get 60, so four
                    // columns give {130, 60, 60, 60}.
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (i == 0)
                            values[i] = 130;
                        else
                            values[i] = 60;
                    }
                    table.Widths = values;
                    table.DefaultCellBorderWidth = (float)0.3;
                    //添加表头
                    iTextSharp.text.Cell cell;
                    // Header cells come first, then data cells left to right and row by row. The
                    // table places cells in order, columnCount per row.
                    for (int i = 0; i < columnCount; i++)
                    {
                        DataColumn dc = lstColumns[i] as DataColumn;
                        cell = new iTextSharp.text.Cell(dc.ColumnName);
                        cell.HorizontalAlignment = (int)iTextSharp.text.Element.ALIGN_CENTER;
                        cell.Colspan = 1;
                        table.AddCell(cell);
                    }
                    //默认内容居中对齐
                    table.DefaultHorizontalAlignment = (int)iTextSharp.text.Element.ALIGN_CENTER;
                    //添加行
                    foreach (DataRow dr in dt.Rows)
                    {
                        lstRows.Add(dr);
                    }
                    //添加单元格
                    for (int rowCounter = 0; rowCounter < lstRows.Count; rowCounter++)
                    {
                        DataRow dataRow = lstRows[rowCounter];

                        iTextSharp.text.Cell cell1 = new iTextSharp.text.Cell("");
                        for (int j = 0; j < columnCount; j++)
                        {
                            cell1 = new iTextSharp.text.Cell(dataRow.ItemArray[j].ToString());
                            cell1.HorizontalAlignment = (int)iTextSharp.text.Element.ALIGN_LEFT;
                            table.AddCell(cell1);
                        }
                    }
                    doc.Add(table);

                    // A blank 8-point paragraph after the table separates it from whatever is
                    // added next.
                    doc.Add(new iTextSharp.text.Paragraph("\r\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8)));
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        //导出
        public static PdfPTable ExcelToTable(ListView excel)
        {
            // An empty list gives a one-column empty table, so callers always get a table back.
            if (excel.Items.Count == 0) return new PdfPTable(new float[] { 1f });
            //创建pdf的表格
            int colCount = excel.Columns.Count;
            PdfPTable table = new PdfPTable(colCount);
            //设置表格宽度
            table.WidthPercentage = 120;

            //创建表头,并把表头加入总的表格中
            foreach (ColumnHeader cell in excel.Columns)
            {
                // Header cells are centred, at least 40 points tall and drawn without a bottom
                // border.
                Paragraph h = new Paragraph(cell.Text);
                PdfPCell c = new PdfPCell(h);
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.VerticalAlignment = Element.ALIGN_MIDDLE;
                c.DisableBorderSide((int)iTextSharp.text.Rectangle.BOTTOM_BORDER);
                c.MinimumHeight = 40f;
                table.AddCell(c);
            }

            //遍历内容，并添加到table中
            foreach (ListViewItem row in excel.Items)
            {
                // SubItems includes the item's own text as entry 0. PdfPTable fills cells in
                // order, colCount per row, so each item needs exactly colCount subitems for the
                // rows to line up. Empty text gets an empty cell so its position is kept.
                foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
                {
                    if (cell.Text != "")
                    {
                        Paragraph h = new Paragraph(cell.Text);
                        PdfPCell c = new PdfPCell(h);
                        c.MinimumHeight = 30f;
                        c.UseAscender = true;
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.VerticalAlignment = Element.ALIGN_MIDDLE;
                        table.AddCell(c);
                    }
                    else
                    {
                        PdfPCell c = new PdfPCell();
                        c.MinimumHeight = 30f;
                        c.UseAscender = true;
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.VerticalAlignment = Element.ALIGN_MIDDLE;
                        table.AddCell(c);
                    }
                }
            }
            return table;
        }


        //导出列表到pdf
        public static void ExportPDF(ListView listViewFiles, Document document)
        {
            ListView excelSheet = listViewFiles;
            // A centred title and an author entry are added to the document before the table.
            Paragraph title = new Paragraph("BEST");
            title.Alignment = Element.ALIGN_CENTER;
            document.Add(title);
            document.AddAuthor("Jane Doe");
            PdfPTable table1 = null;
            // If building or adding the table throws, a header-only table is added instead and the
            // method returns. Anything thrown while doing that reaches the catch in SaveCur2Word.
            try
            {
                table1 = ExcelToTable(excelSheet);

                if (table1 != null)
                {
                    document.Add(table1);
                }
            }
            catch (Exception ex)
            {
                // define the pdf table
                PdfPTable table = new PdfPTable(excelSheet.Columns.Count);
                // The fallback table spans the full usable page width.
                table.WidthPercentage = 100;

                // add header
                foreach (ColumnHeader cell in excelSheet.Columns)
                {
                    Paragraph h = new Paragraph(cell.Text);

                    PdfPCell c = new PdfPCell(h);
                    c.UseVariableBorders = true;
                    c.BorderWidthTop = 0f;
                    c.BorderWidthBottom = excelSheet.SelectedIndices[0];
                    c.BorderWidthLeft = 0f;
                    c.BorderWidthRight = 0f;

                    table.AddCell(c);

                }

                document.Add(table);
                return;
            }
        }

        #endregion
    }
}
