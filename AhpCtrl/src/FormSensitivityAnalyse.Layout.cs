/*
 * Builds the sensitivity-analysis window's control tree. The top strip holds an item list, a
 * centre multi-slider and a right multi-slider, separated by expandable splitters. Below a
 * horizontal splitter sit a left area, with factor and step selectors over a change chart and a
 * progress panel, and a right performance chart. Layout is suspended on each container while it is
 * filled and resumed at the end.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using ZedGraph;
using DevComponents.DotNetBar.Controls;
using AssistantCtrl;
using DevComponents.Editors;
using Common;
namespace AhpCtrl
{
    public partial class FormSensitivityAnalyse : MetroForm
    {
        #region 初始化   
        public FormSensitivityAnalyse()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, but the base class is
            // disposed on every call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
        #endregion

        /// <summary>
        /// Docked siblings are added with the Fill panel first; WinForms docks from the last-added
        /// control, so the Fill panel gets whatever space the edge-docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSensitivityAnalyse));
            this.panelTop = new PanelEx();
            this.panelCenter = new PanelEx();
            this.labelCenterTitle = new LabelX();
            this.multiSliderCenter = new AssistantCtrl.MultiSlider2();
            this.splitterRight = new ExpandableSplitter();
            this.splitterList = new ExpandableSplitter();
            this.panelList = new PanelEx();
            this.listViewItems = new ListViewEx();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.panelRight = new PanelEx();
            this.labelRightValue = new LabelX();
            this.labelRightTitle = new LabelX();
            this.multiSliderRight = new AssistantCtrl.MultiSlider2();
            this.splitterTop = new ExpandableSplitter();
            this.panelBottomLeft = new PanelEx();
            this.panelProgress = new PanelEx();
            this.labelCaption2 = new LabelX();
            this.progressBar2 = new ProgressBarX();
            this.labelCaption1 = new LabelX();
            this.progressBar1 = new ProgressBarX();
            this.labelStep = new LabelX();
            this.labelFactor = new LabelX();
            this.comboBoxStep = new ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.changeGraphic = new AssistantCtrl.ChangeGraphic();
            this.comboBoxFactor = new ComboBoxEx();
            this.splitterBottom = new ExpandableSplitter();
            this.panelBottomRight = new PanelEx();
            this.performanceGraphic = new AssistantCtrl.PerformanceGraphic();
            this.panelTop.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelList.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelBottomLeft.SuspendLayout();
            this.panelProgress.SuspendLayout();
            this.panelBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.CanvasColor = SystemColors.Control;
            this.panelTop.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelTop.Controls.Add(this.panelCenter);
            this.panelTop.Controls.Add(this.splitterRight);
            this.panelTop.Controls.Add(this.splitterList);
            this.panelTop.Controls.Add(this.panelList);
            this.panelTop.Controls.Add(this.panelRight);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "";
            this.panelTop.Size = new Size(1008, 307);
            this.panelTop.Style.Alignment = StringAlignment.Center;
            this.panelTop.Style.BackColor1.Color = Color.White;
            this.panelTop.Style.Border = eBorderType.SingleLine;
            this.panelTop.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelTop.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelTop.Style.GradientAngle = 90;
            this.panelTop.TabIndex = 0;
            // 
            // panelCenter
            // 
            this.panelCenter.CanvasColor = SystemColors.Control;
            this.panelCenter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelCenter.Controls.Add(this.labelCenterTitle);
            this.panelCenter.Controls.Add(this.multiSliderCenter);
            this.panelCenter.Dock = DockStyle.Fill;
            this.panelCenter.Location = new Point(230, 0);
            this.panelCenter.Name = "";
            this.panelCenter.Size = new Size(388, 307);
            this.panelCenter.Style.Alignment = StringAlignment.Center;
            this.panelCenter.Style.BackColor1.Color = Color.White;
            this.panelCenter.Style.Border = eBorderType.SingleLine;
            this.panelCenter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelCenter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelCenter.Style.GradientAngle = 90;
            this.panelCenter.TabIndex = 9;
            // 
            // labelCenterTitle
            // 
            this.labelCenterTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelCenterTitle.ForeColor = Color.Black;
            this.labelCenterTitle.Location = new Point(6, 8);
            this.labelCenterTitle.Name = "";
            this.labelCenterTitle.Size = new Size(57, 16);
            this.labelCenterTitle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelCenterTitle.TabIndex = 4;
            this.labelCenterTitle.Text = "";
            // 
            // multiSliderCenter
            // 
            this.multiSliderCenter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.multiSliderCenter.BackColor = Color.White;
            this.multiSliderCenter.ForeColor = Color.Black;
            this.multiSliderCenter.Location = new Point(3, 24);
            this.multiSliderCenter.Name = "";
            this.multiSliderCenter.Size = new Size(382, 280);
            this.multiSliderCenter.TabIndex = 2;
            this.multiSliderCenter.OnValueChanged += new AssistantCtrl.MultiSlider2.ValueChanged(this.OnWeightChanged);
            // 
            // splitterRight
            // 
            this.splitterRight.BackColor = SystemColors.Window;
            this.splitterRight.BackColor2 = Color.Empty;
            this.splitterRight.BackColor2SchemePart = eColorSchemePart.None;
            this.splitterRight.BackColorSchemePart = eColorSchemePart.None;
            this.splitterRight.Dock = DockStyle.Right;
            this.splitterRight.ExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterRight.ExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterRight.ExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterRight.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterRight.ForeColor = Color.Black;
            this.splitterRight.GripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterRight.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterRight.GripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterRight.GripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterRight.HotBackColor = Color.FromArgb(255, 213, 140);
            this.splitterRight.HotBackColor2 = Color.Empty;
            this.splitterRight.HotBackColor2SchemePart = eColorSchemePart.None;
            this.splitterRight.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
            this.splitterRight.HotExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterRight.HotExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterRight.HotExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterRight.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterRight.HotGripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterRight.HotGripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterRight.HotGripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterRight.HotGripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterRight.Location = new Point(618, 0);
            this.splitterRight.Name = "";
            this.splitterRight.Size = new Size(6, 307);
            this.splitterRight.Style = eSplitterStyle.Mozilla;
            this.splitterRight.TabIndex = 8;
            this.splitterRight.TabStop = false;
            // 
            // splitterList
            // 
            this.splitterList.BackColor = SystemColors.Window;
            this.splitterList.BackColor2 = Color.Empty;
            this.splitterList.BackColor2SchemePart = eColorSchemePart.None;
            this.splitterList.BackColorSchemePart = eColorSchemePart.None;
            this.splitterList.ExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterList.ExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterList.ExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterList.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterList.ForeColor = Color.Black;
            this.splitterList.GripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterList.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterList.GripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterList.GripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterList.HotBackColor = Color.FromArgb(255, 213, 140);
            this.splitterList.HotBackColor2 = Color.Empty;
            this.splitterList.HotBackColor2SchemePart = eColorSchemePart.None;
            this.splitterList.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
            this.splitterList.HotExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterList.HotExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterList.HotExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterList.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterList.HotGripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterList.HotGripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterList.HotGripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterList.HotGripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterList.Location = new Point(224, 0);
            this.splitterList.Name = "";
            this.splitterList.Size = new Size(6, 307);
            this.splitterList.Style = eSplitterStyle.Mozilla;
            this.splitterList.TabIndex = 6;
            this.splitterList.TabStop = false;
            // 
            // panelList
            // 
            this.panelList.CanvasColor = SystemColors.Control;
            this.panelList.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelList.Controls.Add(this.listViewItems);
            this.panelList.Dock = DockStyle.Left;
            this.panelList.Location = new Point(0, 0);
            this.panelList.Name = "";
            this.panelList.Size = new Size(224, 307);
            this.panelList.Style.Alignment = StringAlignment.Center;
            this.panelList.Style.BackColor1.Color = Color.White;
            this.panelList.Style.Border = eBorderType.SingleLine;
            this.panelList.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelList.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelList.Style.GradientAngle = 90;
            this.panelList.TabIndex = 5;
            // 
            // listViewItems
            // 
            this.listViewItems.BackColor = SystemColors.Window;
            this.listViewItems.Border.Class = "";
            this.listViewItems.Border.CornerType = eCornerType.Square;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listViewItems.Dock = DockStyle.Fill;
            this.listViewItems.ForeColor = Color.Black;
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewItems.Location = new Point(0, 0);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "";
            this.listViewItems.Size = new Size(224, 307);
            this.listViewItems.TabIndex = 5;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = View.Details;
            this.listViewItems.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.listViewEx1_ItemSelectionChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "";
            this.columnHeaderName.Width = 666;
            // 
            // panelRight
            // 
            this.panelRight.CanvasColor = SystemColors.Control;
            this.panelRight.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelRight.Controls.Add(this.labelRightValue);
            this.panelRight.Controls.Add(this.labelRightTitle);
            this.panelRight.Controls.Add(this.multiSliderRight);
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Location = new Point(624, 0);
            this.panelRight.Name = "";
            this.panelRight.Size = new Size(384, 307);
            this.panelRight.Style.Alignment = StringAlignment.Center;
            this.panelRight.Style.BackColor1.Color = Color.White;
            this.panelRight.Style.Border = eBorderType.SingleLine;
            this.panelRight.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelRight.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelRight.Style.GradientAngle = 90;
            this.panelRight.TabIndex = 7;
            this.panelRight.Text = "";
            // 
            // labelRightValue
            // 
            this.labelRightValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelRightValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelRightValue.ForeColor = Color.Black;
            this.labelRightValue.Location = new Point(84, 8);
            this.labelRightValue.Name = "";
            this.labelRightValue.Size = new Size(291, 16);
            this.labelRightValue.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelRightValue.TabIndex = 4;
            this.labelRightValue.Text = "";
            // 
            // labelRightTitle
            // 
            this.labelRightTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelRightTitle.ForeColor = Color.Black;
            this.labelRightTitle.Location = new Point(7, 8);
            this.labelRightTitle.Name = "";
            this.labelRightTitle.Size = new Size(79, 16);
            this.labelRightTitle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelRightTitle.TabIndex = 3;
            this.labelRightTitle.Text = "";
            // 
            // multiSliderRight
            // 
            this.multiSliderRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.multiSliderRight.BackColor = Color.White;
            this.multiSliderRight.ForeColor = Color.Black;
            this.multiSliderRight.Location = new Point(3, 24);
            this.multiSliderRight.Name = "";
            this.multiSliderRight.Size = new Size(378, 280);
            this.multiSliderRight.TabIndex = 2;
            // 
            // splitterTop
            // 
            this.splitterTop.BackColor = SystemColors.Window;
            this.splitterTop.BackColor2 = Color.Empty;
            this.splitterTop.BackColor2SchemePart = eColorSchemePart.None;
            this.splitterTop.BackColorSchemePart = eColorSchemePart.None;
            this.splitterTop.Cursor = Cursors.HSplit;
            this.splitterTop.Dock = DockStyle.Top;
            this.splitterTop.ExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterTop.ExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterTop.ExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterTop.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterTop.ForeColor = Color.Black;
            this.splitterTop.GripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterTop.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterTop.GripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterTop.GripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterTop.HotBackColor = Color.FromArgb(255, 213, 140);
            this.splitterTop.HotBackColor2 = Color.Empty;
            this.splitterTop.HotBackColor2SchemePart = eColorSchemePart.None;
            this.splitterTop.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
            this.splitterTop.HotExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterTop.HotExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterTop.HotExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterTop.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterTop.HotGripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterTop.HotGripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterTop.HotGripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterTop.HotGripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterTop.Location = new Point(0, 307);
            this.splitterTop.Name = "";
            this.splitterTop.Size = new Size(1008, 6);
            this.splitterTop.Style = eSplitterStyle.Mozilla;
            this.splitterTop.TabIndex = 1;
            this.splitterTop.TabStop = false;
            // 
            // panelBottomLeft
            // 
            this.panelBottomLeft.CanvasColor = SystemColors.Control;
            this.panelBottomLeft.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelBottomLeft.Controls.Add(this.panelProgress);
            this.panelBottomLeft.Controls.Add(this.labelStep);
            this.panelBottomLeft.Controls.Add(this.labelFactor);
            this.panelBottomLeft.Controls.Add(this.comboBoxStep);
            this.panelBottomLeft.Controls.Add(this.changeGraphic);
            this.panelBottomLeft.Controls.Add(this.comboBoxFactor);
            this.panelBottomLeft.Dock = DockStyle.Left;
            this.panelBottomLeft.Location = new Point(0, 313);
            this.panelBottomLeft.Name = "";
            this.panelBottomLeft.Size = new Size(499, 417);
            this.panelBottomLeft.Style.Alignment = StringAlignment.Center;
            this.panelBottomLeft.Style.BackColor1.Color = Color.White;
            this.panelBottomLeft.Style.Border = eBorderType.SingleLine;
            this.panelBottomLeft.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelBottomLeft.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelBottomLeft.Style.GradientAngle = 90;
            this.panelBottomLeft.TabIndex = 2;
            // 
            // panelProgress
            // 
            this.panelProgress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.panelProgress.CanvasColor = SystemColors.Control;
            this.panelProgress.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelProgress.Controls.Add(this.labelCaption2);
            this.panelProgress.Controls.Add(this.progressBar2);
            this.panelProgress.Controls.Add(this.labelCaption1);
            this.panelProgress.Controls.Add(this.progressBar1);
            this.panelProgress.Location = new Point(51, 150);
            this.panelProgress.Name = "";
            this.panelProgress.Size = new Size(394, 150);
            this.panelProgress.Style.Alignment = StringAlignment.Center;
            this.panelProgress.Style.BackColor1.Color = Color.White;
            this.panelProgress.Style.Border = eBorderType.SingleLine;
            this.panelProgress.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelProgress.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelProgress.Style.GradientAngle = 90;
            this.panelProgress.TabIndex = 5;
            // 
            // labelCaption2
            // 
            this.labelCaption2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCaption2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelCaption2.ForeColor = Color.Black;
            this.labelCaption2.Location = new Point(10, 83);
            this.labelCaption2.Name = "";
            this.labelCaption2.Size = new Size(373, 23);
            this.labelCaption2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelCaption2.TabIndex = 3;
            this.labelCaption2.Text = "";
            this.labelCaption2.TextAlignment = StringAlignment.Center;
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar2.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBar2.ForeColor = Color.Black;
            this.progressBar2.Location = new Point(10, 111);
            this.progressBar2.Name = "";
            this.progressBar2.Size = new Size(373, 23);
            this.progressBar2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.progressBar2.TabIndex = 2;
            this.progressBar2.Text = "";
            // 
            // labelCaption1
            // 
            this.labelCaption1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCaption1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelCaption1.ForeColor = Color.Black;
            this.labelCaption1.Location = new Point(10, 17);
            this.labelCaption1.Name = "";
            this.labelCaption1.Size = new Size(373, 23);
            this.labelCaption1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelCaption1.TabIndex = 1;
            this.labelCaption1.Text = "";
            this.labelCaption1.TextAlignment = StringAlignment.Center;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBar1.ForeColor = Color.Black;
            this.progressBar1.Location = new Point(10, 47);
            this.progressBar1.Name = "";
            this.progressBar1.ProgressType = eProgressItemType.Marquee;
            this.progressBar1.Size = new Size(373, 23);
            this.progressBar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Text = "";
            // 
            // labelStep
            // 
            this.labelStep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelStep.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelStep.ForeColor = Color.Black;
            this.labelStep.Location = new Point(363, 6);
            this.labelStep.Name = "";
            this.labelStep.Size = new Size(54, 21);
            this.labelStep.TabIndex = 4;
            this.labelStep.Text = "";
            // 
            // labelFactor
            // 
            this.labelFactor.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelFactor.ForeColor = Color.Black;
            this.labelFactor.Location = new Point(9, 6);
            this.labelFactor.Name = "";
            this.labelFactor.Size = new Size(29, 21);
            this.labelFactor.TabIndex = 3;
            this.labelFactor.Text = "";
            // 
            // comboBoxStep
            // 
            this.comboBoxStep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxStep.DisplayMember = "";
            this.comboBoxStep.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxStep.DropDownHeight = 96;
            this.comboBoxStep.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStep.ForeColor = Color.Black;
            this.comboBoxStep.FormattingEnabled = true;
            this.comboBoxStep.IntegralHeight = false;
            this.comboBoxStep.ItemHeight = 15;
            this.comboBoxStep.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
            this.comboBoxStep.Location = new Point(423, 6);
            this.comboBoxStep.Name = "";
            this.comboBoxStep.Size = new Size(70, 21);
            this.comboBoxStep.Style = eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxStep.TabIndex = 2;
            this.comboBoxStep.WatermarkText = "";
            this.comboBoxStep.SelectedIndexChanged += new EventHandler(this.comboBoxEx2_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "100";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "50";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "10";
            // 
            // changeGraphic
            // 
            this.changeGraphic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.changeGraphic.BackColor = Color.White;
            this.changeGraphic.ForeColor = Color.Black;
            this.changeGraphic.IsShowLegend = true;
            this.changeGraphic.Location = new Point(0, 33);
            this.changeGraphic.Name = "";
            this.changeGraphic.Size = new Size(499, 384);
            this.changeGraphic.TabIndex = 1;
            // 
            // comboBoxFactor
            // 
            this.comboBoxFactor.DisplayMember = "";
            this.comboBoxFactor.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxFactor.DropDownHeight = 96;
            this.comboBoxFactor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFactor.ForeColor = Color.Black;
            this.comboBoxFactor.FormattingEnabled = true;
            this.comboBoxFactor.IntegralHeight = false;
            this.comboBoxFactor.ItemHeight = 15;
            this.comboBoxFactor.Location = new Point(44, 6);
            this.comboBoxFactor.Name = "";
            this.comboBoxFactor.Size = new Size(166, 21);
            this.comboBoxFactor.Style = eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxFactor.TabIndex = 0;
            this.comboBoxFactor.WatermarkText = "";
            this.comboBoxFactor.SelectedIndexChanged += new EventHandler(this.AnalyseButton_Click);
            // 
            // splitterBottom
            // 
            this.splitterBottom.BackColor = SystemColors.Window;
            this.splitterBottom.BackColor2 = Color.Empty;
            this.splitterBottom.BackColor2SchemePart = eColorSchemePart.None;
            this.splitterBottom.BackColorSchemePart = eColorSchemePart.None;
            this.splitterBottom.ExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterBottom.ExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterBottom.ExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterBottom.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterBottom.ForeColor = Color.Black;
            this.splitterBottom.GripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterBottom.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterBottom.GripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterBottom.GripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterBottom.HotBackColor = Color.FromArgb(255, 213, 140);
            this.splitterBottom.HotBackColor2 = Color.Empty;
            this.splitterBottom.HotBackColor2SchemePart = eColorSchemePart.None;
            this.splitterBottom.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
            this.splitterBottom.HotExpandFillColor = Color.FromArgb(254, 142, 75);
            this.splitterBottom.HotExpandFillColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitterBottom.HotExpandLineColor = Color.FromArgb(0, 0, 128);
            this.splitterBottom.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitterBottom.HotGripDarkColor = Color.FromArgb(0, 0, 128);
            this.splitterBottom.HotGripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitterBottom.HotGripLightColor = Color.FromArgb(246, 246, 246);
            this.splitterBottom.HotGripLightColorSchemePart = eColorSchemePart.MenuBackground;
            this.splitterBottom.Location = new Point(499, 313);
            this.splitterBottom.Name = "";
            this.splitterBottom.Size = new Size(6, 417);
            this.splitterBottom.Style = eSplitterStyle.Mozilla;
            this.splitterBottom.TabIndex = 3;
            this.splitterBottom.TabStop = false;
            // 
            // panelBottomRight
            // 
            this.panelBottomRight.CanvasColor = SystemColors.Control;
            this.panelBottomRight.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelBottomRight.Controls.Add(this.performanceGraphic);
            this.panelBottomRight.Dock = DockStyle.Fill;
            this.panelBottomRight.Location = new Point(505, 313);
            this.panelBottomRight.Name = "";
            this.panelBottomRight.Size = new Size(503, 417);
            this.panelBottomRight.Style.Alignment = StringAlignment.Center;
            this.panelBottomRight.Style.BackColor1.Color = Color.White;
            this.panelBottomRight.Style.Border = eBorderType.SingleLine;
            this.panelBottomRight.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelBottomRight.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelBottomRight.Style.GradientAngle = 90;
            this.panelBottomRight.TabIndex = 4;
            // 
            // performanceGraphic
            // 
            this.performanceGraphic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.performanceGraphic.BackColor = Color.White;
            this.performanceGraphic.ForeColor = Color.Black;
            this.performanceGraphic.Location = new Point(0, 0);
            this.performanceGraphic.Name = "";
            this.performanceGraphic.Size = new Size(503, 417);
            this.performanceGraphic.TabIndex = 0;
            // 
            // FormSensitivityAnalyse
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 730);
            this.Controls.Add(this.panelBottomRight);
            this.Controls.Add(this.splitterBottom);
            this.Controls.Add(this.panelBottomLeft);
            this.Controls.Add(this.splitterTop);
            this.Controls.Add(this.panelTop);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("");
            this.MinimizeBox = false;
            this.Name = "";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.FormSensitivityAnalyse_FormClosing);
            this.Load += new EventHandler(this.FormSensitivityAnalyse_Load);
            this.panelTop.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelList.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelBottomLeft.ResumeLayout(false);
            this.panelProgress.ResumeLayout(false);
            this.panelBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PanelEx panelTop;
        private PanelEx panelCenter;
        private LabelX labelCenterTitle;
        /// <summary>
        /// Only this slider's value changes reach OnWeightChanged; the right slider has no handler
        /// here.
        /// </summary>
        private AssistantCtrl.MultiSlider2 multiSliderCenter;
        private ExpandableSplitter splitterRight;
        private ExpandableSplitter splitterList;
        private PanelEx panelList;
        private ListViewEx listViewItems;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private PanelEx panelRight;
        private LabelX labelRightValue;
        private LabelX labelRightTitle;
        private AssistantCtrl.MultiSlider2 multiSliderRight;
        private ExpandableSplitter splitterTop;
        private PanelEx panelBottomLeft;
        private PanelEx panelProgress;
        private LabelX labelCaption2;
        private ProgressBarX progressBar2;
        private LabelX labelCaption1;
        /// <summary>
        /// Marquee mode shows activity without a numeric value.
        /// </summary>
        private ProgressBarX progressBar1;
        private LabelX labelStep;
        private LabelX labelFactor;
        /// <summary>
        /// DropDownList limits the choice to the item texts 100, 50 and 10.
        /// </summary>
        private ComboBoxEx comboBoxStep;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private AssistantCtrl.ChangeGraphic changeGraphic;
        /// <summary>
        /// A selection change here raises AnalyseButton_Click.
        /// </summary>
        private ComboBoxEx comboBoxFactor;
        private ExpandableSplitter splitterBottom;
        private PanelEx panelBottomRight;
        private AssistantCtrl.PerformanceGraphic performanceGraphic;
    }
}
