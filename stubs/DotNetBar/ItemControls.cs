// Stand-in for the DevComponents DotNetBar library: controls that show items (BaseItem) and let the
// user click them. BaseItemControl lays the items out in rows or columns and passes clicks and hover on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class BaseItemControl : Control
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();
		readonly ToolTip tip = new ToolTip();
		readonly List<BaseItem> shown = new List<BaseItem>();
		readonly List<Rectangle> bounds = new List<Rectangle>();
		BaseItem hot;
		internal readonly SubItemsCollection HostedItems;
		internal bool Horizontal;
		// Replaces the item's own click handling (tab strips select the tab).
		internal Action<BaseItem> ItemClick;

		public BaseItemControl()
			: this(new SubItemsCollection())
		{
		}

		internal BaseItemControl(SubItemsCollection items)
		{
			HostedItems = items;
			items.OnChange += Invalidate;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
		}

		/// <summary>
		/// BackgroundStyle and Style are only stored, and painting here never reads them: the
		/// background is plain BackColor. In DotNetBar, the background style decides how the
		/// control's background is drawn.
		/// </summary>
		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
		public eDotNetBarStyle Style { get; set; }

		void Arrange(Graphics g)
		{
			shown.Clear();
			bounds.Clear();
			Point at = new Point(2, 2);
			int line = 0;
			Arrange(g, HostedItems, ref at, ref line);
		}

		void Arrange(Graphics g, SubItemsCollection items, ref Point at, ref int line)
		{
			foreach (BaseItem item in items)
			{
				if (!item.Visible)
					continue;
				Size size = item.Measure(g, Font);
				Rectangle r;
				if (Horizontal)
				{
					if (at.X > 2 && at.X + size.Width > ClientSize.Width)
						at = new Point(2, at.Y + line + 2);
					r = new Rectangle(at, size);
					at.X += size.Width + 2;
					line = Math.Max(line, size.Height);
				}
				else
				{
					r = new Rectangle(at.X, at.Y, Math.Max(size.Width, ClientSize.Width - 4), size.Height);
					at.Y += size.Height + 2;
				}
				shown.Add(item);
				bounds.Add(r);
				if (item.HasSubItems)
					Arrange(g, item.SubItems, ref at, ref line);
			}
		}

		BaseItem HitTest(Point p)
		{
			for (int i = 0; i < shown.Count; i++)
				if (bounds[i].Contains(p))
					return shown[i];
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Arrange(e.Graphics);
			for (int i = 0; i < shown.Count; i++)
				shown[i].Draw(e.Graphics, bounds[i], Font, shown[i] == hot);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetHot(HitTest(e.Location));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetHot(null);
		}

		void SetHot(BaseItem item)
		{
			if (item == hot)
				return;
			BaseItem old = hot;
			hot = item;
			if (old != null)
				old.RaiseMouseLeave();
			if (item != null)
				item.RaiseMouseEnter();
			tip.SetToolTip(this, item == null ? null : item.Tooltip);
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			BaseItem item = HitTest(e.Location);
			if (item == null || !item.Enabled || e.Button != MouseButtons.Left)
				return;
			if (ItemClick != null)
				ItemClick(item);
			else
				item.PerformClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tip.Dispose();
			base.Dispose(disposing);
		}
	}

	public class ItemControl : BaseItemControl
	{
		public bool ContainerControlProcessDialogKey { get; set; }
		/// <summary>
		/// DragDropSupport is only stored, so items cannot be dragged here. In DotNetBar, setting
		/// it turns on dragging and dropping of the control's items.
		/// </summary>
		public bool DragDropSupport { get; set; }
	}

	public class ItemPanelBase : ItemControl
	{
		/// <summary>
		/// AutoScroll is only stored. Items that do not fit are drawn past the client edge with no
		/// scroll bar, whereas DotNetBar's ItemPanel scrolls its content when this is set.
		/// </summary>
		public bool AutoScroll { get; set; }
		public string LicenseKey { get; set; }
	}

	// Items listed top to bottom, or left to right (wrapping) when the orientation is horizontal.
	public class ItemPanel : ItemPanelBase
	{
		public SubItemsCollection Items { get { return HostedItems; } }

		public eOrientation LayoutOrientation
		{
			get { return Horizontal ? eOrientation.Horizontal : eOrientation.Vertical; }
			set { Horizontal = value == eOrientation.Horizontal; Invalidate(); }
		}
	}

	// A tool bar: items left to right.
	public class Bar : BaseItemControl
	{
		public Bar()
		{
			Horizontal = true;
			BackColor = SystemColors.Control;
		}

		public bool AntiAlias { get; set; }
		public SubItemsCollection Items { get { return HostedItems; } }
		public bool Stretch { get; set; }
	}

	// A round button; open, it pops its items up as a menu whose entries raise the items' Click.
	public class RadialMenu : Control
	{
		readonly SubItemsCollection items = new SubItemsCollection();
		ContextMenuStrip menu;

		public RadialMenu()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public SubItemsCollection Items { get { return items; } }
		public string Symbol { get; set; }

		public bool IsOpen
		{
			get { return menu != null; }
			set
			{
				if (value == IsOpen)
					return;
				if (!value)
				{
					menu.Close();
					return;
				}
				menu = new ContextMenuStrip();
				foreach (BaseItem item in items)
				{
					BaseItem clicked = item;
					RadialMenuItem radial = item as RadialMenuItem;
					ToolStripMenuItem entry = new ToolStripMenuItem(item.Text, radial == null ? null : radial.Image, delegate { clicked.PerformClick(); });
					entry.Enabled = item.Enabled;
					entry.Visible = item.Visible;
					menu.Items.Add(entry);
				}
				// Not disposed: under Mono a menu closed by IsOpen = false keeps the keyboard until the next click.
				menu.Closed += delegate { menu = null; };
				menu.Show(this, new Point(Width / 2, Height / 2));
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			IsOpen = !IsOpen;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int d = Math.Min(Width, Height) - 2;
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			e.Graphics.FillEllipse(SystemBrushes.Highlight, (Width - d) / 2, (Height - d) / 2, d, d);
			e.Graphics.FillEllipse(SystemBrushes.Window, Width / 2 - d / 6, Height / 2 - d / 6, d / 3, d / 3);
		}
	}
}
