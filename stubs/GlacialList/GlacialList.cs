// Stand-in for GlacialList (GlacialComponents.Controls): a list of rows and columns painted by the control,
// with a header, grid lines, scroll bars, single cell (or row) selection and an in-place TextBox/ComboBox
// editor placed over the clicked cell of a column whose ActivatedEmbeddedType is not None.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
	public class GlacialList : ScrollableControl
	{
		public delegate bool InplaceEditBegin(object sender, InplaceEditBeginEventArgs e);
		public delegate bool InplaceEditEnd(object sender, InplaceEditEndEventArgs e);
		public delegate bool InplaceEditCancel(object sender, InplaceEditCancelEventArgs e);
		public delegate void ClickedEventHandler(object source, ClickEventArgs e);

		public class InplaceEditBeginEventArgs : EventArgs { }
		public class InplaceEditCancelEventArgs : EventArgs { }

		public class InplaceEditEndEventArgs : EventArgs
		{
			internal InplaceEditEndEventArgs(string text, int itemIndex, int subItemIndex)
			{
				Text = text;
				ItemIndex = itemIndex;
				SubItemIndex = subItemIndex;
			}

			public string Text { get; }
			public int ItemIndex { get; }
			public int SubItemIndex { get; }
			public string Value { get { return Text; } }
			public int Row { get { return ItemIndex; } }
			public int Col { get { return SubItemIndex; } }
		}

		public event InplaceEditBegin OnInplaceEditBegin;
		public event InplaceEditEnd OnInplaceEditEnd;
		public event InplaceEditCancel OnInplaceEditCancel;
		public event ClickedEventHandler SelectedIndexChanged;

		private readonly TextBox textEditor = new TextBox();
		private readonly ComboBox comboEditor = new ComboBox();
		private Control editor;
		private int editRow, editCol, selectedRow = -1, selectedCol = -1, resizeCol = -1;

		public GlacialList()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			Columns = new GLColumnCollection(this);
			Items = new GLItemCollection(this);
			BackColor = SystemColors.Window;
			AutoScroll = true;
			foreach (Control box in new Control[] { textEditor, comboEditor })
			{
				box.Visible = false;
				box.KeyDown += EditorKeyDown;
				box.Leave += delegate { EndEdit(true); };
				Controls.Add(box);
			}
		}

		public GLColumnCollection Columns { get; }
		public GLItemCollection Items { get; }

		public bool AllowColumnResize { get; set; } = true;
		public bool AllowMultiselect { get; set; }
		public Color AlternateBackground { get; set; } = Color.DarkGreen;
		public bool AlternatingColors { get; set; }
		public bool AutoHeight { get; set; } = true;
		public bool BackgroundStretchToFit { get; set; }
		public GLControlStyles ControlStyle { get; set; }
		public bool FullRowSelect { get; set; }
		public Color GridColor { get; set; } = Color.LightGray;
		public GLGridLineStyles GridLineStyle { get; set; } = GLGridLineStyles.gridSolid;
		public GLGridLines GridLines { get; set; }
		public GLGridTypes GridTypes { get; set; }
		public int HeaderHeight { get; set; } = 22;
		public bool HeaderVisible { get; set; } = true;
		public bool HeaderWordWrap { get; set; }
		public bool HotColumnTracking { get; set; }
		public bool HotItemTracking { get; set; }
		public Color HotTrackingColor { get; set; }
		public bool HoverEvents { get; set; }
		public int HoverTime { get; set; }
		public ImageList ImageList { get; set; }
		public int InplaceEditType { get; set; }
		public bool IsFuzzy { get; set; }
		public int ItemHeight { get; set; } = 19;
		public bool ItemWordWrap { get; set; }
		public bool Selectable { get; set; } = true;
		public Color SelectedTextColor { get; set; } = SystemColors.HighlightText;
		public Color SelectionColor { get; set; } = SystemColors.Highlight;
		public bool ShowBorder { get; set; } = true;
		public bool ShowFocusRect { get; set; }
		public SortTypes SortType { get; set; }
		public Color SuperFlatHeaderColor { get; set; } = Color.White;

		private int RowsTop { get { return HeaderVisible ? HeaderHeight : 0; } }

		public void ResetSelect()
		{
			selectedRow = selectedCol = -1;
			Invalidate();
		}

		/// <summary>Drops an open editor (raising OnInplaceEditCancel) and the selection.</summary>
		public void ResetState()
		{
			EndEdit(false);
			ResetSelect();
		}

		internal void UpdateLayout()
		{
			Size size = new Size(ColumnLeft(Columns.Count), RowsTop + Items.Count * ItemHeight);
			if (AutoScrollMinSize != size)
				AutoScrollMinSize = size;
			Invalidate();
		}

		private int ColumnLeft(int column)
		{
			int x = 0;
			for (int c = 0; c < column; c++)
				x += Columns[c].Width;
			return x;
		}

		/// <summary>The column under client x, or with edge the column whose right border is within 3 pixels of x; -1 if none.</summary>
		private int ColumnAt(int x, bool edge)
		{
			x -= AutoScrollPosition.X;
			for (int c = 0; c < Columns.Count; c++)
			{
				x -= Columns[c].Width;
				if (edge ? Math.Abs(x) <= 3 : x < 0)
					return c;
			}
			return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			EndEdit(true);
			Focus();
			if (e.Button != MouseButtons.Left)
				return;
			if (e.Y < RowsTop)
			{
				resizeCol = AllowColumnResize ? ColumnAt(e.X, true) : -1;
				return;
			}
			int row = (e.Y - RowsTop - AutoScrollPosition.Y) / ItemHeight;
			int col = ColumnAt(e.X, false);
			if (row >= Items.Count || col < 0 || col >= Items[row].SubItems.Count)
				return;
			if (Selectable)
			{
				selectedRow = row;
				selectedCol = col;
				Invalidate();
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, new ClickEventArgs(row, col));
			}
			if (row < Items.Count && col < Columns.Count && col < Items[row].SubItems.Count
				&& Columns[col].ActivatedEmbeddedType != GLActivatedEmbeddedTypes.None && !Items[row].SubItems[col].ReadOnly)
				BeginEdit(row, col);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizeCol >= 0)
				Columns[resizeCol].Width = Math.Max(8, e.X - AutoScrollPosition.X - ColumnLeft(resizeCol));
			else
				Cursor = AllowColumnResize && e.Y < RowsTop && ColumnAt(e.X, true) >= 0 ? Cursors.VSplit : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			resizeCol = -1;
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Invalidate();
		}

		private void BeginEdit(int row, int col)
		{
			if (OnInplaceEditBegin != null)
				OnInplaceEditBegin(this, new InplaceEditBeginEventArgs());
			string text = Items[row].SubItems[col].Text;
			if (Columns[col].ActivatedEmbeddedType == GLActivatedEmbeddedTypes.ComboBox)
			{
				// The drop-down offers the texts already in the column.
				comboEditor.Items.Clear();
				foreach (GLItem item in Items)
					if (col < item.SubItems.Count && item.SubItems[col].Text.Length > 0 && !comboEditor.Items.Contains(item.SubItems[col].Text))
						comboEditor.Items.Add(item.SubItems[col].Text);
				editor = comboEditor;
			}
			else
				editor = textEditor;
			editRow = row;
			editCol = col;
			editor.Font = Font;
			editor.Text = text;
			editor.Bounds = new Rectangle(ColumnLeft(col) + AutoScrollPosition.X, RowsTop + row * ItemHeight + AutoScrollPosition.Y, Columns[col].Width, ItemHeight);
			editor.Visible = true;
			editor.BringToFront();
			editor.Focus();
			textEditor.SelectAll();
		}

		private void EditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape)
				return;
			e.Handled = e.SuppressKeyPress = true;
			EndEdit(e.KeyCode == Keys.Enter);
		}

		/// <summary>Closes the editor; on commit the typed text goes into the cell before OnInplaceEditEnd is raised.</summary>
		private void EndEdit(bool commit)
		{
			Control box = editor;
			if (box == null)
				return;
			editor = null;
			if (box.Focused)
				Focus();
			box.Visible = false;
			if (!commit)
			{
				if (OnInplaceEditCancel != null)
					OnInplaceEditCancel(this, new InplaceEditCancelEventArgs());
				return;
			}
			if (editRow < Items.Count && editCol < Items[editRow].SubItems.Count)
				Items[editRow].SubItems[editCol].Text = box.Text;
			if (OnInplaceEditEnd != null)
				OnInplaceEditEnd(this, new InplaceEditEndEventArgs(box.Text, editRow, editCol));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Point o = AutoScrollPosition;
			int width = ColumnLeft(Columns.Count), height = ClientSize.Height;
			int rowsEnd = Math.Min(height, RowsTop + o.Y + Items.Count * ItemHeight);
			int gridEnd = GridTypes == GLGridTypes.gridNormal ? height : rowsEnd;
			g.Clear(BackColor);
			for (int r = Math.Max(0, -o.Y / ItemHeight); r < Items.Count && RowsTop + o.Y + r * ItemHeight < height; r++)
			{
				int y = RowsTop + o.Y + r * ItemHeight;
				for (int c = 0, x = o.X; c < Columns.Count; x += Columns[c++].Width)
				{
					if (c >= Items[r].SubItems.Count)
						continue;
					GLSubItem cell = Items[r].SubItems[c];
					bool selected = r == selectedRow && (FullRowSelect || c == selectedCol);
					Color back = selected ? SelectionColor : !cell.BackColor.IsEmpty ? cell.BackColor
						: AlternatingColors && r % 2 == 1 ? AlternateBackground : BackColor;
					Rectangle bounds = new Rectangle(x, y, Columns[c].Width, ItemHeight);
					using (SolidBrush brush = new SolidBrush(back))
						g.FillRectangle(brush, bounds);
					DrawText(g, cell.Text, bounds, selected ? SelectedTextColor : cell.ForeColor.IsEmpty ? ForeColor : cell.ForeColor, Columns[c].TextAlignment);
					if (cell.ShowUnderLine)
						using (Pen pen = new Pen(cell.UnderLineColor))
							g.DrawLine(pen, x + 3, y + ItemHeight - 3, x + Columns[c].Width - 4, y + ItemHeight - 3);
				}
			}
			if (GridLineStyle != GLGridLineStyles.gridNone)
				using (Pen pen = new Pen(GridColor))
				{
					if (GridLineStyle == GLGridLineStyles.gridDashed)
						pen.DashStyle = DashStyle.Dash;
					if (GridLines != GLGridLines.gridVertical)
						for (int y = RowsTop + o.Y + ItemHeight - 1; y < gridEnd; y += ItemHeight)
							g.DrawLine(pen, o.X, y, o.X + width - 1, y);
					if (GridLines != GLGridLines.gridHorizontal)
						for (int c = 0, x = o.X; c < Columns.Count; c++)
						{
							x += Columns[c].Width;
							g.DrawLine(pen, x - 1, RowsTop, x - 1, gridEnd);
						}
				}
			if (HeaderVisible)
			{
				using (SolidBrush brush = new SolidBrush(ControlStyle == GLControlStyles.SuperFlat ? SuperFlatHeaderColor : SystemColors.Control))
					g.FillRectangle(brush, 0, 0, ClientSize.Width, HeaderHeight);
				for (int c = 0, x = o.X; c < Columns.Count; x += Columns[c++].Width)
				{
					DrawText(g, Columns[c].Text, new Rectangle(x, 0, Columns[c].Width, HeaderHeight), ForeColor, Columns[c].TextAlignment);
					g.DrawLine(SystemPens.ControlDark, x + Columns[c].Width - 1, 3, x + Columns[c].Width - 1, HeaderHeight - 4);
				}
				g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, ClientSize.Width, HeaderHeight - 1);
			}
			if (ShowBorder)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		private void DrawText(Graphics g, string text, Rectangle bounds, Color color, ContentAlignment alignment)
		{
			int a = (int)alignment;
			bounds.Inflate(-3, 0);
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			using (SolidBrush brush = new SolidBrush(color))
			{
				format.Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				g.DrawString(text ?? "", Font, brush, bounds, format);
			}
		}
	}
}
