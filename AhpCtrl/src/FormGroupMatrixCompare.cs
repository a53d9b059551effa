/*
 * Builds the window for combining weights: the constructor keeps the document and its expert list,
 * and Load sets up the grid and panels, checks the first item in expertDefine and passes it to
 * RefreshData. RefreshData uses the clicked button's Tag as an id, asks the first expert for the
 * matrix under that upper shape, and rebuilds one tab per compared pair before drawing the chart
 * for the same id. The scale labels are reset or changed on click and then DrawGraph redraws the
 * chart. The two public events let a host react to the magnetic switch and to expert grid row
 * selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using AhpCtrl.Document;

namespace AhpCtrl
{
    /// <summary>
    /// 组合权重计算窗口
    /// </summary>
    public partial class FormGroupMatrixCompare : MetroForm
    {
        /// <summary>
        /// 磁场状态发生改变
        /// </summary>
        [Browsable(true)]
        [Category("Document")]
        [Description("Occurs when the magnetic state is changed.")]
        public event MagneticStateChanged OnMagneticStateChanged;

        /// <summary>
        /// 同步假想专家数据表格的行选择发生改变
        /// </summary>
        [Browsable(true)]
        [Category("Document")]
        [Description("Occurs when the expert grid selected row is changed.")]
        public event ExpertGridRowSelectChanged OnExpertGridRowSelectChanged;

        //文件
        private Doc doc;
        //假想专家
        private ArrayList experts;
        //记录被手动修改的ui
        private List<ExceptDataOfMatrixItem> exceptData;

        //假想专家ui行数
        private int rows;
        //表格UI列数
        private int cols;
        //备选方案层单表格UI最大列数
        private int colsOfPlan;
        //折叠的表格UI最大列数
        private int foldCells;
        //最下层方案层矩阵个数
        private int numOfPlanMatrix;
        //自动刷新
        private bool autoRefresh = true;
        //默认值颜色
        private Color DefaultColor;
        //标识全局组合
        private bool isGlobal;
        //刷新矩阵
        private bool refreshMatrix;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.SwitchButtonItem switchButtonItemML2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ItemPanel expertDefine;
        private DevComponents.DotNetBar.ItemPanel MatrixScale;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter2;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter3;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel5;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private DevComponents.DotNetBar.SwitchButtonItem switchButtonItem1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn5;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn6;

        //触发磁场状态改变事件
        internal void RaiseMagneticStateChanged(bool linked)
        {
            // Raises the event only when a handler is attached, so with no subscribers the call
            // does nothing.
            if (OnMagneticStateChanged != null)
            {
                // The linked flag is passed through unchanged inside the event arguments.
                OnMagneticStateChanged(this, new MagneticStateChangedEventArgs(linked));
            }
        }

        //触发假想专家数据表格行选择改变事件
        internal void RaiseExpertGridRowSelectChanged(long expertId, string name)
        {
            if (OnExpertGridRowSelectChanged != null)
            {
                // Passes the selected expert's id and name so handlers need not look them up in
                // the grid.
                OnExpertGridRowSelectChanged(this, new ExpertGridRowSelectChangedEventArgs(expertId, name));
            }
        }

        /// <summary>
        /// 获取是否自动刷新
        /// </summary>
        public bool AutoRefresh
        {
            get
            {
                // Returns the field, which starts as true; this property has no setter.
                return autoRefresh;
            }
        }
        /// <summary>
        /// A null doc is accepted and leaves experts null, but RefreshData then cannot run, because
        /// it indexes experts[0] and calls methods on doc.
        /// </summary>
        public FormGroupMatrixCompare(Doc doc)
        {
            InitializeComponent();
            this.doc = doc;
            if (doc == null)
            {
                this.experts = null;
                return;
            }
            this.experts = doc.Experts;
        }

        private void FormGroupMatrixCompare_Load(object sender, EventArgs e)
        {
            // The primary grid shows a row index column and shades alternate rows.
            DevComponents.DotNetBar.SuperGrid.GridPanel gridPanel = superGridControl1.PrimaryGrid;
            gridPanel.ShowRowGridIndex = true;
            gridPanel.UseAlternateRowStyle = true;
            InitExpertLabels();
            InitMatrixMenu();
            InitGlobalGrid();
            ((DevComponents.DotNetBar.ButtonItem)expertDefine.Items[0]).Checked = true;
            RefreshData(expertDefine.Items[0], new EventArgs());
        }

        //点击标度项时切换其显示状态并重绘图形
        private void MatrixScaleItemClick(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.LabelItem item = (DevComponents.DotNetBar.LabelItem)sender;
            if (item.Text != "")
            {
                item.Tooltip = "";
                item.Text = "";
            }
            else
            {
                item.Tooltip = "";
                item.Text = "";
            }
            // The chart is redrawn after each click so it follows the current label state.
            DrawGraph();
        }

        //鼠标离开时恢复背景色
        private void UpdateMatrix(object sender, EventArgs e)
        {
            ((DevComponents.DotNetBar.LabelItem)sender).BackColor = this.DefaultColor;
        }

        //鼠标进入时记录并高亮背景色
        private void MatrixValueDefine(object sender, EventArgs e)
        {
            // DefaultColor keeps the color of the label the mouse last entered, and UpdateMatrix
            // restores it on leave, so the pair expects enter and leave to alternate. FromArgb(36,
            // c) keeps c's RGB with alpha 36 of 255; white becomes a faint, mostly transparent
            // white.
            DefaultColor = ((DevComponents.DotNetBar.LabelItem)sender).BackColor;
            ((DevComponents.DotNetBar.LabelItem)sender).BackColor = Color.FromArgb(36, DefaultColor);
        }
        //切换假想专家时刷新相对重要度矩阵选项卡
        private void RefreshData(object sender, EventArgs e)
        {
            long expertId;
            SuperTabItem tabItem = null;
            SuperTabControlPanel tabControlPanel = null;
            System.Collections.ArrayList compare;
            string str;

            // Tag must hold a boxed long; any other boxed type throws InvalidCastException when
            // unboxed. The value is used as an upper shape id to find the matrix.
            expertId = (long)((DevComponents.DotNetBar.ButtonItem)sender).Tag;
            // Only the first expert's matrix set is read, so experts must hold at least one
            // Expert. Its RelativeMatrix lists the pairs that become tabs.
            compare = ((Expert)experts[0]).Matrixs.GetMatrixByUpperShapeID(expertId).RelativeMatrix;
            // Layout of the form is held back while the tabs are rebuilt, and ResumeLayout below
            // applies it once.
            this.SuspendLayout();
            // refreshMatrix is true only while Tabs.Clear runs, so code that checks it can tell
            // this removal from a user action.
            this.refreshMatrix = true;
            superTabControl1.Tabs.Clear();
            this.refreshMatrix = false;
            foreach (RelativeImportance relative in compare)
            {
                // The tab caption joins the two shapes' texts with a dash; texts "Cost" and "Risk"
                // give "Cost-Risk".
                str = doc.GetTextByShapeID(relative.ShapeID1) + "-" + doc.GetTextByShapeID(relative.ShapeID2);
                tabControlPanel = new SuperTabControlPanel();
                tabItem = new SuperTabItem();
                // Each tab keeps its RelativeImportance in Tag, so the pair can be read back from
                // a selected tab.
                tabItem.Tag = relative;
                tabControlPanel.Dock = DockStyle.Fill;
                tabControlPanel.Location = new System.Drawing.Point(0, 26);
                tabControlPanel.Name = "" + str;
                tabControlPanel.Size = new System.Drawing.Size(336, 0);
                tabControlPanel.TabIndex = 1;
                // The panel and the tab are linked both ways, through TabItem here and
                // AttachedControl below, and the panel is added to the control before the tab is
                // added to Tabs.
                tabControlPanel.TabItem = tabItem;
                superTabControl1.Controls.Add(tabControlPanel);
                tabItem.AttachedControl = tabControlPanel;
                tabItem.Checked = false;
                tabItem.Name = "" + str;
                tabItem.Text = str;
                superTabControl1.Tabs.Add(tabItem);
                tabItem.Refresh();
            }
            this.ResumeLayout();

            // Tabs[0] exists only if the matrix has at least one pair, so an empty RelativeMatrix
            // leaves nothing to select.
            superTabControl1.SelectedTab = superTabControl1.Tabs[0] as SuperTabItem;
            superTabControl1.Refresh();
            // The experts' chart of the matrix is drawn after the tabs, with the same id.
            CacluateRelativeImportanceOfAp(expertId);
        }
        //重置所有标度项并重绘图形
        private void MatrixScaleChange(object sender, EventArgs e)
        {
            // The foreach casts every MatrixScale item to LabelItem, so an item of another type
            // throws InvalidCastException.
            foreach (DevComponents.DotNetBar.LabelItem item in MatrixScale.Items)
            {
                item.Tooltip = "";
                item.Text = "";
            }
            // The chart is drawn once, after all labels are reset.
            DrawGraph();
        }

        private void OnMagneticSwitch(object sender, EventArgs e)
        {
            // The switch's current boolean Value is sent as the linked state.
            RaiseMagneticStateChanged(this.switchButtonItemML2.Value);
        }
    }
}
