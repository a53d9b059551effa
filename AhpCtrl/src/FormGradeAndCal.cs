/*
 * Shows the results in jms.FinalResults as weights next to an editable score, then writes the
 * weighted sum of weight times score to label_status. Load fills the grid and the list row by row
 * with the same filter: a result with ShapeID 0 is skipped unless isGrp is set. Because of that
 * shared filter, row or item i matches the i-th kept result, and ListItemResult finds that result
 * again by walking the same filter. Each in-place edit in the list calls PerformSingleGrade.
 * PerformGroupGrade does the same sum over the grid's column 2.
 */
using AhpCtrl.Document;
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using AssistantCtrl;
using DevComponents.DotNetBar;
using GlacialComponents.Controls;

namespace AhpCtrl
{
	public class FormGradeAndCal : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Only stores the arguments; the controls stay empty until the Load event runs
		/// FormGradeAndCal_Load.
		/// </summary>
		public FormGradeAndCal(Netron.GraphLib.UI.GraphControl graphMain, Document.Doc doc, CalRelative.JudgeMatrixs jms, bool isGroup, Color selectionBkgnd)
		{
			this.InitializeComponent();
			this.isGrp = isGroup;
			this.graphMain = graphMain;
			this.curDoc = doc;
			this.jms = jms;
			this.selectionBkgnd = selectionBkgnd;
		}

		private void FormGradeAndCal_Load(object sender, EventArgs e)
		{
			int cnt = this.jms.FinalResults.Count;
			int i;
			for (i = 0; i < cnt; i++)
			{
				AssistantCtrl.ResultItem rs = (AssistantCtrl.ResultItem)this.jms.FinalResults[i];

				// Items with ShapeID 0 appear only in group mode. The same filter is used for the
				// list below.
				if (rs.ShapeID == 0 && !this.isGrp)
				{
					continue;
				}

				int r = this.dataGridView1.Rows.Add();
				this.dataGridView1.Rows[r].Cells[0].Value = rs.Text;
				this.dataGridView1.Rows[r].Cells[1].Value = rs.Value.ToString("0.0000");
				// Scores start at "0" so the first total is 0 before any input.
				this.dataGridView1.Rows[r].Cells[2].Value = "0";
				this.dataGridView1.Rows[r].Cells[0].Style.BackColor = Color.LightGray;
				this.dataGridView1.Rows[r].Cells[1].Style.BackColor = Color.LightGray;
				this.dataGridView1.Rows[r].Cells[2].Style.BackColor = Color.White;
			}

			// Puts the selection on the first editable score cell.
			this.dataGridView1.Rows[0].Cells[2].Selected = true;
			// The colour is read only here at load, so setting SelectionBkgnd after the form has
			// loaded does not change the list.
			this.glList.SelectionColor = this.selectionBkgnd;

			for (i = 0; i < cnt; i++)
			{
				AssistantCtrl.ResultItem rs = (AssistantCtrl.ResultItem)this.jms.FinalResults[i];

				if (rs.ShapeID == 0 && !this.isGrp)
				{
					continue;
				}

				GLItem gi = (GLItem)this.glList.Items.Add(rs.Text);
				gi.SubItems[0].BackColor = Color.WhiteSmoke;
				GLSubItem si;
				si = (GLSubItem)gi.SubItems.Add(rs.Value.ToString("0.0000"));
				si.Text = rs.Value.ToString("0.0000");
				si.BackColor = Color.WhiteSmoke;
				si = (GLSubItem)gi.SubItems.Add("0");
				si.Text = "0";
				si.BackColor = Color.White;
			}

			this.glList.InplaceEditType = 1;

			// Switches every column to a TextBox editor at load, overriding the None set in
			// InitializeComponent.
			for (i = 0; i < this.glList.Columns.Count; i++)
			{
				this.glList.Columns[i].ActivatedEmbeddedType = GLActivatedEmbeddedTypes.TextBox;
			}
		}

		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Sums weight times score over the grid rows, with each weight looked up through
		/// ListItemResult(i) rather than parsed from the displayed text in column 1.
		/// </summary>
		private void PerformGroupGrade()
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			int i;
			for (i = 0; i < this.dataGridView1.Rows.Count; i++)
			{
				try
				{
					if (this.dataGridView1.Rows[i].Cells[1].Value != null && this.dataGridView1.Rows[i].Cells[2].Value != null)
					{
						num2 = this.ListItemResult(i).Value;
						// A cell value that is not a string, text that does not parse, or a null
						// result from ListItemResult makes this try block throw. The catch then
						// shows the message and leaves label_status unchanged.
						num3 = Convert.ToDouble(((string)this.dataGridView1.Rows[i].Cells[2].Value).Trim());
					}
				}
				catch
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(GradeCalFailedMsg.InvalidateValueInputed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				num += num2 * num3;
			}

			this.label_status.Text = num.ToString("0.0000");
		}

