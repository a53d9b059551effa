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

        private IContainer vlua5AMoll;
        private ComboBoxEx KLEuusRIpd;
        private DevComponents.DotNetBar.Bar barTools;
        private CheckBoxItem kKOuTdHkbD;
        private CheckBoxItem BXjui0LoKw;
        private CheckBoxItem Ie8k4BaJNQ;
        private CheckBoxItem PqLk5jubEM;
        private CheckBoxItem emykL0QDC8;
        private ButtonItem NDJuggXgcG;
        private LabelX LXm3HbruBt;
        private LabelX a2X32qNOKB;
        private LabelX AjNu35ylDm;
        private ItemPanel nrjuPXHy7q;
        private DevComponents.DotNetBar.TabControl OOl3f7X1qW;
        private GraphControl swGuo2V5OK;
        private LabelX W2TuNY2Sxl;
        private ListView EKYa4kfvx3;
        private ItemPanel Le1uyZ9JGl;
        private LabelX KHG3k5E4Yl;
        private ListView MKZ3bMKLXs;
        private ZedGraphControl yd8u6AjDDW;
        private SaveFileDialog F7J3xmFnIh;

        // The tools (export format, export, what to export, zoom, grid) over the goal line; the experts
        // on the left; the tabs: the model with its weights over the results, and the matrices.
        private void InitializeComponent()
        {
            bool zh = Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn";
            vlua5AMoll = new Container();
            KLEuusRIpd = new ComboBoxEx { Name = "KLEuusRIpd", Dock = DockStyle.Left, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            KLEuusRIpd.Items.AddRange(zh ? new object[] { "Excel文件", "Office文档", "Word文档", "PDF文件", "文本文件" }
                : new object[] { "Excel file", "Office document", "Word document", "PDF file", "Text file" });
            KLEuusRIpd.SelectedIndexChanged += comboBoxScale_SelectedIndexChanged;
            ButtonItem buttonExport = new ButtonItem { Text = zh ? "导出" : "Export" };
            buttonExport.Click += buttonExportMatrix_Click;
            kKOuTdHkbD = new CheckBoxItem { Text = zh ? "模型图" : "Model picture", Checked = true };
            kKOuTdHkbD.CheckedChanged += checkBoxOption_CheckedChanged;
            BXjui0LoKw = new CheckBoxItem { Text = zh ? "含权重" : "with weights", Checked = true };
            Ie8k4BaJNQ = new CheckBoxItem { Text = zh ? "总排序" : "Ranking", Checked = true };
            PqLk5jubEM = new CheckBoxItem { Text = zh ? "层次权重" : "Layer weights", Checked = true };
            emykL0QDC8 = new CheckBoxItem { Text = zh ? "数值" : "Values", Checked = true };
            ButtonItem buttonZoomIn = new ButtonItem { Text = zh ? "放大" : "Zoom in" };
            buttonZoomIn.Click += buttonZoomIn_Click;
            ButtonItem buttonZoomOut = new ButtonItem { Text = zh ? "缩小" : "Zoom out" };
            buttonZoomOut.Click += buttonZoomOut_Click;
            ButtonItem buttonZoomReset = new ButtonItem { Text = "100%" };
            buttonZoomReset.Click += buttonZoomReset_Click;
            NDJuggXgcG = new ButtonItem { Text = zh ? "网格" : "Grid", AutoCheckOnClick = true };
            NDJuggXgcG.Click += buttonShowGrid_Click;
            barTools = new DevComponents.DotNetBar.Bar { Name = "barTools", Dock = DockStyle.Fill };
            barTools.Items.AddRange(new BaseItem[] { buttonExport, kKOuTdHkbD, BXjui0LoKw, Ie8k4BaJNQ, PqLk5jubEM, emykL0QDC8, buttonZoomIn, buttonZoomOut, buttonZoomReset, NDJuggXgcG });
            PanelEx panelTools = new PanelEx { Dock = DockStyle.Top, Height = 30 };
            panelTools.Controls.Add(barTools);
            panelTools.Controls.Add(KLEuusRIpd);
            LXm3HbruBt = new LabelX { Name = "LXm3HbruBt", Dock = DockStyle.Left, AutoSize = true, Text = zh ? "目标：" : "Goal: " };
            a2X32qNOKB = new LabelX { Name = "a2X32qNOKB", Dock = DockStyle.Left, AutoSize = true };
            AjNu35ylDm = new LabelX { Name = "AjNu35ylDm", Dock = DockStyle.Left, AutoSize = true, Text = zh ? "　群组决策" : "  Group decision" };
            PanelEx panelInfo = new PanelEx { Dock = DockStyle.Top, Height = 24 };
            panelInfo.Controls.AddRange(new System.Windows.Forms.Control[] { AjNu35ylDm, a2X32qNOKB, LXm3HbruBt });
            nrjuPXHy7q = new ItemPanel { Name = "nrjuPXHy7q", Dock = DockStyle.Left, Width = 170 };

            swGuo2V5OK = new GraphControl { Name = "swGuo2V5OK", Dock = DockStyle.Top, Height = 300, AllowMoveShape = false };
            swGuo2V5OK.Click += m_TreeView_AfterSelect;
            W2TuNY2Sxl = new LabelX { Dock = DockStyle.Fill, Text = zh ? "正在加载……" : "Loading...", TextAlignment = StringAlignment.Center };
            swGuo2V5OK.Controls.Add(W2TuNY2Sxl);
            EKYa4kfvx3 = new ListView { Name = "EKYa4kfvx3", Dock = DockStyle.Fill };
            TabControlPanel panelResult = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "结果" : "Results" } };
            panelResult.Controls.Add(EKYa4kfvx3);
            panelResult.Controls.Add(swGuo2V5OK);
            Le1uyZ9JGl = new ItemPanel { Name = "Le1uyZ9JGl", Dock = DockStyle.Left, Width = 170 };
            KHG3k5E4Yl = new LabelX { Name = "KHG3k5E4Yl", Dock = DockStyle.Top, Height = 24 };
            MKZ3bMKLXs = new ListView { Name = "MKZ3bMKLXs", Dock = DockStyle.Top, Height = 200 };
            yd8u6AjDDW = new ZedGraphControl { Name = "yd8u6AjDDW", Dock = DockStyle.Fill };
            TabControlPanel panelMatrix = new TabControlPanel { Dock = DockStyle.Fill, TabItem = new TabItem { Text = zh ? "判断矩阵" : "Judgement matrices" } };
            panelMatrix.Controls.AddRange(new System.Windows.Forms.Control[] { yd8u6AjDDW, MKZ3bMKLXs, KHG3k5E4Yl, Le1uyZ9JGl });
            foreach (ListView list in new[] { EKYa4kfvx3, MKZ3bMKLXs })
            {
                list.View = View.Details;
                list.FullRowSelect = true;
                list.GridLines = true;
                list.HeaderStyle = ColumnHeaderStyle.None;
                list.MultiSelect = false;
                for (int i = 0; i < 16; i++)
                    list.Columns.Add("", i == 0 ? 160 : 80);
            }
            OOl3f7X1qW = new DevComponents.DotNetBar.TabControl { Name = "OOl3f7X1qW", Size = new Size(830, 626), Dock = DockStyle.Fill };
            OOl3f7X1qW.Controls.Add(panelResult);
            OOl3f7X1qW.Controls.Add(panelMatrix);
            OOl3f7X1qW.Tabs.Add(panelResult.TabItem);
            OOl3f7X1qW.Tabs.Add(panelMatrix.TabItem);
            OOl3f7X1qW.SelectedTabIndex = 0;
            F7J3xmFnIh = new SaveFileDialog();
            KLEuusRIpd.SelectedIndex = 0;

            Text = zh ? "结果详细" : "Result details";
            ClientSize = new Size(1000, 680);
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new System.Windows.Forms.Control[] { OOl3f7X1qW, nrjuPXHy7q, panelInfo, panelTools });
            Load += FormResultDetail_Load;
        }

        // What the window shows when it opens (as ResultDetailCtrl.RefreshView): the model with its
        // weights, the ranking and each layer's weights, the matrices (in group mode each expert's and
        // the merged ones), the expert and matrix buttons and the first matrix.
        private void FormResultDetail_Load(object sender, EventArgs e)
        {
            goalText = mainDoc.GetTextByShapeID(calculatedMatrixs.TopShapeID);
            a2X32qNOKB.Text = goalText;
            AjNu35ylDm.Visible = showGroupDecision;
            nrjuPXHy7q.Visible = showGroupDecision;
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
                if (nrjuPXHy7q.Items.Count > 0)
                    ((ButtonItem)nrjuPXHy7q.Items[0]).Checked = true;
            }
            else
            {
                for (int i = 0; i < calculatedMatrixs.Count; i++)
                    ShowJudgeMatrixDetail(i);
            }
            CreateMatrixButtons();
            if (Le1uyZ9JGl.Items.Count > 0)
            {
                ((ButtonItem)Le1uyZ9JGl.Items[0]).Checked = true;
                NodeButton_Click(Le1uyZ9JGl.Items[0], EventArgs.Empty);
            }
        }

        // The tooltip of a bar: its element.
        private string QDVgjadMfA(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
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
            if (!kKOuTdHkbD.Checked)
                return false;
            GraphControl graph = BXjui0LoKw.Checked ? swGuo2V5OK : mainGraph;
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
            document.Add(new Paragraph(LXm3HbruBt.Text + a2X32qNOKB.Text + (AjNu35ylDm.Visible ? AjNu35ylDm.Text : ""), bold));
            foreach (ListViewGroup group in EKYa4kfvx3.Groups)
            {
                ListRowDataType type = (ListRowDataType)group.Tag;
                if (type == ListRowDataType.BottomItem && !Ie8k4BaJNQ.Checked || type == ListRowDataType.MiddleItem && !PqLk5jubEM.Checked
                    || type == ListRowDataType.Value && !emykL0QDC8.Checked)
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
