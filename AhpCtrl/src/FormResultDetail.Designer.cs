using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Netron.GraphLib.UI;
using ZedGraph;

namespace AhpCtrl
{
    partial class FormResultDetail
    {
        // The constructor's arguments: the calculation settings, the main canvas, the document and its
        // calculated matrices, the group settings and the export asked for.
        private bool usingPso;
        private int psoPrecision;
        private int calcMethod;
        private double emPrecision;
        private GraphControl mainGraph;
        private Doc mainDoc;
        private JudgeMatrixs calculatedMatrixs;
        private bool showGroupDecision;
        private bool averageExpertWeight;
        private ArrayList expertIds;
        private AggregateType aggregateType;
        private bool isDirectExport;
        private int fixedExportType;

        // The rows' image list (their height), the colours of title rows and of value rows, the
        // matrix list's group.
        private ImageList rowImageList;
        private Color titleRowColor = Color.Blue;
        private Color valueRowColor = Color.Black;
        private ListViewGroup matrixListGroup;

        // The goal's text, and the export settings: file (and sheet) name, title, subtitle, matrix
        // name, digits, layout, append and picture; the PDF page (A4 upright) and its margins
        // (left, right, top, bottom).
        private string goalText;
        private string exportFileName;
        private string exportTitle;
        private string exportSubTitle;
        private string exportMatrixName;
        private int exportDecimalDigits;
        private int exportLayout;
        private bool exportAppend;
        private bool exportShowImage;
        private string pdfPageSize;
        private bool pdfLandscape;
        private float pdfMarginLeft = 72f;
        private float pdfMarginRight = 72f;
        private float pdfMarginTop = 89.86f;
        private float pdfMarginBottom = 89.86f;

        private IContainer components;
        private ComboBoxEx comboBoxExportFormat;
        private DevComponents.DotNetBar.Bar barTools;
        private CheckBoxItem checkBoxModelPicture;
        private CheckBoxItem checkBoxWithWeights;
        private CheckBoxItem checkBoxRanking;
        private CheckBoxItem checkBoxLayerWeights;
        private CheckBoxItem checkBoxValues;
        private ButtonItem buttonShowGrid;
        private LabelX labelGoalCaption;
        private LabelX labelGoal;
        private LabelX labelGroupDecision;
        private ItemPanel itemPanelExperts;
        private DevComponents.DotNetBar.TabControl tabControlDetail;
        private GraphControl graphWeights;
        private LabelX labelLoading;
        private ListView listViewResults;
        private ItemPanel itemPanelMatrices;
        private LabelX labelMatrixTitle;
        private ListView listViewMatrix;
        private ZedGraphControl zedGraphMatrix;
        private SaveFileDialog saveFileDialog;

