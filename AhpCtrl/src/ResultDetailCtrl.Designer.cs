using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AssistantCtrl;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Netron.GraphLib.UI;
using ZedGraph;

namespace AhpCtrl
{
    partial class ResultDetailCtrl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // The constructor's arguments: the calculation settings, the main canvas, the document and its
        // calculated matrices, the group settings (the experts shown) and the export asked for.
        private bool m_usingPSOglobal;
        private int m_preciseLevelPSO;
        private int m_matrixCalcMethod;
        private double m_emPrecise;
        private GraphControl m_graphMain;
        private Doc m_doc;
        private JudgeMatrixs m_judgeMatrixs;
        private bool m_isShowGroupDecision;
        private bool m_isAverageExpertWeight;
        private ArrayList m_expertIds;
        private AggregateType m_aggregateType;
        private bool m_directExport;
        private int m_exportType;
        private string m_goalText;
        private int kqaRUlWlP9;

        // The list rows' colours and image list (their height), the matrix list's group.
        private Color m_headingTextColor;
        private Color m_valueTextColor;
        private ImageList m_rowHeightImages;
        private ListViewGroup m_matrixGroup;

        // The export settings: title, author, subject, header (shown, text, position), footer (shown,
        // position), the PDF page (size, landscape, margins left, right, top, bottom), whether tables
        // keep to a page, the shade of the tables' headings, and the caption of export errors.
        private string m_title;
        private string m_author;
        private string m_subject;
        private bool m_printHeader;
        private string m_headerText;
        private int m_headerPos;
        private bool m_printFooter;
        private int m_footerPos;
        private string m_pageSize;
        private bool m_landscape;
        private float m_marginLeft;
        private float m_marginRight;
        private float m_marginTop;
        private float m_marginBottom;
        private bool m_tableFitsPage;
        private Color m_headingShade;
        private readonly string ExportErrorMsg = MessageBoxCaption.Error;

        private DevComponents.DotNetBar.Bar bar1;
        private ComboBoxItem comboFormat;
        private ButtonItem btnExport;
        private CheckBoxItem chkModelPicture;
        private CheckBoxItem chkWithWeights;
        private CheckBoxItem chkRanking;
        private CheckBoxItem chkLayerWeights;
        private CheckBoxItem chkGoalLevel;
        private ButtonItem btnGrid;
        private LabelItem lblMethod;
        private LabelItem lblNote;
        private LabelX lblScaleCaption;
        private LabelX lblScale;
        private PanelEx panelExperts;
        private ItemPanel itemPanelExperts;
        private ExpandableSplitter splitterExperts;
        private DevComponents.DotNetBar.TabControl tabMain;
        private GraphControl graphResult;
        private ListView listResults;
        private ItemPanel itemPanelMatrices;
        private DevComponents.DotNetBar.TabControl tabMatrix;
        private ListView listMatrix;
        private ZedGraphControl chartWeights;
        private SaveFileDialog saveFileDialog;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        // The tools (export format, export, what to export, zoom, grid, the method and the group's
        // note) over the scale line; the experts on the left; the tabs: the model with its weights
        // over the results, and the matrices (their buttons, the chosen one as a list or as bars).
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            bool zh = Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn";
            comboFormat = new ComboBoxItem { Name = "GFVJRfDgEP", Text = zh ? "格式" : "Format" };
            comboFormat.Items.AddRange(zh ? new object[] { "PDF", "RTF", "HTML", "Excel", "图片" } : new object[] { "PDF", "RTF", "HTML", "Excel", "Picture" });
            comboFormat.SelectedIndexChanged += ScaleComboBox_SelectedIndexChanged;
            btnExport = new ButtonItem { Name = "IDpJUmB9ci", Text = zh ? "导出" : "Export" };
            btnExport.Click += ExportButton_Click;
            chkModelPicture = new CheckBoxItem { Name = "F6HJ6NpspP", Text = zh ? "模型图" : "Model picture", Checked = true };
            chkModelPicture.CheckedChanged += ShowOptionsCheckBox_CheckedChanged;
            chkWithWeights = new CheckBoxItem { Name = "WA8JnGWlXY", Text = zh ? "含权重" : "with weights", Checked = true };
            chkRanking = new CheckBoxItem { Name = "TbuQi6o0x9", Text = zh ? "总排序" : "Ranking", Checked = true };
            chkLayerWeights = new CheckBoxItem { Name = "GhAQSeYHEJ", Text = zh ? "层次权重" : "Layer weights", Checked = true };
            chkGoalLevel = new CheckBoxItem { Name = "vvkQbPVxuG", Text = zh ? "目标层" : "Goal level", Checked = true };
            ButtonItem zoomIn = new ButtonItem { Text = zh ? "放大" : "Zoom in" };
            zoomIn.Click += ZoomInButton_Click;
            ButtonItem zoomOut = new ButtonItem { Text = zh ? "缩小" : "Zoom out" };
            zoomOut.Click += ZoomOutButton_Click;
            ButtonItem zoomReset = new ButtonItem { Text = "100%" };
            zoomReset.Click += ZoomResetButton_Click;
            btnGrid = new ButtonItem { Name = "iSLJlatlgo", Text = zh ? "网格" : "Grid", AutoCheckOnClick = true };
            btnGrid.Click += RefreshButton_Click;
            lblMethod = new LabelItem { Name = "hZ7Jgia2WZ", Visible = false };
            lblNote = new LabelItem { Name = "KQ9JwWpiNR", Text = zh ? "（含调整过的判断矩阵）" : "(some matrices were adjusted)", Visible = false };
            bar1 = new DevComponents.DotNetBar.Bar { Name = "bar1", Dock = DockStyle.Top, Height = 32 };
            bar1.Items.AddRange(new BaseItem[] { comboFormat, btnExport, chkModelPicture, chkWithWeights, chkRanking, chkLayerWeights, chkGoalLevel, zoomIn, zoomOut, zoomReset, btnGrid, lblMethod, lblNote });
            lblScaleCaption = new LabelX { Name = "n7WRqfDiQ0", Dock = DockStyle.Left, AutoSize = true, Text = zh ? "标度：" : "Scale: " };
            lblScale = new LabelX { Name = "sFWRjfEbOF", Dock = DockStyle.Left, AutoSize = true };
            PanelEx panelScale = new PanelEx { Dock = DockStyle.Top, Height = 22 };
            panelScale.Controls.AddRange(new Control[] { lblScale, lblScaleCaption });
            itemPanelExperts = new ItemPanel { Name = "j6O6pwPVmA", Dock = DockStyle.Fill };
            panelExperts = new PanelEx { Name = "y7m60eLCxO", Dock = DockStyle.Left, Width = 200 };
            panelExperts.Controls.Add(itemPanelExperts);
            splitterExperts = new ExpandableSplitter { Name = "lIb6QVTghU", Dock = DockStyle.Left };

