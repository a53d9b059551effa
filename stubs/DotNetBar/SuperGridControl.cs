// Stand-in for the DevComponents DotNetBar library: the SuperGrid view. It draws the panel tree as lines
// (caption, column header, rows, nested panels under expanded rows, insert row), selects rows or cells on
// click, expands on the +/- box, edits a cell on double-click, inserts and deletes rows by key.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
	public class SuperGridControl : Control
	{
		enum LineKind { Caption, Header, Body, Insert }

		class Line
		{
			internal GridPanel Panel;
			internal GridRow Row;
			internal LineKind Kind;
			internal int Depth, Top, Height, Index;
		}

		const int Indent = 16;
		readonly GridPanel primaryGrid = new GridPanel();
		readonly ExpressionColors filterExprColors = new ExpressionColors();
		/// <summary>
		/// Only a vertical scroll bar exists in this stub, so lines wider than the control are cut
		/// off on the right; SuperGrid also scrolls horizontally.
		/// </summary>
		readonly VScrollBar scroll = new VScrollBar();
		/// <summary>
		/// Every cell is edited in this one plain TextBox, and Commit stores the text back as a
		/// string whatever the cell held before; SuperGrid chooses an editor for each column.
		/// </summary>
		readonly TextBox editor = new TextBox();
		readonly List<Line> lines = new List<Line>();
		GridCell editing;
		GridPanel current;

		public event EventHandler<GridEditEventArgs> EndEdit;
		public event EventHandler<GridEventArgs> SelectionChanged;
		public event EventHandler<GridAfterExpandEventArgs> AfterExpand;

		public SuperGridControl()
		{
			primaryGrid.Owner = this;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			scroll.Dock = DockStyle.Right;
			scroll.Visible = false;
			scroll.ValueChanged += delegate { Invalidate(); };
			editor.Visible = false;
			editor.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				{
					Commit(e.KeyCode == Keys.Enter);
					Focus();
					e.Handled = true;
				}
			};
			editor.Leave += delegate { Commit(true); };
			Controls.Add(scroll);
			Controls.Add(editor);
		}

		public ExpressionColors FilterExprColors { get { return filterExprColors; } }
		public string LicenseKey { get; set; }
		public GridPanel PrimaryGrid { get { return primaryGrid; } }

		internal void RaiseSelectionChanged(GridPanel panel)
		{
			current = panel;
			if (SelectionChanged != null)
				SelectionChanged(this, new GridEventArgs(panel));
		}

		internal void RaiseAfterExpand(GridContainer container)
		{
			if (AfterExpand != null)
				AfterExpand(this, new GridAfterExpandEventArgs(container));
		}

		void Build()
		{
			lines.Clear();
			int top = 0;
			AddPanel(primaryGrid, 0, ref top);
			int view = Math.Max(1, ClientSize.Height);
			bool needed = top > view;
			if (scroll.Visible != needed)
				scroll.Visible = needed;
			if (!needed)
				scroll.Value = 0;
			else if (scroll.Maximum != top || scroll.LargeChange != view)
			{
				scroll.Maximum = top;
				scroll.LargeChange = view;
				scroll.SmallChange = Font.Height + 8;
				scroll.Value = Math.Min(scroll.Value, top - view);
			}
		}

		int RowHeight(GridPanel panel)
		{
			return panel.DefaultRowHeight > 0 ? panel.DefaultRowHeight : Font.Height + 8;
		}

		void AddLine(GridPanel panel, GridRow row, LineKind kind, int depth, int height, int index, ref int top)
		{
			Line line = new Line();
			line.Panel = panel;
			line.Row = row;
			line.Kind = kind;
			line.Depth = depth;
			line.Top = top;
			line.Height = height;
			line.Index = index;
			lines.Add(line);
			top += height;
		}

		void AddPanel(GridPanel panel, int depth, ref int top)
		{
			int height = RowHeight(panel);
			if (panel.Caption != null)
				AddLine(panel, null, LineKind.Caption, depth, height, 0, ref top);
			if (panel.Columns.Count > 0)
				AddLine(panel, null, LineKind.Header, depth, panel.ColumnHeader.RowHeight > 0 ? panel.ColumnHeader.RowHeight : height, 0, ref top);
			AddRows(panel, panel, depth, ref top);
			if (panel.ShowInsertRow && panel.AllowRowInsert)
				AddLine(panel, null, LineKind.Insert, depth, height, 0, ref top);
		}

		void AddRows(GridPanel panel, GridContainer container, int depth, ref int top)
		{
			int index = 0;
			foreach (GridElement item in container.Rows)
			{
				GridRow row = item as GridRow;
				if (row == null)
				{
					if (item is GridPanel)
						AddPanel((GridPanel)item, depth + 1, ref top);
					continue;
				}
				if (row.IsDeleted)
					continue;
				AddLine(panel, row, LineKind.Body, depth, RowHeight(panel), index++, ref top);
				if (row.Expanded)
					AddRows(panel, row, depth + 1, ref top);
			}
		}

		int Offset { get { return scroll.Visible ? scroll.Value : 0; } }

		Line LineAt(int y)
		{
			foreach (Line line in lines)
				if (y + Offset >= line.Top && y + Offset < line.Top + line.Height)
					return line;
			return null;
		}

		int CellsLeft(Line line)
		{
			return (line.Depth + 1) * Indent + (line.Panel.ShowRowHeaders ? line.Panel.RowHeaderWidth : 0);
		}

		int CellWidth(GridPanel panel, int index)
		{
			return index < panel.Columns.Count ? panel.Columns.Get(index).Width : 100;
		}

		int CellCount(Line line)
		{
			return Math.Max(line.Panel.Columns.Count, line.Row == null ? 1 : line.Row.Cells.Count);
		}

		Rectangle CellBounds(Line line, int index)
		{
			int x = CellsLeft(line);
			for (int i = 0; i < index; i++)
				x += CellWidth(line.Panel, i);
			return new Rectangle(x, line.Top - Offset, CellWidth(line.Panel, index), line.Height);
		}

		int CellAt(Line line, int x)
		{
			for (int i = 0; i < CellCount(line); i++)
				if (CellBounds(line, i).Contains(x, line.Top - Offset))
					return i;
			return -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Build();
			Graphics g = e.Graphics;
			foreach (Line line in lines)
			{
				int y = line.Top - Offset;
				if (y + line.Height < 0 || y > ClientSize.Height)
					continue;
				int left = line.Depth * Indent + Indent;
				int right = CellBounds(line, CellCount(line) - 1).Right;
				Rectangle whole = new Rectangle(left, y, right - left, line.Height);
				if (line.Kind == LineKind.Caption)
				{
					g.FillRectangle(SystemBrushes.ControlLight, whole);
					TextRenderer.DrawText(g, line.Panel.Caption.Text, Font, whole, ForeColor, Flags(line.Panel.DefaultVisualStyles.CaptionStyles.Default.Alignment));
					continue;
				}
				if (line.Panel.ShowRowHeaders)
					DrawRowHeader(g, line, new Rectangle(left, y, line.Panel.RowHeaderWidth, line.Height));
				if (line.Kind == LineKind.Body && line.Row.Rows.Count > 0)
					DrawExpander(g, line.Row.Expanded, new Rectangle(left - Indent + 3, y + (line.Height - 9) / 2, 9, 9));
				for (int i = 0; i < CellCount(line); i++)
					DrawCell(g, line, i, CellBounds(line, i));
			}
		}

		static TextFormatFlags Flags(Alignment alignment)
		{
			return TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (alignment == Alignment.MiddleCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
		}

		void DrawRowHeader(Graphics g, Line line, Rectangle r)
		{
			g.FillRectangle(SystemBrushes.Control, r);
			g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			string text = line.Kind == LineKind.Header ? line.Panel.ColumnHeader.RowHeaderText : line.Kind == LineKind.Insert ? "*" : line.Panel.ShowRowGridIndex ? (line.Index + 1).ToString() : "";
			if (line.Kind == LineKind.Body && line.Panel.ActiveRow == line.Row)
				g.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(r.X + 3, r.Y + r.Height / 2 - 4), new Point(r.X + 7, r.Y + r.Height / 2), new Point(r.X + 3, r.Y + r.Height / 2 + 4) });
			TextRenderer.DrawText(g, text, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
		}

		static void DrawExpander(Graphics g, bool expanded, Rectangle r)
		{
			g.FillRectangle(SystemBrushes.Window, r);
			g.DrawRectangle(SystemPens.ControlDarkDark, r);
			g.DrawLine(SystemPens.ControlText, r.X + 2, r.Y + 4, r.Right - 2, r.Y + 4);
			if (!expanded)
				g.DrawLine(SystemPens.ControlText, r.X + 4, r.Y + 2, r.X + 4, r.Bottom - 2);
		}

		void DrawCell(Graphics g, Line line, int index, Rectangle r)
		{
			GridPanel panel = line.Panel;
			if (line.Kind == LineKind.Header)
			{
				g.FillRectangle(SystemBrushes.Control, r);
				g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				string header = index < panel.Columns.Count ? panel.Columns.Get(index).HeaderText : "";
				TextRenderer.DrawText(g, header, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
				return;
			}
			GridCell cell = line.Row != null && index < line.Row.Cells.Count ? line.Row.Cells[index] : null;
			bool selected = cell != null && (panel.SelectedRows.Contains(line.Row) || panel.SelectedCells.Contains(cell));
			CellVisualStyle style = cell == null ? null : selected ? cell.CellStyles.Selected : cell.CellStyles.Default;
			Color back = style != null && style.Background != null ? style.Background.Color : selected ? SystemColors.Highlight : panel.UseAlternateRowStyle && line.Index % 2 == 1 ? Color.FromArgb(242, 245, 250) : BackColor;
			Color text = selected && (style == null || style.Background == null) ? SystemColors.HighlightText : cell != null && !cell.CellStyles.Default.TextColor.IsEmpty ? cell.CellStyles.Default.TextColor : ForeColor;
			using (SolidBrush brush = new SolidBrush(back))
				g.FillRectangle(brush, r);
			if (cell != null && cell.Value != null)
				TextRenderer.DrawText(g, cell.Value.ToString(), Font, new Rectangle(r.X + 3, r.Y, r.Width - 6, r.Height), text, Flags(cell.CellStyles.Default.Alignment));
			if (panel.GridLines != GridLines.None)
				g.DrawLine(SystemPens.ControlLight, r.X, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			if (panel.GridLines == GridLines.Both)
				g.DrawLine(SystemPens.ControlLight, r.Right - 1, r.Y, r.Right - 1, r.Bottom - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			Commit(true);
			Build();
			Line line = LineAt(e.Y);
			if (line == null || e.Button != MouseButtons.Left)
				return;
			if (line.Kind == LineKind.Insert)
				InsertRow(line.Panel, line.Panel.Rows.Count);
			if (line.Kind != LineKind.Body)
				return;
			if (line.Row.Rows.Count > 0 && e.X >= line.Depth * Indent && e.X < (line.Depth + 1) * Indent)
			{
				line.Row.Expanded = !line.Row.Expanded;
				return;
			}
			int index = CellAt(line, e.X);
			line.Panel.Select(line.Row, index < 0 || index >= line.Row.Cells.Count ? null : line.Row.Cells[index], (ModifierKeys & Keys.Control) != 0);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Line line = LineAt(e.Y);
			if (line != null && line.Kind == LineKind.Body)
				BeginEdit(line.Row, CellAt(line, e.X));
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (scroll.Visible)
				scroll.Value = Math.Max(0, Math.Min(scroll.Maximum - scroll.LargeChange, scroll.Value - e.Delta / 120 * scroll.SmallChange * 3));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Only Up and Down are taken as navigation keys here, and they move the selection row
			// by row within the current panel; SuperGrid also moves between cells with Left and
			// Right.
			return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			GridPanel panel = current ?? primaryGrid;
			GridRow active = panel.ActiveRow as GridRow;
			GridItemsCollection rows = active != null && active.Parent is GridContainer ? ((GridContainer)active.Parent).Rows : panel.Rows;
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				Build();
				int at = lines.FindIndex(delegate(Line line) { return line.Row == active; }), step = e.KeyCode == Keys.Up ? -1 : 1;
				for (int i = at + step; at >= 0 && i >= 0 && i < lines.Count; i += step)
					if (lines[i].Kind == LineKind.Body && lines[i].Panel == panel)
					{
						panel.Select(lines[i].Row, null, false);
						ScrollTo(lines[i].Row);
						break;
					}
			}
			else if (e.KeyCode == Keys.Insert && panel.AllowRowInsert)
				InsertRow(panel, active == null ? rows.Count : rows.IndexOf(active));
			else if (e.KeyCode == Keys.Delete && panel.AllowRowDelete)
			{
				foreach (GridRow row in panel.SelectedRows.ToArray())
				{
					row.IsDeleted = true;
					panel.Unselect(row);
				}
				Invalidate();
			}
			else if (e.KeyCode == Keys.F2 && active != null)
				BeginEdit(active, 0);
		}

		// Adds an empty row (one cell per column) at the index, selects it and edits its first cell.
		void InsertRow(GridPanel panel, int index)
		{
			List<GridCell> cells = new List<GridCell>();
			for (int i = 0; i < Math.Max(1, panel.Columns.Count); i++)
				cells.Add(new GridCell(null));
			GridRow row = new GridRow(cells);
			panel.Rows.Insert(index, row);
			panel.Select(row, null, false);
			BeginEdit(row, 0);
		}

		void BeginEdit(GridRow row, int index)
		{
			GridPanel panel = row.GridPanel;
			GridColumn column = index < panel.Columns.Count ? panel.Columns.Get(index) : null;
			if (index < 0 || index >= row.Cells.Count || !panel.AllowEdit || panel.ReadOnly || row.ReadOnly || (column != null && (!column.AllowEdit || column.ReadOnly)))
				return;
			ScrollTo(row);
			Line line = lines.Find(delegate(Line l) { return l.Row == row; });
			if (line == null)
				return;
			editing = row.Cells[index];
			editor.Bounds = CellBounds(line, index);
			editor.Text = editing.Value == null ? "" : editing.Value.ToString();
			editor.Visible = true;
			editor.Focus();
			editor.SelectAll();
		}

		void Commit(bool keep)
		{
			GridCell cell = editing;
			if (cell == null)
				return;
			editing = null;
			editor.Visible = false;
			if (!keep)
				return;
			cell.Value = editor.Text;
			if (EndEdit != null)
				EndEdit(this, new GridEditEventArgs());
		}

		internal void ScrollTo(GridElement element)
		{
			Build();
			Line line = lines.Find(delegate(Line l) { return l.Row == element || (l.Row == null && l.Panel == element); });
			if (line == null || !scroll.Visible)
				return;
			if (line.Top < scroll.Value)
				scroll.Value = line.Top;
			else if (line.Top + line.Height > scroll.Value + ClientSize.Height)
				scroll.Value = Math.Min(scroll.Maximum - scroll.LargeChange, line.Top + line.Height - ClientSize.Height);
			Invalidate();
		}
	}
}