		/// <summary>
		/// Recomputes the weighted total from the list after an in-place edit. Weight i comes from
		/// the i-th result shown in the list and the score from column 2 of item i. For example, weights 0.4 and 0.6
		/// with scores 5 and 10 give 0.4×5 + 0.6×10 = 8.0000.
		/// </summary>
		private void PerformSingleGrade()
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			int i;
			for (i = 0; i < this.glList.Items.Count; i++)
			{
				try
				{
					if (this.glList.Items[i].SubItems[1].Text != null && this.glList.Items[i].SubItems[2].Text != null)
					{
						num2 = this.ListItemResult(i).Value;
						if (this.glList.Items[i].SubItems[2].Text.Trim().Length != 0)
						{
							// Any exception from the parse goes to the catch below.
							num3 = Common.CommonStaticCalc.Str2Double(this.glList.Items[i].SubItems[2].Text.Trim());
						}
						else
						{
							// An empty score is written back as "0" so the cell matches the zero
							// used in the sum.
							this.glList.Items[i].SubItems[2].Text = "0";
							num3 = 0.0;
						}
					}
				}
				catch
				{
					// Any score that fails to parse aborts the whole pass, so label_status keeps
					// the previous total.
					DevComponents.DotNetBar.MessageBoxEx.Show(GradeCalFailedMsg.InvalidateValueInputed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				num += num2 * num3;
			}

			this.label_status.Text = num.ToString("0.0000");
		}

		/// <summary>
		/// Returns the item-th FinalResults entry that passes the ShapeID filter, or null if fewer
		/// entries pass. For example, with ShapeIDs [0, 3, 5] outside group mode, item 1 skips the
		/// 0, moves past 3 and returns the result with ShapeID 5.
		/// </summary>
		private AssistantCtrl.ResultItem ListItemResult(int item)
		{
			for (int k = 0; k < this.jms.FinalResults.Count; k++)
			{
				AssistantCtrl.ResultItem rs = (AssistantCtrl.ResultItem)this.jms.FinalResults[k];
				if (rs.ShapeID == 0 && !this.isGrp)
				{
					continue;
				}
				// The post-decrement compares item before lowering it, so each kept entry uses up
				// one step of the index.
				if (item-- == 0)
				{
					return rs;
				}
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires three handlers: Load fills the controls, OnInplaceEditEnd recomputes the list
		/// total, and CellValueChanged goes to an empty method. Only the grid's third column is
		/// left writable.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGradeAndCal));
			GLColumn gLColumn = new GlacialComponents.Controls.GLColumn();
			GLColumn gLColumn2 = new GlacialComponents.Controls.GLColumn();
			GLColumn gLColumn3 = new GlacialComponents.Controls.GLColumn();
			this.label_status = new Label();
			this.groupBox1 = new GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.dataGridViewColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.glList = new GlacialComponents.Controls.GlacialList();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// label_status
			// 
			resources.ApplyResources(this.label_status, "label_status");
			this.label_status.BackColor = Color.FromArgb(254, 254, 254);
			this.label_status.ForeColor = Color.Black;
			this.label_status.Name = "label_status";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = Color.FromArgb(254, 254, 254);
			this.groupBox1.Controls.Add(this.label_status);
			this.groupBox1.ForeColor = Color.Black;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.dataGridViewColumn, this.dataGridViewColumn2, this.dataGridViewColumn3});
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
			// 
			// dataGridViewColumn
			// 
			resources.ApplyResources(this.dataGridViewColumn, "WeightTitle");
			this.dataGridViewColumn.Name = "WeightTitle";
			this.dataGridViewColumn.ReadOnly = true;
			// 
			// dataGridViewColumn2
			// 
			resources.ApplyResources(this.dataGridViewColumn2, "Weight");
			this.dataGridViewColumn2.Name = "Weight";
			this.dataGridViewColumn2.ReadOnly = true;
			// 
			// dataGridViewColumn3
			// 
			resources.ApplyResources(this.dataGridViewColumn3, "Column1");
			this.dataGridViewColumn3.Name = "Column1";
			this.dataGridViewColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// glList
			// 
			this.glList.AllowColumnResize = true;
			this.glList.AllowMultiselect = false;
			this.glList.AlternateBackground = Color.DarkGreen;
			this.glList.AlternatingColors = false;
			resources.ApplyResources(this.glList, "glList");
			this.glList.AutoHeight = true;
			this.glList.BackColor = Color.FromArgb(254, 254, 254);
			this.glList.BackgroundStretchToFit = true;
			// 
			// gLColumn
			// 
			gLColumn.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			gLColumn.CheckBoxes = false;
			gLColumn.ImageIndex = -1;
			gLColumn.Name = "gLColumn1";
			gLColumn.NumericSort = false;
			gLColumn.Text = "Test Element";
			gLColumn.TextAlignment = ContentAlignment.MiddleLeft;
			gLColumn.Width = 188;
			// 
			// gLColumn2
			// 
			gLColumn2.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			gLColumn2.CheckBoxes = false;
			gLColumn2.ImageIndex = -1;
			gLColumn2.Name = "gLColumn2";
			gLColumn2.NumericSort = false;
			gLColumn2.Text = "Result";
			gLColumn2.TextAlignment = ContentAlignment.MiddleLeft;
			gLColumn2.Width = 91;
			// 
			// gLColumn3
			// 
			gLColumn3.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			gLColumn3.CheckBoxes = false;
			gLColumn3.ImageIndex = -1;
			gLColumn3.Name = "gLColumn3";
			gLColumn3.NumericSort = false;
			gLColumn3.Text = "Total Weights";
			gLColumn3.TextAlignment = ContentAlignment.MiddleLeft;
			gLColumn3.Width = 88;

			this.glList.Columns.AddRange(new GLColumn[] { gLColumn, gLColumn2, gLColumn3 });
			this.glList.ControlStyle = GLControlStyles.XP;
			this.glList.ForeColor = Color.Black;
			this.glList.FullRowSelect = false;
			this.glList.GridColor = Color.LightGray;
			this.glList.GridLines = GLGridLines.gridBoth;
			this.glList.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glList.GridTypes = GLGridTypes.gridOnExists;
			this.glList.HeaderHeight = 22;
			this.glList.HeaderVisible = true;
			this.glList.HeaderWordWrap = false;
			this.glList.HotColumnTracking = false;
			this.glList.HotItemTracking = false;
			this.glList.HotTrackingColor = Color.LightGray;
			this.glList.HoverEvents = false;
			this.glList.HoverTime = 1;
			this.glList.ImageList = null;
			this.glList.InplaceEditType = 1;
			this.glList.IsFuzzy = false;
			this.glList.ItemHeight = 19;
			this.glList.ItemWordWrap = false;
			this.glList.Name = "glList";
			this.glList.Selectable = true;
			this.glList.SelectedTextColor = Color.White;
			this.glList.SelectionColor = Color.DarkBlue;
			this.glList.ShowBorder = true;
			this.glList.ShowFocusRect = false;
			this.glList.SortType = SortTypes.None;
			this.glList.SuperFlatHeaderColor = Color.White;
			this.glList.OnInplaceEditEnd += new GlacialList.InplaceEditEnd(this.glList_InplaceEditEnd);
			// 
			// FormGradeAndCal
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.glList);
			this.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			this.MinimizeBox = false;
			this.Name = "FormGradeAndCal";
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.FormGradeAndCal_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}

		public int LicenseType { get; set; } = -1;

		/// <summary>
		/// Meant to be set before the form loads, since Load copies it into glList.SelectionColor.
		/// </summary>
		public Color SelectionBkgnd
		{
			get { return this.selectionBkgnd; }
			set { this.selectionBkgnd = value; }
		}

		private bool glList_InplaceEditEnd(object sender, GlacialList.InplaceEditEndEventArgs e)
		{
			// The total is refreshed after every in-place edit.
			this.PerformSingleGrade();
			return false;
		}

		private Document.Doc curDoc;

		/// <summary>
		/// Supplies FinalResults, the only source of names and weights for both controls and for
		/// ListItemResult.
		/// </summary>
		private CalRelative.JudgeMatrixs jms;

		private Netron.GraphLib.UI.GraphControl graphMain;
		
		/// <summary>
		/// Decides whether results with ShapeID 0 are shown. The same flag must drive Load and
		/// ListItemResult, or weights would be matched to the wrong rows.
		/// </summary>
		private bool isGrp;

		private Color selectionBkgnd;

		private DataGridView dataGridView1;

		private DataGridViewTextBoxColumn dataGridViewColumn;

		private DataGridViewTextBoxColumn dataGridViewColumn2;

		private DataGridViewTextBoxColumn dataGridViewColumn3;
		
		private GroupBox groupBox1;

		private IContainer components;

		/// <summary>
		/// Holds the last total computed, formatted to four decimals.
		/// </summary>
		private Label label_status;
		
		private GlacialList glList;
	}
}
