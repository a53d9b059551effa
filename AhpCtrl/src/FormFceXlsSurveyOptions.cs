/*
 * Implements a modal dialog that collects the options for loading a summary from an xls workbook.
 * The options are the sheet name, the title range, the summary range, the file path, a
 * single-testee flag and a list of level names typed into a one-column grid. The path can only be
 * filled through an open-file dialog behind the read-only path box. btnOk_Click checks the inputs
 * and sets DialogResult to OK only when every check passes. The public properties read the
 * controls live, so the caller should read them after ShowDialog returns and before the form is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace AhpCtrl
{
    /// <summary>
    /// 该窗口用于从xls文件加载模糊评价汇总结果，程序运行时创建窗体实例
    /// </summary>
    public class FormFceXlsSurveyOptions : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This button's Cancel result and the form's CancelButton make Esc close the dialog. The
        /// form has no control box, so this is the way to dismiss it without validation.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnCancel;
        /// <summary>
        /// Unlike btnCancel, this button has no DialogResult of its own, so a click always goes
        /// through btnOk_Click and closes the dialog only if validation passes.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnOk;
        /// <summary>
        /// Its custom button, shown because ButtonCustom.Visible is set, raises ButtonCustomClick,
        /// which is wired to buttonX2_Click.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxFilePathname;
        /// <summary>
        /// The grid has one column, nameColumn, so every reader takes the name from Cells[0]. The
        /// user can insert and delete rows. Rows marked IsDeleted are still enumerated in Rows, so
        /// each loop over the rows must skip them.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl levelsGridControl;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxSheetName;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxTitleRange;
        /// <summary>
        /// Multiline box read through SummaryName. btnOk_Click does not check it, so it may come
        /// back empty.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxSummaryRange;
        /// <summary>
        /// Read only through IsSingleTestee. Its state does not change any check in btnOk_Click.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXOnlyOneTestee;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private GridColumn nameColumn;

        /// <summary>
        /// 要被打开的 excel 文件中的工作表名称
        /// </summary>
        public string SheetName
        {
            get
            {
                // Each text property returns trimmed text, so surrounding spaces typed by the user
                // never reach the caller.
                return textBoxSheetName.Text.Trim();
            }
        }
        /// <summary>
        /// 要被打开的 excel 文件中的标题区域
        /// </summary>
        public string TitleName
        {
            get
            {
                return textBoxTitleRange.Text.Trim();
            }
        }
        /// <summary>
        /// 要被打开的 excel 文件中的综合评价结果区域
        /// </summary>
        public string SummaryName
        {
            get
            {
                return textBoxSummaryRange.Text.Trim();
            }
        }
        /// <summary>
        /// 要被打开的 excel 文件的物理路径名
        /// </summary>
        public string FilePathname
        {
            get
            {
                return textBoxFilePathname.Text.Trim();
            }
        }
        /// <summary>
        /// 是否为单一被测试对象
        /// </summary>
        public bool IsSingleTestee
        {
            get
            {
                return checkBoxXOnlyOneTestee.Checked;
            }
        }
        /// <summary>
        /// 获取用户输入的层次名称，当没有设定任何层次名称时返回 null
        /// </summary>
        public List<string> LevelTexts
        {
            get
            {
                // Returns null unless at least two non-blank, non-deleted names remain, so a
                // single level name also gives null. Names are tested trimmed but added untrimmed,
                // and duplicates are not filtered here.
                List<string> ret = new List<string>();

                // 获取层次名称
                if (levelsGridControl.PrimaryGrid.Rows.Count > 1)
                {
                    foreach (GridRow row in levelsGridControl.PrimaryGrid.Rows)
                    {
                        // 跳过检查标记为删除的行
                        if (row.IsDeleted)
                        {
                            continue;
                        }
                        if (row.Cells[0].Value != null && row.Cells[0].Value.ToString().Trim().Length > 0)
                        {
                            ret.Add(row.Cells[0].Value.ToString());
                        }
                    }
                }

                // Same two-name threshold as btnOk_Click, so after the dialog is confirmed with OK
                // this property is never null.
                if (ret.Count <= 1)
                {
                    return null;
                }
                else
                {
                    return ret;
                }
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormFceXlsSurveyOptions()
        {
            InitializeComponent();

            // An empty sheet name means OK is refused until the user types one.
            textBoxSheetName.Text = "";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sheetName">要被打开的 excel 文件中的工作表名称</param>
        public FormFceXlsSurveyOptions(string sheetName)
        {
            InitializeComponent();

            textBoxSheetName.Text = sheetName;

            // The title range is pre-filled from the sheet name with a fixed suffix. The user can
            // overwrite it.
            textBoxTitleRange.Text = $"{sheetName} 选项";
        }
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // The path box is read-only, so this dialog is the only way to fill FilePathname. The
            // suggested file name is seeded from the title range text.
            OpenFileDialog sfd = new OpenFileDialog();
            // The filter lists only *.xls files, and DefaultExt adds ".xls" when the user types a
            // name without an extension.
            sfd.DefaultExt = ".xls";
            sfd.Filter = "EXCEL文件(*.xls)|*.xls";
            sfd.Title = "打开EXCEL文件";
            sfd.FileName = textBoxTitleRange.Text.Trim();
            // Passing this as owner keeps the file dialog modal over this form. If the user
            // cancels, the path box keeps its previous value.
            if (DialogResult.OK == sfd.ShowDialog(this))
            {
                textBoxFilePathname.Text = sfd.FileName;
            }
        }

        private void FormFceXlsSurveyOptions_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The summary range and the single-testee box are not validated here, so a confirmed
        /// dialog can still return an empty SummaryName.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // 设置正确的层次
            if (levelsGridControl.PrimaryGrid.Rows.Count <= 1)
            {
                // The raw row count still includes deleted and blank rows, so this is only an
                // early reject. The real count is checked again after the loop.
                MessageBoxEx.Show("请设置模型的层次数量", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 检查是否有重复名称的层次
            List<string> hierarchyNames = new List<string>();

            foreach (GridRow row in levelsGridControl.PrimaryGrid.Rows)
            {
                // 跳过检查标记为删除的行
                if (row.IsDeleted)
                {
                    continue;
                }
                if (row.Cells[0].Value == null || row.Cells[0].Value.ToString().Trim().Length <= 0)
                {
                    continue;
                }

                // Each new name is compared with every name kept so far, and the first duplicate
                // stops the whole check. For example, with rows "A", " ", "B" and "A ", "A" is
                // kept, the blank row is skipped, "B" is kept, and "A " trims to "A", so the
                // message reports "A".
                foreach (string name in hierarchyNames)
                {
                    // Both sides are trimmed because the list keeps untrimmed text, so " A" and "A
                    // " count as duplicates.
                    if (row.Cells[0].Value.ToString().Trim() == name.Trim())
                    {
                        // The trimmed name is shown so that stray spaces in the stored text do not
                        // make the message look different from what the user typed.
                        MessageBoxEx.Show("为模型所设置的所有层次的名称必须不允许重复，层次名：" + name.Trim(),
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The untrimmed text is stored, matching what LevelTexts returns, so the
                // comparison above has to trim both sides.
                hierarchyNames.Add(row.Cells[0].Value.ToString());
            }

            // 上面的循环检查完毕后，判断层次名称是否有效
            if (hierarchyNames.Count <= 1)
            {
                // After deleted and blank rows are skipped, fewer than two distinct names is
                // rejected. This keeps LevelTexts non-null once OK is returned.
                MessageBoxEx.Show("请设置模型的层次数量", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 判断是否设置了源工作表名称
            if (this.textBoxSheetName.Text.Trim().Length <= 0)
            {
                // The checks run in order: levels, sheet, title range, file path. Only the first
                // failure is reported, and the dialog stays open.
                MessageBoxEx.Show("请输入被打开的EXCEL文件中的工作表名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 判断是否设置了标题区域
            if (this.textBoxTitleRange.Text.Trim().Length <= 0)
            {
                MessageBoxEx.Show("请输入EXCEL文件中的标题区域", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 判断是否设定了有效的 excel 文件路径
            if (textBoxFilePathname.Text.Trim().Length <= 0)
            {
                MessageBoxEx.Show("请先设置待打开的EXCEL文件的路径", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Setting DialogResult closes a dialog shown with ShowDialog. Every early return above
            // leaves it open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void levelsGridControl_EndEdit(object sender, GridEditEventArgs e)
        {
            List<string> hierarchyNames = new List<string>();

            if (levelsGridControl.PrimaryGrid.Rows.Count <= 1)
            {
                return;
            }

            foreach (GridRow row in levelsGridControl.PrimaryGrid.Rows)
            {
                // 跳过检查标记为删除的行
                if (row.IsDeleted)
                {
                    continue;
                }
                if (row.Cells[0].Value == null || row.Cells[0].Value.ToString().Length <= 0)
                    continue;

                if (row.Cells[0].Value.ToString().Trim().Length > 0)
                {
                    hierarchyNames.Add(row.Cells[0].Value.ToString());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose and only if one was created.
            // base.Dispose then disposes the controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.nameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.textBoxFilePathname = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.levelsGridControl = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.textBoxSheetName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxTitleRange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxSummaryRange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxXOnlyOneTestee = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = "";
            this.nameColumn.Name = "";
            this.nameColumn.Width = 155;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(536, 484);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(123, 44);
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确认";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(664, 484);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(123, 44);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "关闭";
            // 
            // textBoxFilePathname
            // 
            this.textBoxFilePathname.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxFilePathname.Border.Class = "TextBoxBorder";
            this.textBoxFilePathname.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxFilePathname.ButtonCustom.Visible = true;
            this.textBoxFilePathname.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxFilePathname.ForeColor = System.Drawing.Color.Black;
            this.textBoxFilePathname.Location = new System.Drawing.Point(16, 356);
            this.textBoxFilePathname.Name = "textBoxFilePathname";
            this.textBoxFilePathname.ReadOnly = true;
            this.textBoxFilePathname.Size = new System.Drawing.Size(770, 28);
            this.superTooltip.SetSuperTooltip(this.textBoxFilePathname, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.textBoxFilePathname.TabIndex = 2;
            this.textBoxFilePathname.WatermarkText = "点击\" 浏览 \"按钮打开文件";
            this.textBoxFilePathname.ButtonCustomClick += new System.EventHandler(this.buttonX2_Click);
            // 
            // levelsGridControl
            // 
            this.levelsGridControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.levelsGridControl.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.levelsGridControl.ForeColor = System.Drawing.Color.Black;
            this.levelsGridControl.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.levelsGridControl.Location = new System.Drawing.Point(495, 16);
            this.levelsGridControl.Name = "levelsGridControl";
            // 
            // 
            // 
            this.levelsGridControl.PrimaryGrid.AllowRowDelete = true;
            this.levelsGridControl.PrimaryGrid.AllowRowInsert = true;
            // 
            // 
            // 
            this.levelsGridControl.PrimaryGrid.ColumnHeader.RowHeaderText = "";
            this.levelsGridControl.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.levelsGridControl.PrimaryGrid.Columns.Add(this.nameColumn);
            this.levelsGridControl.PrimaryGrid.MultiSelect = false;
            this.levelsGridControl.PrimaryGrid.RowHeaderWidth = 25;
            this.levelsGridControl.PrimaryGrid.ShowInsertRow = true;
            this.levelsGridControl.Size = new System.Drawing.Size(291, 333);
            this.superTooltip.SetSuperTooltip(this.levelsGridControl, new DevComponents.DotNetBar.SuperTooltipInfo("评测层次", "", "双击输入模型中各层次的名称，使用键盘上的上下键可以在各行之间切换。按[insert]新增节点，按[delete]删除节点。", null, null, DevComponents.DotNetBar.eTooltipColor.Gray, true, true, new System.Drawing.Size(215, 136)));
            this.levelsGridControl.TabIndex = 3;
            this.levelsGridControl.Text = "superGridControl1";
            this.levelsGridControl.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.levelsGridControl_EndEdit);
            // 
            // textBoxSheetName
            // 
            this.textBoxSheetName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxSheetName.Border.Class = "TextBoxBorder";
            this.textBoxSheetName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxSheetName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxSheetName.ForeColor = System.Drawing.Color.Black;
            this.textBoxSheetName.Location = new System.Drawing.Point(16, 16);
            this.textBoxSheetName.Name = "textBoxSheetName";
            this.textBoxSheetName.Size = new System.Drawing.Size(472, 28);
            this.superTooltip.SetSuperTooltip(this.textBoxSheetName, new DevComponents.DotNetBar.SuperTooltipInfo("要打开的EXCEL文件中的工作表名称", "", "要打开的EXCEL文件中的工作表名称", null, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.textBoxSheetName.TabIndex = 4;
            this.textBoxSheetName.WatermarkText = "要打开的EXCEL文件中的工作表名称";
            // 
            // textBoxTitleRange
            // 
            this.textBoxTitleRange.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxTitleRange.Border.Class = "TextBoxBorder";
            this.textBoxTitleRange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxTitleRange.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxTitleRange.ForeColor = System.Drawing.Color.Black;
            this.textBoxTitleRange.Location = new System.Drawing.Point(16, 54);
            this.textBoxTitleRange.Name = "textBoxTitleRange";
            this.textBoxTitleRange.Size = new System.Drawing.Size(472, 28);
            this.superTooltip.SetSuperTooltip(this.textBoxTitleRange, new DevComponents.DotNetBar.SuperTooltipInfo("要打开的 excel 文件中的标题地址", "", "标题(e.g.C3:F1)", null, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.textBoxTitleRange.TabIndex = 5;
            this.textBoxTitleRange.WatermarkText = "标题(e.g.C3:F1)";
            // 
            // textBoxSummaryRange
            // 
            this.textBoxSummaryRange.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxSummaryRange.Border.Class = "TextBoxBorder";
            this.textBoxSummaryRange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxSummaryRange.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxSummaryRange.ForeColor = System.Drawing.Color.Black;
            this.textBoxSummaryRange.Location = new System.Drawing.Point(16, 92);
            this.textBoxSummaryRange.Multiline = true;
            this.textBoxSummaryRange.Name = "textBoxSummaryRange";
            this.textBoxSummaryRange.Size = new System.Drawing.Size(472, 258);
            this.superTooltip.SetSuperTooltip(this.textBoxSummaryRange, new DevComponents.DotNetBar.SuperTooltipInfo("要打开的 excel 文件中的综合评价结果地址", "", "综合评价结果一般位于表格的右下角，如果为单一被试对象则综合评价结果一般只位于一个格子上。结果区域的左上角是要导入的模型的根节点。所有评测指标都要排列在列上，每一行是一组被试对象。", null, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.textBoxSummaryRange.TabIndex = 6;
            this.textBoxSummaryRange.WatermarkText = "综合评价结果(e.g.H3:H12)";
            // 
            // checkBoxXOnlyOneTestee
            // 
            this.checkBoxXOnlyOneTestee.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            // 
            // 
            // 
            this.checkBoxXOnlyOneTestee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXOnlyOneTestee.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxXOnlyOneTestee.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXOnlyOneTestee.Location = new System.Drawing.Point(18, 410);
            this.checkBoxXOnlyOneTestee.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxXOnlyOneTestee.Name = "checkBoxXOnlyOneTestee";
            this.checkBoxXOnlyOneTestee.Size = new System.Drawing.Size(768, 50);
            this.checkBoxXOnlyOneTestee.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXOnlyOneTestee.TabIndex = 7;
            this.checkBoxXOnlyOneTestee.Text = "只有一个被测试对象。如果此控件被选定，则不需要设置\"综合评价结果\"";
            // 
            // superTooltip
            // 
            this.superTooltip.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            // 
            // FormFceXlsSurveyOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(804, 571);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxXOnlyOneTestee);
            this.Controls.Add(this.textBoxSummaryRange);
            this.Controls.Add(this.textBoxTitleRange);
            this.Controls.Add(this.textBoxSheetName);
            this.Controls.Add(this.levelsGridControl);
            this.Controls.Add(this.textBoxFilePathname);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormFceXlsSurveyOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormFceXlsSurveyOptions";
            this.Load += new System.EventHandler(this.FormFceXlsSurveyOptions_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
