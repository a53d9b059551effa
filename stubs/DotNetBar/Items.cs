// Stand-in for the DevComponents DotNetBar library: items (non-control parts) that an ItemPanel, Bar,
// tab strip or radial menu shows; each item measures and draws itself, the host calls it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class BaseItem : Component
	{
		string text = "";
		bool enabled = true, visible = true;
		SubItemsCollection subItems;
		internal SubItemsCollection Owner;

		public event EventHandler Click;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;

		public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
		public eItemAlignment ItemAlignment { get; set; }
		public bool Stretch { get; set; }
		public object Tag { get; set; }
		public string Text { get { return text; } set { text = value; Changed(); } }
		public string Tooltip { get; set; }
		public bool HasTooltip { get { return !string.IsNullOrEmpty(Tooltip); } }
		public bool Visible { get { return visible; } set { visible = value; Changed(); } }
		public string Name { get; set; }

		/// <summary>
		/// Sub-items never pop up here: a host lays them out right after their parent as ordinary
		/// items. DotNetBar's ButtonItem shows its sub-items as a popup menu instead.
		/// </summary>
		public SubItemsCollection SubItems
		{
			get
			{
				if (subItems == null)
				{
					subItems = new SubItemsCollection();
					subItems.OnChange += Changed;
				}
				return subItems;
			}
		}

		internal bool HasSubItems { get { return subItems != null && subItems.Count > 0; } }

		internal void Changed()
		{
			if (Owner != null)
				Owner.Changed();
		}

		internal virtual void PerformClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		internal void RaiseMouseEnter()
		{
			if (MouseEnter != null)
				MouseEnter(this, EventArgs.Empty);
		}

		internal void RaiseMouseLeave()
		{
			if (MouseLeave != null)
				MouseLeave(this, EventArgs.Empty);
		}

		internal virtual Size Measure(Graphics g, Font font)
		{
			Size size = TextRenderer.MeasureText(g, Text ?? "", font);
			return new Size(size.Width + 12 + Lead, Math.Max(size.Height, 16) + 8);
		}

		// Space before the text, for a glyph, check box or image.
		internal virtual int Lead { get { return 0; } }

		internal virtual void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			DrawFace(g, r, hot ? Color.FromArgb(60, SystemColors.Highlight) : Color.Empty, hot);
			DrawText(g, r, font);
		}

		internal void DrawFace(Graphics g, Rectangle r, Color back, bool border)
		{
			if (!back.IsEmpty)
				using (SolidBrush brush = new SolidBrush(back))
					g.FillRectangle(brush, r);
			if (border)
				g.DrawRectangle(SystemPens.Highlight, r.X, r.Y, r.Width - 1, r.Height - 1);
		}

		internal void DrawText(Graphics g, Rectangle r, Font font)
		{
			Rectangle t = new Rectangle(r.X + 6 + Lead, r.Y, r.Width - 6 - Lead, r.Height);
			TextRenderer.DrawText(g, Text ?? "", font, t, Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	// Ordered item list; OnChange tells the showing control to lay out again.
	public class SubItemsCollection : CollectionBase
	{
		internal Action OnChange;

		public BaseItem this[int index] { get { return (BaseItem)List[index]; } }

		public int Add(BaseItem item)
		{
			return List.Add(item);
		}

		public void AddRange(BaseItem[] items)
		{
			foreach (BaseItem item in items)
				List.Add(item);
		}

		internal bool Contains(BaseItem item)
		{
			return InnerList.Contains(item);
		}

		internal int IndexOf(BaseItem item)
		{
			return InnerList.IndexOf(item);
		}

		internal void Changed()
		{
			if (OnChange != null)
				OnChange();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((BaseItem)value).Owner = this;
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((BaseItem)value).Owner = null;
			Changed();
		}

		protected override void OnClear()
		{
			foreach (BaseItem item in InnerList)
				item.Owner = null;
		}

		protected override void OnClearComplete()
		{
			Changed();
		}
	}

	public class ButtonItem : BaseItem
	{
		bool isChecked;
		Image image;

		public bool AutoCheckOnClick { get; set; }
		public bool AutoCollapseOnClick { get; set; }
		public eButtonStyle ButtonStyle { get; set; }
		public string Category { get; set; }
		public eButtonColor ColorTable { get; set; }
		public eHotTrackingStyle HotTrackingStyle { get; set; }
		public Image Image { get { return image; } set { image = value; Changed(); } }
		public string OptionGroup { get; set; }
		/// <summary>
		/// Symbol is only stored, and a button here draws only its Image. DotNetBar draws the
		/// symbol as an icon on the button.
		/// </summary>
		public string Symbol { get; set; }

		// Checking a button of an option group unchecks the other buttons of that group.
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (value && !string.IsNullOrEmpty(OptionGroup) && Owner != null)
					foreach (BaseItem item in Owner)
					{
						ButtonItem other = item as ButtonItem;
						if (other != null && other != this && other.OptionGroup == OptionGroup)
							other.isChecked = false;
					}
				isChecked = value;
				Changed();
			}
		}

		internal override void PerformClick()
		{
			if (AutoCheckOnClick)
				Checked = string.IsNullOrEmpty(OptionGroup) ? !Checked : true;
			base.PerformClick();
		}

		internal override int Lead { get { return image == null ? 0 : 20; } }

		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			DrawFace(g, r, Checked ? Color.FromArgb(120, SystemColors.Highlight) : hot ? Color.FromArgb(60, SystemColors.Highlight) : SystemColors.Control, true);
			if (image != null)
				g.DrawImage(image, r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16);
			DrawText(g, r, font);
		}
	}

	public class LabelItem : BaseItem
	{
		Color backColor, symbolColor;
		string symbol;

		public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
		public eBorderType BorderType { get; set; }
		public string Description { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingTop { get; set; }
		public string Symbol { get { return symbol; } set { symbol = value; Changed(); } }
		public Color SymbolColor { get { return symbolColor; } set { symbolColor = value; Changed(); } }

		internal override int Lead { get { return string.IsNullOrEmpty(symbol) ? 0 : 16; } }

		internal override Size Measure(Graphics g, Font font)
		{
			Size size = base.Measure(g, font);
			return new Size(size.Width, size.Height + PaddingTop + PaddingBottom);
		}

		// The symbol (an icon-font code) is shown as a swatch of SymbolColor.
		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			// Every border type other than None gives the same one-pixel line, so RaisedInner
			// looks like SingleLine here. DotNetBar draws RaisedInner as a raised
			// three-dimensional border.
			DrawFace(g, r, backColor, BorderType != eBorderType.None);
			if (Lead > 0)
				using (SolidBrush brush = new SolidBrush(symbolColor.IsEmpty ? SystemColors.ControlText : symbolColor))
					g.FillRectangle(brush, r.X + 5, r.Y + (r.Height - 10) / 2, 10, 10);
			DrawText(g, r, font);
		}
	}

	public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

	public class CheckBoxChangeEventArgs : EventArgs
	{
	}

	public class CheckBoxItem : BaseItem
	{
		bool isChecked;

		public event CheckBoxChangeEventHandler CheckedChanged;

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				Changed();
				if (CheckedChanged != null)
					CheckedChanged(this, new CheckBoxChangeEventArgs());
			}
		}

		internal override void PerformClick()
		{
			Checked = !Checked;
			base.PerformClick();
		}

		internal override int Lead { get { return 16; } }

		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			base.Draw(g, r, font, hot);
			ControlPaint.DrawCheckBox(g, r.X + 4, r.Y + (r.Height - 13) / 2, 13, 13, isChecked ? ButtonState.Checked : ButtonState.Normal);
		}
	}

	// An item choice: a click drops its Items down as a menu; the chosen item is shown after the text.
	public class ComboBoxItem : BaseItem
	{
		int selectedIndex = -1;
		readonly ArrayList items = new ArrayList();

		public event EventHandler SelectedIndexChanged;

		public ArrayList Items { get { return items; } }

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (selectedIndex == value)
					return;
				selectedIndex = value;
				Changed();
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		internal override void PerformClick()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			for (int i = 0; i < items.Count; i++)
			{
				int index = i;
				menu.Items.Add(items[i].ToString(), null, delegate { SelectedIndex = index; });
			}
			menu.Closed += delegate { menu.BeginInvoke((MethodInvoker)menu.Dispose); };
			menu.Show(Cursor.Position);
			base.PerformClick();
		}

		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			base.Draw(g, r, font, hot);
			string chosen = selectedIndex >= 0 && selectedIndex < items.Count ? items[selectedIndex].ToString() : "[" + selectedIndex + "]";
			TextRenderer.DrawText(g, chosen + " \u25BE", font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
		}

		internal override Size Measure(Graphics g, Font font)
		{
			Size size = base.Measure(g, font);
			return new Size(size.Width + 80, size.Height);
		}
	}

	public class SwitchButtonItem : BaseItem
	{
		bool value;
		string onText = "ON", offText = "OFF";

		public event EventHandler ValueChanged;

		public int ButtonWidth { get; set; }
		public string OffText { get { return offText; } set { offText = value; Changed(); } }
		public string OnText { get { return onText; } set { onText = value; Changed(); } }

		public bool Value
		{
			get { return value; }
			set
			{
				if (this.value == value)
					return;
				this.value = value;
				Changed();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		internal override void PerformClick()
		{
			Value = !Value;
			base.PerformClick();
		}

		int SwitchWidth { get { return ButtonWidth > 0 ? ButtonWidth : 48; } }

		internal override Size Measure(Graphics g, Font font)
		{
			Size size = base.Measure(g, font);
			return new Size(size.Width + SwitchWidth + 4, size.Height);
		}

		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			base.Draw(g, r, font, hot);
			Rectangle s = new Rectangle(r.Right - SwitchWidth - 4, r.Y + 3, SwitchWidth, r.Height - 6);
			DrawFace(g, s, value ? Color.FromArgb(120, SystemColors.Highlight) : SystemColors.ControlDark, true);
			TextRenderer.DrawText(g, value ? onText : offText, font, s, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	// A tab of SuperTabControl; Checked marks the selected tab.
	public class SuperTabItem : BaseItem
	{
		bool isChecked;

		public Control AttachedControl { get; set; }
		public bool Checked { get { return isChecked; } set { isChecked = value; Changed(); } }

		public void Refresh()
		{
			Changed();
		}

		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			DrawFace(g, r, isChecked ? SystemColors.Window : hot ? Color.FromArgb(60, SystemColors.Highlight) : SystemColors.Control, true);
			DrawText(g, r, font);
		}
	}

	public class RadialMenuItem : BaseItem
	{
		public Image Image { get; set; }
	}
}