        // The tools (export format, export, what to export, zoom, grid) over the goal line; the experts
        // on the left; the tabs: the model with its weights over the results, and the matrices.
        private void InitializeComponent()
        {
            bool zh = Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn";
            components = new Container();
            comboBoxExportFormat = new ComboBoxEx { Name = "KLEuusRIpd", Dock = DockStyle.Left, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxExportFormat.Items.AddRange(zh ? new object[] { "Excel文件", "Office文档", "Word文档", "PDF文件", "文本文件" }
                : new object[] { "Excel file", "Office document", "Word document", "PDF file", "Text file" });
            comboBoxExportFormat.SelectedIndexChanged += comboBoxScale_SelectedIndexChanged;
            ButtonItem buttonExport = new ButtonItem { Text = zh ? "导出" : "Export" };
            buttonExport.Click += buttonExportMatrix_Click;
            checkBoxModelPicture = new CheckBoxItem { Text = zh ? "模型图" : "Model picture", Checked = true };
            checkBoxModelPicture.CheckedChanged += checkBoxOption_CheckedChanged;
            checkBoxWithWeights = new CheckBoxItem { Text = zh ? "含权重" : "with weights", Checked = true };
            checkBoxRanking = new CheckBoxItem { Text = zh ? "总排序" : "Ranking", Checked = true };
            checkBoxLayerWeights = new CheckBoxItem { Text = zh ? "层次权重" : "Layer weights", Checked = true };
            checkBoxValues = new CheckBoxItem { Text = zh ? "数值" : "Values", Checked = true };
            ButtonItem buttonZoomIn = new ButtonItem { Text = zh ? "放大" : "Zoom in" };
            buttonZoomIn.Click += buttonZoomIn_Click;
            ButtonItem buttonZoomOut = new ButtonItem { Text = zh ? "缩小" : "Zoom out" };
            buttonZoomOut.Click += buttonZoomOut_Click;
            ButtonItem buttonZoomReset = new ButtonItem { Text = "100%" };
            buttonZoomReset.Click += buttonZoomReset_Click;
            buttonShowGrid = new ButtonItem { Text = zh ? "网格" : "Grid", AutoCheckOnClick = true };
            buttonShowGrid.Click += buttonShowGrid_Click;
            barTools = new DevComponents.DotNetBar.Bar { Name = "barTools", Dock = DockStyle.Fill };
            barTools.Items.AddRange(new BaseItem[] { buttonExport, checkBoxModelPicture, checkBoxWithWeights, checkBoxRanking, checkBoxLayerWeights, checkBoxValues, buttonZoomIn, buttonZoomOut, buttonZoomReset, buttonShowGrid });
            PanelEx panelTools = new PanelEx { Dock = DockStyle.Top, Height = 30 };
            panelTools.Controls.Add(barTools);
            panelTools.Controls.Add(comboBoxExportFormat);
            labelGoalCaption = new LabelX { Name = "LXm3HbruBt", Dock = DockStyle.Left, AutoSize = true, Text = zh ? "目标：" : "Goal: " };
            labelGoal = new LabelX { Name = "a2X32qNOKB", Dock = DockStyle.Left, AutoSize = true };
            labelGroupDecision = new LabelX { Name = "AjNu35ylDm", Dock = DockStyle.Left, AutoSize = true, Text = zh ? "　群组决策" : "  Group decision" };
            PanelEx panelInfo = new PanelEx { Dock = DockStyle.Top, Height = 24 };
            panelInfo.Controls.AddRange(new System.Windows.Forms.Control[] { labelGroupDecision, labelGoal, labelGoalCaption });
            itemPanelExperts = new ItemPanel { Name = "nrjuPXHy7q", Dock = DockStyle.Left, Width = 170 };

            graphWeights = new GraphControl { Name = "swGuo2V5OK", Dock = DockStyle.Top, Height = 300, AllowMoveShape = false };
            graphWeights.Click += m_TreeView_AfterSelect;
            labelLoading = new LabelX { Dock = DockStyle.Fill, Text = zh ? "正在加载……" : "Loading...", TextAlignment = StringAlignment.Center };
            graphWeights.Controls.Add(labelLoading);
            listViewResults = new ListView { Name = "EKYa4kfvx3", Dock = DockStyle.Fill };
            TabControlPanel panelResult = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "结果" : "Results" } };
            panelResult.Controls.Add(listViewResults);
            panelResult.Controls.Add(graphWeights);
            itemPanelMatrices = new ItemPanel { Name = "Le1uyZ9JGl", Dock = DockStyle.Left, Width = 170 };
            labelMatrixTitle = new LabelX { Name = "KHG3k5E4Yl", Dock = DockStyle.Top, Height = 24 };
            listViewMatrix = new ListView { Name = "MKZ3bMKLXs", Dock = DockStyle.Top, Height = 200 };
            zedGraphMatrix = new ZedGraphControl { Name = "yd8u6AjDDW", Dock = DockStyle.Fill };
            TabControlPanel panelMatrix = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "判断矩阵" : "Judgement matrices" } };
            panelMatrix.Controls.AddRange(new System.Windows.Forms.Control[] { zedGraphMatrix, listViewMatrix, labelMatrixTitle, itemPanelMatrices });
            foreach (ListView list in new[] { listViewResults, listViewMatrix })
            {
                list.View = View.Details;
                list.FullRowSelect = true;
                list.GridLines = true;
                list.HeaderStyle = ColumnHeaderStyle.None;
                list.MultiSelect = false;
                for (int i = 0; i < 16; i++)
                    list.Columns.Add("", i == 0 ? 160 : 80);
            }
            tabControlDetail = new DevComponents.DotNetBar.TabControl { Name = "OOl3f7X1qW", Size = new Size(830, 626), Dock = DockStyle.Fill };
            tabControlDetail.Controls.Add(panelResult);
            tabControlDetail.Controls.Add(panelMatrix);
            tabControlDetail.Tabs.Add(panelResult.TabItem);
            tabControlDetail.Tabs.Add(panelMatrix.TabItem);
            tabControlDetail.SelectedTabIndex = 0;
            saveFileDialog = new SaveFileDialog();
            comboBoxExportFormat.SelectedIndex = 0;

            Text = zh ? "结果详细" : "Result details";
            ClientSize = new Size(1000, 680);
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new System.Windows.Forms.Control[] { tabControlDetail, itemPanelExperts, panelInfo, panelTools });
            Load += FormResultDetail_Load;
        }

        // What the window shows when it opens (as ResultDetailCtrl.RefreshView): the model with its
        // weights, the ranking and each layer's weights, the matrices (in group mode each expert's and
        // the merged ones), the expert and matrix buttons and the first matrix.
        private void FormResultDetail_Load(object sender, EventArgs e)
        {
            goalText = mainDoc.GetTextByShapeID(calculatedMatrixs.TopShapeID);
            labelGoal.Text = goalText;
            labelGroupDecision.Visible = showGroupDecision;
            itemPanelExperts.Visible = showGroupDecision;
            LoadDetail();
            ShowOverviewValues();
            ArrayList cells = new ArrayList(16);
            ListViewGroup total = AddListGroup("total", ResultDetail.TotalGroupHeader, ListRowDataType.BottomItem);
            if (showGroupDecision)
                InsertSortedResultRows(cells, total);
            else
                InsertSortedNonEmptyResultRows(cells, total);
            for (int layer = 0; layer < mainDoc.MiddleLay.Count; layer++)
                GetJudgeMatrixsColNumber(layer, cells, AddListGroup("layer" + layer, ResultDetail.MiddleGroupHeaderPre + (layer + 1) + ResultDetail.MiddleGroupHeaderPost, ListRowDataType.MiddleItem));
            if (showGroupDecision)
            {
                if (aggregateType == AggregateType.MatrixAggregateAri || aggregateType == AggregateType.MatrixAggregateGeo)
                    MergeMatrixRowAdd();
                int count = 0;
                for (int i = 0; i < mainDoc.ExpertNumber; i++)
                {
                    if (ContainsName(((Expert)mainDoc.Experts[i]).ID))
                        ResultControl_Load(i, ++count);
                }
                LoadExpertButtons();
                if (itemPanelExperts.Items.Count > 0)
                    ((ButtonItem)itemPanelExperts.Items[0]).Checked = true;
            }
            else
            {
                for (int i = 0; i < calculatedMatrixs.Count; i++)
                    ShowJudgeMatrixDetail(i);
            }
            CreateMatrixButtons();
            if (itemPanelMatrices.Items.Count > 0)
            {
                ((ButtonItem)itemPanelMatrices.Items[0]).Checked = true;
                NodeButton_Click(itemPanelMatrices.Items[0], EventArgs.Empty);
            }
        }

        // The tooltip of a bar: its element.
        private string ZedGraph_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            return curve.Tag.ToString();
        }

        // Where the exports put their passing files.
        private string FileTemp
        {
            get { return Path.GetTempPath(); }
        }

        private string attachDir()
        {
            return FileTemp;
        }

        // The side file of the document exports (as ResultDetailCtrl.SaveGraphImage): the picture of
        // the model, with the weights or the main canvas as the boxes say; false when no picture is
        // asked for.
        private bool CsvsTextExport(string path)
        {
            if (!checkBoxModelPicture.Checked)
                return false;
            GraphControl graph = checkBoxWithWeights.Checked ? graphWeights : mainGraph;
            DeselectGraph(graph);
            SaveGraphImage(graph, path, true);
            return true;
        }

        // The document of the PDF, Office and Word exports (as ResultDetailCtrl.ExportPdf): the title,
        // the picture (layout 2 at its own size, else fitted to the page), the goal line, and a table
        // per list group that the boxes let through (layouts 0 and 2 with a line before it).
        private void ImportCSVDatatoPDF(iTextSharp.text.Document document, string imagePath, int layoutMode)
        {
            BaseFont font = PdfFont();
            iTextSharp.text.Font normal = new iTextSharp.text.Font(font, 10f), bold = new iTextSharp.text.Font(font, 12f, iTextSharp.text.Font.BOLD);
            document.AddTitle(exportTitle ?? "");
            document.AddSubject(exportSubTitle ?? "");
            document.Open();
            Paragraph title = new Paragraph(exportFileName, new iTextSharp.text.Font(font, 24f));
            title.Alignment = Element.ALIGN_CENTER;
            document.Add(title);
            if (imagePath != null)
            {
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(imagePath));
                if (layoutMode != 2)
                    image.ScaleToFit(document.Right - document.Left, document.Top - document.Bottom - ExportDocType.SpaceOverImage);
                document.Add(image);
            }
            document.Add(new Paragraph(labelGoalCaption.Text + labelGoal.Text + (labelGroupDecision.Visible ? labelGroupDecision.Text : ""), bold));
            foreach (ListViewGroup group in listViewResults.Groups)
            {
                ListRowDataType type = (ListRowDataType)group.Tag;
                if (type == ListRowDataType.BottomItem && !checkBoxRanking.Checked || type == ListRowDataType.MiddleItem && !checkBoxLayerWeights.Checked
                    || type == ListRowDataType.Value && !checkBoxValues.Checked)
                    continue;
                int columns = 1;
                foreach (ListViewItem item in group.Items)
                    columns = Math.Max(columns, item.SubItems.Count);
                Table table = new Table(columns);
                table.Width = 100f;
                table.Padding = 2f;
                SetTableDefaultCellBorderWidth(table, 1f);
                SetTableDefaultHorizontalAlignment(table, Element.ALIGN_CENTER);
                Cell cell = new Cell(new Phrase(group.Header, bold));
                SetCellColspan(cell, columns);
                cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                AddTableCell(table, cell);
                for (int i = 0; i < group.Items.Count; i++)
                {
                    for (int k = 0; k < columns; k++)
                    {
                        cell = new Cell(new Phrase(k < group.Items[i].SubItems.Count ? group.Items[i].SubItems[k].Text : "", normal));
                        // The first row and the first column name the values.
                        if (i == 0 || k == 0)
                            SetRectangleBackgroundColor(cell, new BaseColor(236, 236, 255));
                        AddTableCell(table, cell);
                    }
                }
                if (layoutMode != 1)
                    document.Add(new Paragraph(" "));
                document.Add(table);
            }
            CloseDocument(document);
        }

        // A font with Chinese when the system has one (SimSun, or WenQuanYi Micro Hei, which .ci/run
        // installs), else Helvetica.
        private static BaseFont PdfFont()
        {
            foreach (string file in new[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simsun.ttc"), "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc" })
            {
                if (File.Exists(file))
                    return BaseFont.CreateFont(file + ",0", BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            }
            return BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false);
        }
    }
}
