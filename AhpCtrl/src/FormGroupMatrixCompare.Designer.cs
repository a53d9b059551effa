using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace AhpCtrl
{
    partial class FormGroupMatrixCompare
    {
        // The tool bar (refresh, auto refresh, link, help); the matrices on the left; the filters over
        // the grid of flagged pairs; the pair tabs, the expert colours and the bar chart on the right.
        private void InitializeComponent()
        {
            bool zh = Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn";
            buttonItem1 = new ButtonItem { Text = zh ? "刷新" : "Refresh" };
            switchButtonItem1 = new SwitchButtonItem { Text = zh ? "自动刷新" : "Auto refresh" };
            switchButtonItemML2 = new SwitchButtonItem { Text = zh ? "联动" : "Link" };
            buttonItem3 = new ButtonItem { Text = zh ? "帮助" : "Help" };
            bar1 = new Bar { Dock = DockStyle.Top, Height = 32 };
            bar1.Items.AddRange(new BaseItem[] { buttonItem1, switchButtonItem1, switchButtonItemML2, buttonItem3 });
            expertDefine = new ItemPanel { Dock = DockStyle.Fill };
            panelEx1 = new PanelEx { Dock = DockStyle.Left, Width = 180 };
            panelEx1.Controls.Add(expertDefine);
            checkBoxX1 = new CheckBoxX { Name = "checkBoxX1", Text = zh ? "最大级差 ≥" : "Largest difference ≥", Checked = true, AutoSize = true };
            doubleInput1 = new DoubleInput { Name = "doubleInput1", MinValue = 0, MaxValue = 16, Value = 8, Size = new Size(60, 22) };
            labelX1 = new LabelX { AutoSize = true, Anchor = AnchorStyles.Left };
            checkBoxX2 = new CheckBoxX { Name = "checkBoxX2", Text = zh ? "方向不一致" : "Direction differs", Checked = true, AutoSize = true };
            checkBoxX3 = new CheckBoxX { Name = "checkBoxX3", Text = zh ? "缺失" : "Missing (N/A)", Checked = true, AutoSize = true };
            tableLayoutPanel1 = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 5 };
            tableLayoutPanel1.Controls.AddRange(new Control[] { checkBoxX1, doubleInput1, labelX1, checkBoxX2, checkBoxX3 });
            superGridControl1 = new SuperGridControl { Name = "superGridControl1", Dock = DockStyle.Fill };
            gridColumn1 = new GridColumn { HeaderText = zh ? "原因" : "Reason", Width = 80 };
            gridColumn2 = new GridColumn { HeaderText = zh ? "比较对" : "Pair", Width = 130 };
            gridColumn3 = new GridColumn { HeaderText = zh ? "判断矩阵" : "Matrix", Width = 80 };
            gridColumn4 = new GridColumn { HeaderText = zh ? "最大差" : "Largest difference", Width = 70 };
            gridColumn5 = new GridColumn { HeaderText = zh ? "均值" : "Mean", Width = 70 };
            gridColumn6 = new GridColumn { HeaderText = zh ? "标准差" : "Deviation", Width = 70 };
            foreach (GridColumn column in new[] { gridColumn1, gridColumn2, gridColumn3, gridColumn4, gridColumn5, gridColumn6 })
                superGridControl1.PrimaryGrid.Columns.Add(column);
            panelEx2 = new PanelEx { Dock = DockStyle.Fill };
            panelEx2.Controls.AddRange(new Control[] { superGridControl1, tableLayoutPanel1 });
            superTabControl1 = new SuperTabControl { Dock = DockStyle.Top, Height = 30 };
            MatrixScale = new ItemPanel { Dock = DockStyle.Top, Height = 56, LayoutOrientation = eOrientation.Horizontal };
            zedGraphControl1 = new ZedGraph.ZedGraphControl { Name = "zedGraphControl1", Dock = DockStyle.Fill };
            panelEx4 = new PanelEx { Dock = DockStyle.Right, Width = 380 };
            panelEx4.Controls.AddRange(new Control[] { zedGraphControl1, MatrixScale, superTabControl1 });
            expandableSplitter1 = new ExpandableSplitter { Dock = DockStyle.Left };
            expandableSplitter2 = new ExpandableSplitter { Dock = DockStyle.Right };
            Controls.AddRange(new Control[] { panelEx2, expandableSplitter2, panelEx4, expandableSplitter1, panelEx1, bar1 });
            ClientSize = new Size(1180, 640);
            StartPosition = FormStartPosition.CenterScreen;
            Text = zh ? "比较专家的判断" : "Compare experts' judgements";

            switchButtonItem1.ValueChanged += SwitchButton_ValueChanged;
            switchButtonItem1.Value = true;
            buttonItem1.Click += ButtonRefresh_Click;
            switchButtonItemML2.ValueChanged += OnMagneticSwitch;
            buttonItem3.Click += ButtonHelp_Click;
            checkBoxX1.CheckedChanged += ButtonRefresh_Click;
            checkBoxX2.CheckedChanged += ButtonRefresh_Click;
            checkBoxX3.CheckedChanged += ButtonRefresh_Click;
            doubleInput1.ValueChanged += ButtonRefresh_Click;
            superGridControl1.AfterExpand += GridPanelBlankGrid_AfterExpand;
            superTabControl1.SelectedTabChanged += SuperTabControl_SelectedTabChanged;
            Load += FormGroupMatrixCompare_Load;
        }
    }
}