            graphResult = new GraphControl { Name = "dArJBaLTij", Dock = DockStyle.Top, Height = 260, AllowMoveShape = false };
            graphResult.Click += GraphMouseSelect;
            listResults = new ListView { Name = "DuARipKVkC", Dock = DockStyle.Fill };
            TabControlPanel panelResult = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "结果" : "Results" } };
            panelResult.Controls.AddRange(new Control[] { listResults, graphResult });
            itemPanelMatrices = new ItemPanel { Name = "ruM6XBhfmh", Dock = DockStyle.Left, Width = 170 };
            listMatrix = new ListView { Name = "mL06ePFZUA", Dock = DockStyle.Fill };
            TabControlPanel panelList = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "矩阵" : "Matrix" } };
            panelList.Controls.Add(listMatrix);
            chartWeights = new ZedGraphControl { Name = "UYEJxrZSmD", Dock = DockStyle.Fill };
            TabControlPanel panelBars = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "权重图" : "Weights" } };
            panelBars.Controls.Add(chartWeights);
            tabMatrix = new DevComponents.DotNetBar.TabControl { Name = "AIJ6AOeRXG", Dock = DockStyle.Fill };
            tabMatrix.Controls.AddRange(new Control[] { panelList, panelBars });
            tabMatrix.Tabs.Add(panelList.TabItem);
            tabMatrix.Tabs.Add(panelBars.TabItem);
            TabControlPanel panelMatrix = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "判断矩阵" : "Judgement matrices" } };
            panelMatrix.Controls.AddRange(new Control[] { tabMatrix, itemPanelMatrices });
            // The rows' texts are drawn in the light row colours, on a dark list.
            foreach (ListView list in new[] { listResults, listMatrix })
            {
                list.View = View.Details;
                list.FullRowSelect = true;
                list.GridLines = true;
                list.HeaderStyle = ColumnHeaderStyle.None;
                list.BackColor = Color.FromArgb(40, 40, 40);
                for (int i = 0; i < 16; i++)
                    list.Columns.Add("", i == 0 ? 160 : 80);
            }
            tabMain = new DevComponents.DotNetBar.TabControl { Name = "RdW6GIUOnA", Dock = DockStyle.Fill };
            tabMain.Controls.AddRange(new Control[] { panelResult, panelMatrix });
            tabMain.Tabs.Add(panelResult.TabItem);
            tabMain.Tabs.Add(panelMatrix.TabItem);
            saveFileDialog = new SaveFileDialog();

            this.Name = "ResultDetailCtrl";
            this.Size = new Size(960, 640);
            this.Controls.AddRange(new Control[] { tabMain, splitterExperts, panelExperts, panelScale, bar1 });
        }

        #endregion

        // A layer's group of the results: a title row, then each element of the layer that leads a
        // matrix, with its weight to the goal, the largest first (as the ranking).
        private void InsertLayerRows(int layer, ArrayList rowData, ListViewGroup group)
        {
            List<TextValuePair> items = new List<TextValuePair>();
            foreach (Netron.GraphLib.Shape shape in (ArrayList)m_doc.MiddleLay[layer])
            {
                JudgeMatrix matrix = m_judgeMatrixs.GetMatrixByShapeID(shape.ShapeID);
                if (matrix != null)
                    items.Add(new TextValuePair(shape.ShapeID, shape.Text, matrix.WeightinessToGoal));
            }
            items.Sort(CompareWeightsDescending);
            rowData.Clear();
            rowData.Add(ResultDetail.MiddleFirstLine1);
            rowData.Add(ResultDetail.MiddleFirstLine2);
            InsertListRow(rowData, group, true, ListRowDataType.MiddleItem);
            foreach (TextValuePair item in items)
            {
                rowData.Clear();
                rowData.Add(item.Text);
                rowData.Add(item.Value.ToString("F4"));
                InsertListRow(rowData, group, false, ListRowDataType.MiddleItem);
            }
        }

        // A matrix (the expert's, or the calculated one for null) in the matrix list, under its element,
        // CR and λmax, and its weights as bars.
        private void ShowExpertDetail(Expert expert, long matrixId)
        {
            JudgeMatrix matrix = (expert == null ? m_judgeMatrixs : expert.MatrixCalculate).GetMatrixByShapeID(matrixId);
            if (matrix == null)
                return;
            listMatrix.Items.Clear();
            ArrayList cols = new ArrayList(16);
            cols.Add(m_doc.GetTextByShapeID(matrix.UpperShapeID));
            for (int i = 0; i < matrix.LowerShapeCount; i++)
                cols.Add(m_doc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(i)));
            cols.Add("权重");
            InsertAMatrixListRow(cols, true, ListRowDataType.Matrix);
            List<double> weights = new List<double>();
            List<string> names = new List<string>();
            List<Color> colors = new List<Color>();
            Color[] palette = new AssistantCtrlConsts().ColorList;
            for (int i = 0; i < matrix.LowerShapeCount; i++)
            {
                cols.Clear();
                cols.Add(m_doc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(i)));
                for (int j = 0; j < matrix.LowerShapeCount; j++)
                {
                    double value = matrix.GetMatrixValueByIndex(i, j);
                    cols.Add(Math.Abs(value + 1d) < 1e-05 ? "-" : value.ToString("F3"));
                }
                cols.Add(matrix.GetWeightinessScaleByIndex(i).ToString("F3"));
                InsertAMatrixListRow(cols, false, ListRowDataType.Matrix);
                weights.Add(matrix.GetWeightinessScaleByIndex(i));
                names.Add((string)cols[0]);
                colors.Add(palette[i % palette.Length]);
            }
            m_matrixGroup.Header = (expert == null ? "" : expert.ID + " ") + m_doc.GetTextByShapeID(matrix.UpperShapeID)
                + Properties.Resources.LabelRatio + matrix.CR.ToString("F3") + Properties.Resources.LabelLambdaMax + matrix.LambdaMax.ToString("F3");
            RefreshBarDatas(weights, names, colors);
        }

        // The tooltip of a bar: its element.
        private string GetBarTooltip(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            return curve.Tag.ToString();
        }

        // The rows a row of the results stands for in the document exports: the row itself.
        private ArrayList GetDetailRows(ListViewItem item)
        {
            return new ArrayList { item };
        }
    }
}
