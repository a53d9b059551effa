// Stand-in for GlacialList (GlacialComponents.Controls): the columns, rows and cells a GlacialList holds.
// A change to a cell or column repaints the list that holds it.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
	public enum SortTypes { None, InsertionSort, MergeSort, QuickSort }
	public enum GLGridLineStyles { gridNone = 0, gridDashed = 1, gridSolid = 2 }
	public enum GLGridLines { gridBoth = 0, gridVertical = 1, gridHorizontal = 2 }
	public enum GLGridTypes { gridNormal = 0, gridOnExists = 1 }
	public enum GLControlStyles { Normal = 0, SuperFlat = 1, XP = 2 }
	public enum GLActivatedEmbeddedTypes { None, UserType, TextBox, ComboBox, DateTimePicker }

	public class ClickEventArgs : EventArgs
	{
		internal ClickEventArgs(int itemIndex, int columnIndex)
		{
			ItemIndex = itemIndex;
			ColumnIndex = columnIndex;
		}

		public int ItemIndex { get; }
		public int ColumnIndex { get; }
	}

	public class GLColumn
	{
		internal GlacialList Owner;
		private string text = "";
		private int width = 100;

		public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
		public bool CheckBoxes { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string Name { get; set; }
		public bool NumericSort { get; set; }
		public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

		public string Text
		{
			get { return text; }
			set { text = value; if (Owner != null) Owner.UpdateLayout(); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; if (Owner != null) Owner.UpdateLayout(); }
		}
	}

	public class GLItem
	{
		internal GlacialList Owner;

		internal GLItem()
		{
			SubItems = new GLSubItemCollection(this);
		}

		public GLSubItemCollection SubItems { get; }
	}

	public class GLSubItem
	{
		internal GLItem Item;
		private string text = "";
		private Color backColor, foreColor, underLineColor;
		private bool showUnderLine;

		public object Tag { get; set; }
		public bool Checked { get; set; }
		public bool ReadOnly { get; set; }
		public bool IsReadonly { get { return ReadOnly; } set { ReadOnly = value; } }
		public string Text { get { return text; } set { text = value; Changed(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(); } }
		public bool ShowUnderLine { get { return showUnderLine; } set { showUnderLine = value; Changed(); } }
		public Color UnderLineColor { get { return underLineColor; } set { underLineColor = value; Changed(); } }

		private void Changed()
		{
			if (Item != null && Item.Owner != null)
				Item.Owner.Invalidate();
		}
	}

	public class GLColumnCollection : CollectionBase
	{
		private readonly GlacialList owner;

		internal GLColumnCollection(GlacialList owner)
		{
			this.owner = owner;
		}

		public GLColumn this[int index] { get { return (GLColumn)List[index]; } }

		public GLColumn Add(string text, int width, HorizontalAlignment alignment)
		{
			GLColumn column = new GLColumn();
			column.Text = text;
			column.Width = width;
			column.TextAlignment = alignment == HorizontalAlignment.Left ? ContentAlignment.MiddleLeft
				: alignment == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
			List.Add(column);
			return column;
		}

		public void AddRange(GLColumn[] columns)
		{
			foreach (GLColumn column in columns)
				List.Add(column);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GLColumn)value).Owner = owner;
			owner.UpdateLayout();
		}

		protected override void OnRemoveComplete(int index, object value) { owner.ResetState(); owner.UpdateLayout(); }
		protected override void OnClearComplete() { owner.ResetState(); owner.UpdateLayout(); }
	}

	public class GLItemCollection : CollectionBase
	{
		private readonly GlacialList owner;

		internal GLItemCollection(GlacialList owner)
		{
			this.owner = owner;
		}

		public GLItem this[int index] { get { return (GLItem)List[index]; } }

		/// <summary>Adds a row whose cell 0 holds text; further cells are appended by SubItems.Add.</summary>
		public GLItem Add(string text)
		{
			GLItem item = new GLItem();
			item.SubItems.Add(text);
			List.Add(item);
			return item;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GLItem)value).Owner = owner;
			owner.UpdateLayout();
		}

		protected override void OnRemoveComplete(int index, object value) { owner.ResetState(); owner.UpdateLayout(); }
		protected override void OnClearComplete() { owner.ResetState(); owner.UpdateLayout(); }
	}

	public class GLSubItemCollection : CollectionBase
	{
		private readonly GLItem item;

		internal GLSubItemCollection(GLItem item)
		{
			this.item = item;
		}

		public GLSubItem this[int index] { get { return (GLSubItem)List[index]; } }

		public GLSubItem Add(string text)
		{
			GLSubItem subItem = new GLSubItem();
			subItem.Text = text;
			List.Add(subItem);
			return subItem;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GLSubItem)value).Item = item;
			if (item.Owner != null)
				item.Owner.Invalidate();
		}
	}
}
