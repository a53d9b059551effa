// Stand-in for the DevComponents DotNetBar library: the SuperGrid model. Panels hold columns and rows,
// rows hold cells and may hold nested panels; a panel keeps its selection and active row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
	public enum ColumnHeaderClickBehavior { None }

	public enum GridLines { None, Horizontal, Both }

	public enum SelectionGranularity { Row, Cell }

	public class GridElement
	{
		internal GridElement Parent;

		public object Tag { get; set; }

		// The panel the element belongs to; a panel answers itself.
		public GridPanel GridPanel { get { return this as GridPanel ?? (Parent == null ? null : Parent.GridPanel); } }

		internal virtual SuperGridControl SuperGrid { get { return Parent == null ? null : Parent.SuperGrid; } }

		internal void Redraw()
		{
			SuperGridControl grid = SuperGrid;
			if (grid != null)
				grid.Invalidate();
		}
	}

	public class GridContainer : GridElement
	{
		readonly GridItemsCollection rows;
		bool expanded;

		internal GridContainer()
		{
			rows = new GridItemsCollection(this);
		}

		public GridItemsCollection Rows { get { return rows; } }
		public bool ReadOnly { get; set; }

		// Expanding a row shows its nested rows and panels.
		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value)
					return;
				expanded = value;
				SuperGridControl grid = SuperGrid;
				if (grid == null)
					return;
				grid.Invalidate();
				// Only a row with rows under it has something to expand.
				if (value && rows.Count > 0)
					grid.RaiseAfterExpand(this);
			}
		}

		public void CollapseAll()
		{
			ExpandRows(false);
		}

		internal void ExpandRows(bool value)
		{
			foreach (GridElement item in rows)
			{
				if (item is GridRow)
					((GridRow)item).Expanded = value;
				if (item is GridContainer)
					((GridContainer)item).ExpandRows(value);
			}
		}

		internal void ClearSelection()
		{
			if (this is GridPanel)
				((GridPanel)this).ClearLists();
			foreach (GridElement item in rows)
				if (item is GridContainer)
					((GridContainer)item).ClearSelection();
		}

		// Expands the rows above it and scrolls it into view.
		public void EnsureVisible()
		{
			for (GridElement up = Parent; up != null; up = up.Parent)
				if (up is GridRow)
					((GridRow)up).Expanded = true;
			SuperGridControl grid = SuperGrid;
			if (grid != null)
				grid.ScrollTo(this);
		}
	}

	// Rows of a panel or a row: GridRow items, or a GridPanel nested under a row.
	public class GridItemsCollection : CollectionBase
	{
		readonly GridContainer owner;

		internal GridItemsCollection(GridContainer owner)
		{
			this.owner = owner;
		}

		public GridElement this[int index] { get { return (GridElement)List[index]; } }

		public void Add(GridElement item)
		{
			List.Add(item);
		}

		internal void Insert(int index, GridElement item)
		{
			List.Insert(index, item);
		}

		internal int IndexOf(GridElement item)
		{
			return InnerList.IndexOf(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GridElement)value).Parent = owner;
			owner.Redraw();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Drop((GridElement)value);
			owner.Redraw();
		}

		protected override void OnClear()
		{
			foreach (GridElement item in InnerList)
				Drop(item);
		}

		protected override void OnClearComplete()
		{
			owner.Redraw();
		}

		void Drop(GridElement item)
		{
			GridPanel panel = owner.GridPanel;
			if (panel != null)
				panel.Unselect(item);
			item.Parent = null;
		}
	}

	public class GridPanel : GridContainer
	{
		internal SuperGridControl Owner;
		internal readonly List<GridRow> SelectedRows = new List<GridRow>();
		internal readonly List<GridCell> SelectedCells = new List<GridCell>();
		readonly GridColumnCollection columns;
		readonly GridColumnHeader columnHeader = new GridColumnHeader();
		readonly DefaultVisualStyles defaultVisualStyles = new DefaultVisualStyles();
		GridContainer activeRow;
		GridCaption caption;

		public GridPanel()
		{
			columns = new GridColumnCollection(this);
			columnHeader.Parent = this;
			AllowEdit = true;
			ShowRowHeaders = true;
			RowHeaderWidth = 20;
			GridLines = GridLines.Both;
		}

		internal override SuperGridControl SuperGrid { get { return Owner ?? base.SuperGrid; } }

		public GridContainer ActiveRow { get { return activeRow; } }
		public bool AllowEdit { get; set; }
		public bool AllowRowDelete { get; set; }
		public bool AllowRowInsert { get; set; }
		public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; }
		public GridColumnHeader ColumnHeader { get { return columnHeader; } }
		public GridColumnCollection Columns { get { return columns; } }
		public int DefaultRowHeight { get; set; }
		public DefaultVisualStyles DefaultVisualStyles { get { return defaultVisualStyles; } }
		public GridLines GridLines { get; set; }
		public bool MultiSelect { get; set; }
		public int RowHeaderWidth { get; set; }
		public SelectionGranularity SelectionGranularity { get; set; }
		public bool ShowInsertRow { get; set; }
		public bool ShowRowGridIndex { get; set; }
		public bool ShowRowHeaders { get; set; }
		public bool UseAlternateRowStyle { get; set; }
		public int SelectedCellCount { get { return SelectedCells.Count; } }
		public int SelectedRowCount { get { return SelectedRows.Count; } }

		public GridCaption Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				if (value != null)
					value.Parent = this;
				Redraw();
			}
		}

		// Clears the selection and the active row; the rows stay.
		public void ClearAll()
		{
			ClearLists();
			Redraw();
		}

		public void ClearSelectedRows()
		{
			SelectedRows.Clear();
			Redraw();
		}

		public void ExpandAll()
		{
			ExpandRows(true);
		}

		public void InvalidateRender()
		{
			Redraw();
		}

		public void SetActiveRow(GridRow row)
		{
			Select(row, null, false);
		}

		internal void ClearLists()
		{
			SelectedRows.Clear();
			SelectedCells.Clear();
			activeRow = null;
		}

		// Makes the row active and selects it (or the cell, when the granularity is Cell). Unless the
		// selection is extended, every other selection in the grid is cleared first.
		internal void Select(GridRow row, GridCell cell, bool extend)
		{
			SuperGridControl grid = SuperGrid;
			if (!extend || !MultiSelect)
			{
				if (grid != null)
					grid.PrimaryGrid.ClearSelection();
				ClearLists();
			}
			activeRow = row;
			if (row != null && SelectionGranularity == SelectionGranularity.Cell && cell != null)
			{
				if (cell.AllowSelection && !SelectedCells.Contains(cell))
					SelectedCells.Add(cell);
			}
			else if (row != null && !SelectedRows.Contains(row))
				SelectedRows.Add(row);
			Redraw();
			if (grid != null)
				grid.RaiseSelectionChanged(this);
		}

		internal void Unselect(GridElement item)
		{
			GridRow row = item as GridRow;
			if (row == null)
				return;
			SelectedRows.Remove(row);
			SelectedCells.RemoveAll(delegate(GridCell cell) { return cell.Parent == row; });
			if (activeRow == row)
				activeRow = null;
		}
	}

	public class GridRow : GridContainer
	{
		readonly GridCellCollection cells = new GridCellCollection();

		// The cells are copied: callers refill their list for the next row.
		public GridRow(IEnumerable<GridCell> cells)
		{
			foreach (GridCell cell in cells)
			{
				cell.Parent = this;
				this.cells.Add(cell);
			}
		}

		public GridCellCollection Cells { get { return cells; } }
		public bool IsDeleted { get; internal set; }
	}

	public class GridCellCollection : CollectionBase
	{
		public GridCell this[int index] { get { return (GridCell)List[index]; } }

		internal void Add(GridCell cell)
		{
			List.Add(cell);
		}
	}

	public class GridCell : GridElement
	{
		readonly CellVisualStyles cellStyles = new CellVisualStyles();
		object value;

		public GridCell(object value)
		{
			this.value = value;
			AllowSelection = true;
		}

		public bool AllowSelection { get; set; }
		public CellVisualStyles CellStyles { get { return cellStyles; } }
		public object Value { get { return value; } set { this.value = value; Redraw(); } }
	}

	public class GridTextRow : GridElement
	{
		string text;

		public string Text { get { return text; } set { text = value; Redraw(); } }
	}

	public class GridCaption : GridTextRow
	{
	}

	public class GridColumn : GridElement
	{
		public GridColumn()
		{
			AllowEdit = true;
			Width = 100;
		}

		public bool AllowEdit { get; set; }
		public CellHighlightMode CellHighlightMode { get; set; }
		public string DataPropertyName { get; set; }
		public int FillWeight { get; set; }
		public string HeaderText { get; set; }
		public int MinimumWidth { get; set; }
		public string Name { get; set; }
		public bool ReadOnly { get; set; }
		public string ToolTip { get; set; }
		public int Width { get; set; }
	}

	public class GridColumnCollection : CollectionBase
	{
		readonly GridPanel owner;

		internal GridColumnCollection(GridPanel owner)
		{
			this.owner = owner;
		}

		internal GridColumn Get(int index)
		{
			return (GridColumn)InnerList[index];
		}

		public int Add(GridColumn column)
		{
			column.Parent = owner;
			int index = List.Add(column);
			owner.Redraw();
			return index;
		}
	}

	public class GridColumnHeader : GridElement
	{
		public int RowHeight { get; set; }
		public string RowHeaderText { get; set; }
	}

	public class GridEditEventArgs : EventArgs
	{
	}

	public class GridEventArgs : EventArgs
	{
		readonly GridPanel gridPanel;

		internal GridEventArgs(GridPanel gridPanel)
		{
			this.gridPanel = gridPanel;
		}

		public GridPanel GridPanel { get { return gridPanel; } }
	}

	public class GridAfterExpandEventArgs : EventArgs
	{
		readonly GridContainer gridContainer;

		internal GridAfterExpandEventArgs(GridContainer gridContainer)
		{
			this.gridContainer = gridContainer;
		}

		public GridContainer GridContainer { get { return gridContainer; } }
	}

	public class ExpressionColors
	{
		public Color SysFunction { get; set; }
	}
}
