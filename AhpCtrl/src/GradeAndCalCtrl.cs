/*
 * Shows the final results of a set of judge matrices as rows of text and value, lets the user type
 * a weight for each row, and prints the weighted sum as a forecast. The Load handler fills a data
 * grid and a glacial list from JMS.FinalResults in the same order, with the same filter that hides
 * results whose ShapeID is 0 unless the control is in group mode. Ending an in-place edit in the
 * list recomputes the sum. ListedResult maps a displayed row back to its result, so all three
 * loops must keep the same filter and order.
 */
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AssistantCtrl;
using Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GlacialComponents.Controls;
using Netron.GraphLib.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AhpCtrl
{
    /// <summary>
    /// The grid and the list hold parallel copies of the results. RefreshScore works from the list
    /// and RefreshGridScore from the grid; each writes its total to lblForecastResults.
    /// </summary>
    public class GradeAndCalCtrl : SlidePanel
    {
        // Fields
        private Doc _doc;
        private JudgeMatrixs JMS;
        private GraphControl MainGraph;
        /// <summary>
        /// When true, results with ShapeID 0 are shown and counted as well; it is set only in the
        /// constructor.
        /// </summary>
        private bool _isGroup;
        /// <summary>
        /// Holds -1 until a value is assigned through LicenseType.
        /// </summary>
        private int _LicenseType = -1;
        private Color _SelectionBkgnd;
        private IContainer components;
        private Label lblForecastResults;
        private GroupBox Grp1;
        private DataGridView dgvGradeResult;
        private DataGridViewTextBoxColumn col_ShapeText;
        private DataGridViewTextBoxColumn col_Grade;
        private DataGridViewTextBoxColumn col_Result;
        private GlacialList lstShape;

        // Events
        public GradeAndCalCtrl(GraphControl graphMain, Doc doc, JudgeMatrixs jms, bool isGroup, System.Drawing.Color selectionBkgnd)
        {
            // This must run first so that the controls exist. It also hooks the Load handler,
            // which reads JMS and _isGroup only later, after the lines below have stored them.
            this.InitializeComponent();
            this.MainGraph = graphMain;
            this._doc = doc;
            this.JMS = jms;
            this._isGroup = isGroup;
            // Stored only; it reaches lstShape in the Load handler.
            this.SelectionBkgnd = selectionBkgnd;
        }

        // Methods
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void dgvGradeResult_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void FmCalSchemeEval_Load(object sender, EventArgs e)
        {
            // Each listed result gets one grid row with three cells: text, value and weight.
            for (int index = 0; index < this.JMS.FinalResults.Count; index++)
            {
                ResultItem item = (ResultItem)this.JMS.FinalResults[index];
                // Results with ShapeID 0 are listed only in group mode and are skipped otherwise.
                if ((item.ShapeID == 0) && !this._isGroup)
                {
                    continue;
                }
                int row = this.dgvGradeResult.Rows.Add();
                this.dgvGradeResult.Rows[row].Cells[0].Value = item.Text;
                // Values are shown rounded to four places, so 0.41236 appears as "0.4124".
                this.dgvGradeResult.Rows[row].Cells[1].Value = item.Value.ToString("0.0000");
                // Every weight starts at "0", so the forecast total starts at zero until the user
                // types a weight.
                this.dgvGradeResult.Rows[row].Cells[2].Value = "0";
                // Grey marks the two read-only columns; white marks the editable weight column.
                this.dgvGradeResult.Rows[row].Cells[0].Style.BackColor = Color.LightGray;
                this.dgvGradeResult.Rows[row].Cells[1].Style.BackColor = Color.LightGray;
                this.dgvGradeResult.Rows[row].Cells[2].Style.BackColor = Color.White;
            }
            // Selects the weight cell of the first row, so at least one result must have been
            // added above or Rows[0] throws.
            this.dgvGradeResult.Rows[0].Cells[2].Selected = true;
            // Replaces the DarkBlue selection colour set in InitializeComponent with the colour
            // passed to the constructor.
            this.lstShape.SelectionColor = this.SelectionBkgnd;
            // This second pass uses the same filter and order as the first, so list row i, grid
            // row i and ListedResult(i) all refer to the same result.
            for (int index = 0; index < this.JMS.FinalResults.Count; index++)
            {
                ResultItem item = (ResultItem)this.JMS.FinalResults[index];
                if ((item.ShapeID == 0) && !this._isGroup)
                {
                    continue;
                }
                GLItem listItem = this.lstShape.Items.Add(item.Text);
                listItem.SubItems[0].BackColor = Color.WhiteSmoke;
                // Subitem 1 holds the value text and subitem 2 the weight text. RefreshScore reads
                // both by these indexes.
                GLSubItem subItem = listItem.SubItems.Add(item.Value.ToString("0.0000"));
                subItem.Text = item.Value.ToString("0.0000");
                subItem.BackColor = Color.WhiteSmoke;
                subItem = listItem.SubItems.Add("0");
                subItem.Text = "0";
                subItem.BackColor = Color.White;
            }
            // Editing is switched on only after the rows are filled; each column then gets a text
            // box for in-place entry.
            this.lstShape.InplaceEditType = 1;
            for (int index = 0; index < this.lstShape.Columns.Count; index++)
            {
                this.lstShape.Columns[index].ActivatedEmbeddedType = GLActivatedEmbeddedTypes.TextBox;
            }
        }

        /// <summary>
        /// Designer-style setup. ApplyResources takes layout and captions from this type's
        /// resources, and the Load and edit-end handlers are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(GradeAndCalCtrl));
            GLColumn column = new GLColumn();
            GLColumn column2 = new GLColumn();
            GLColumn column3 = new GLColumn();
            this.lblForecastResults = new Label();
            this.Grp1 = new GroupBox();
            this.dgvGradeResult = new DataGridView();
            this.col_ShapeText = new DataGridViewTextBoxColumn();
            this.col_Grade = new DataGridViewTextBoxColumn();
            this.col_Result = new DataGridViewTextBoxColumn();
            this.lstShape = new GlacialList();
            this.Grp1.SuspendLayout();
            ((ISupportInitialize)this.dgvGradeResult).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.lblForecastResults, "lblForecastResults");
            this.lblForecastResults.BackColor = Color.FromArgb(0xfe, 0xfe, 0xfe);
            this.lblForecastResults.ForeColor = Color.Black;
            this.lblForecastResults.Name = "lblForecastResults";
            manager.ApplyResources(this.Grp1, "Grp1");
            this.Grp1.BackColor = Color.FromArgb(0xfe, 0xfe, 0xfe);
            this.Grp1.Controls.Add(this.lblForecastResults);
            this.Grp1.ForeColor = Color.Black;
            this.Grp1.Name = "Grp1";
            this.Grp1.TabStop = false;
            this.dgvGradeResult.AllowUserToAddRows = false;
            this.dgvGradeResult.AllowUserToDeleteRows = false;
            manager.ApplyResources(this.dgvGradeResult, "dgvGradeResult");
            this.dgvGradeResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewColumn[] columns = new DataGridViewColumn[] { this.col_ShapeText, this.col_Grade, this.col_Result };
            this.dgvGradeResult.Columns.AddRange(columns);
            this.dgvGradeResult.MultiSelect = false;
            this.dgvGradeResult.Name = "dgvGradeResult";
            this.dgvGradeResult.RowTemplate.Height = 23;
            this.dgvGradeResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvGradeResult.CellValueChanged += new DataGridViewCellEventHandler(this.dgvGradeResult_CellValueChanged);
            manager.ApplyResources(this.col_ShapeText, "col_ShapeText");
            this.col_ShapeText.Name = "col_ShapeText";
            this.col_ShapeText.ReadOnly = true;
            manager.ApplyResources(this.col_Grade, "col_Grade");
            this.col_Grade.Name = "col_Grade";
            this.col_Grade.ReadOnly = true;
            manager.ApplyResources(this.col_Result, "col_Result");
            this.col_Result.Name = "col_Result";
            this.col_Result.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.lstShape.AllowColumnResize = true;
            this.lstShape.AllowMultiselect = false;
            this.lstShape.AlternateBackground = Color.DarkGreen;
            this.lstShape.AlternatingColors = false;
            manager.ApplyResources(this.lstShape, "lstShape");
            this.lstShape.AutoHeight = true;
            this.lstShape.BackColor = Color.FromArgb(0xfe, 0xfe, 0xfe);
            this.lstShape.BackgroundStretchToFit = true;
            column.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
            column.CheckBoxes = false;
            column.ImageIndex = -1;
            column.Name = "colShape";
            column.NumericSort = false;
            column.Text = "Scheme";
            column.TextAlignment = ContentAlignment.MiddleLeft;
            column.Width = 188;
            column2.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
            column2.CheckBoxes = false;
            column2.ImageIndex = -1;
            column2.Name = "colValue";
            column2.NumericSort = false;
            column2.Text = "Value";
            column2.TextAlignment = ContentAlignment.MiddleLeft;
            column2.Width = 91;
            column3.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
            column3.CheckBoxes = false;
            column3.ImageIndex = -1;
            column3.Name = "colWeight";
            column3.NumericSort = false;
            column3.Text = "Weight";
            column3.TextAlignment = ContentAlignment.MiddleLeft;
            column3.Width = 88;
            this.lstShape.Columns.AddRange(new GLColumn[] { column, column2, column3 });
            this.lstShape.ControlStyle = GLControlStyles.XP;
            this.lstShape.ForeColor = Color.Black;
            this.lstShape.FullRowSelect = false;
            this.lstShape.GridColor = Color.LightGray;
            this.lstShape.GridLines = GLGridLines.gridBoth;
            this.lstShape.GridLineStyle = GLGridLineStyles.gridNone;
            this.lstShape.GridTypes = GLGridTypes.gridNormal;
            this.lstShape.HeaderHeight = 22;
            this.lstShape.HeaderVisible = true;
            this.lstShape.HeaderWordWrap = false;
            this.lstShape.HotColumnTracking = false;
            this.lstShape.HotItemTracking = false;
            this.lstShape.HotTrackingColor = Color.LightGray;
            this.lstShape.HoverEvents = false;
            this.lstShape.HoverTime = 1;
            this.lstShape.ImageList = null;
            this.lstShape.InplaceEditType = 1;
            this.lstShape.IsFuzzy = false;
            this.lstShape.ItemHeight = 19;
            this.lstShape.ItemWordWrap = false;
            this.lstShape.Name = "lstShape";
            this.lstShape.Selectable = true;
            this.lstShape.SelectedTextColor = Color.White;
            this.lstShape.SelectionColor = Color.DarkBlue;
            this.lstShape.ShowBorder = true;
            this.lstShape.ShowFocusRect = false;
            this.lstShape.SortType = SortTypes.None;
            this.lstShape.SuperFlatHeaderColor = Color.White;
            this.lstShape.OnInplaceEditEnd += new GlacialList.InplaceEditEnd(this.lstShape_OnInplaceEditEnd);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvGradeResult);
            this.Controls.Add(this.lstShape);
            this.Controls.Add(this.Grp1);
            this.DoubleBuffered = true;
            base.Name = "GradeAndCalCtrl";
            base.Load += new EventHandler(this.FmCalSchemeEval_Load);
            this.Grp1.ResumeLayout(false);
            this.Grp1.PerformLayout();
            ((ISupportInitialize)this.dgvGradeResult).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// RefreshScore reads the list only, so weights typed in the grid do not change the total
        /// shown here.
        /// </summary>
        private bool lstShape_OnInplaceEditEnd(object sender, GlacialComponents.Controls.GlacialList.InplaceEditEndEventArgs e)
        {
            // Recomputes the forecast whenever an in-place edit of the list ends.
            this.RefreshScore();
            return false;
        }

        /// <summary>
        /// Same weighted sum as RefreshScore, but it reads the weights from the grid cells.
        /// </summary>
        private void RefreshGridScore()
        {
            double sum = 0.0;
            double value = 0.0;
            double weight = 0.0;
            for (int index = 0; index < this.dgvGradeResult.Rows.Count; index++)
            {
                try
                {
                    if (this.dgvGradeResult.Rows[index].Cells[1].Value != null)
                    {
                        if (this.dgvGradeResult.Rows[index].Cells[2].Value != null)
                        {
                            // The value comes from the result object at full precision, not from
                            // the rounded text in cell 1, which only has to be non-null. A row
                            // index beyond the listed results gives null here, and the resulting
                            // exception is caught below.
                            value = this.ListedResult(index).Value;
                            weight = Convert.ToDouble(((string)this.dgvGradeResult.Rows[index].Cells[2].Value).Trim());
                        }
                    }
                }
                catch
                {
                    MessageBoxEx.Show(GradeCalFailedMsg.InvalidateValueInputed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                sum += value * weight;
            }
            // This is reached only when every row was read without an exception.
            this.lblForecastResults.Text = sum.ToString("0.0000");
        }

        /// <summary>
        /// Sums value times weight over the list rows, pairing list row i with the i-th listed result. For
        /// example, values 0.4 and 0.6 with weights 2 and 1 give 1.4000.
        /// </summary>
        private void RefreshScore()
        {
            double sum = 0.0;
            double value = 0.0;
            double weight = 0.0;
            for (int index = 0; index < this.lstShape.Items.Count; index++)
            {
                try
                {
                    if (this.lstShape.Items[index].SubItems[1].Text != null)
                    {
                        if (this.lstShape.Items[index].SubItems[2].Text != null)
                        {
                            // This is the unrounded result value, not the four-decimal text shown
                            // in the list.
                            value = this.ListedResult(index).Value;
                            // A blank weight is written back as "0" and counts as zero, so
                            // clearing a cell never raises the error.
                            if (this.lstShape.Items[index].SubItems[2].Text.Trim().Length != 0)
                            {
                                weight = CommonStaticCalc.Str2Double(this.lstShape.Items[index].SubItems[2].Text.Trim());
                            }
                            else
                            {
                                this.lstShape.Items[index].SubItems[2].Text = "0";
                                weight = 0.0;
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure, including a weight that does not parse, stops the sum; the
                    // label keeps its previous total.
                    MessageBoxEx.Show(GradeCalFailedMsg.InvalidateValueInputed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // When a null check fails, value and weight keep the numbers from the previous
                // row.
                sum += value * weight;
            }
            // For example, 1.4 is shown as "1.4000".
            this.lblForecastResults.Text = sum.ToString("0.0000");
        }

        /// <summary>
        /// Returns the result displayed at a given row. It walks FinalResults with the same skip
        /// rule as the Load handler and counts down the row index. For example, with ShapeIDs 0, 5
        /// and 7 and group mode off, row 0 gives the result with ShapeID 5, row 1 gives ShapeID 7,
        /// and row 2 gives null.
        /// </summary>
        private ResultItem ListedResult(int row)
        {
            for (int index = 0; index < this.JMS.FinalResults.Count; index++)
            {
                ResultItem item = (ResultItem)this.JMS.FinalResults[index];
                if ((item.ShapeID == 0) && !this._isGroup)
                {
                    continue;
                }
                // The post-decrement compares first and then decrements, so the first item that is
                // not skipped matches row 0.
                if (row-- == 0)
                {
                    return item;
                }
            }
            return null;
        }

        // Properties
        public int LicenseType
        {
            get
            {
                return this._LicenseType;
            }
            set
            {
                this._LicenseType = value;
            }
        }

        /// <summary>
        /// The Load handler reads this once, so setting it after Load does not recolour the list.
        /// </summary>
        public Color SelectionBkgnd
        {
            get
            {
                return this._SelectionBkgnd;
            }
            set
            {
                this._SelectionBkgnd = value;
            }
        }
    }
}
