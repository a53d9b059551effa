// Stand-in for the DevComponents DotNetBar library: tab controls. A strip of tab items on top; the page
// of the selected tab is shown, the other pages are hidden.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	/// <summary>
	/// Carries no data in this stub; DotNetBar's event arguments carry the previously selected tab
	/// and the newly selected one.
	/// </summary>
	public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
	{
	}

	public class SuperTabControlBox
	{
		readonly object closeBox = new ButtonItem(), menuBox = new ButtonItem();

		public object CloseBox { get { return closeBox; } }
		public object MenuBox { get { return menuBox; } }
	}

	public class SuperTabControlPanel : Panel
	{
		public SuperTabItem TabItem { get; set; }
	}

	public class SuperTabControl : Control
	{
		readonly BaseItemControl strip = new BaseItemControl();
		readonly SuperTabControlBox controlBox = new SuperTabControlBox();
		SuperTabItem selected;

		public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

		public SuperTabControl()
		{
			strip.Horizontal = true;
			strip.Dock = DockStyle.Top;
			strip.Height = 28;
			strip.BackColor = SystemColors.Control;
			strip.ItemClick = delegate(BaseItem item) { SelectedTab = item as SuperTabItem; };
			strip.HostedItems.OnChange += delegate
			{
				if (selected != null && !Tabs.Contains(selected))
					SelectedTab = null;
			};
			Controls.Add(strip);
		}

		public SuperTabControlBox ControlBox { get { return controlBox; } }
		public bool ReorderTabsEnabled { get; set; }
		public Font SelectedTabFont { get; set; }
		public Font TabFont { get { return strip.Font; } set { strip.Font = value; } }
		public eSuperTabStyle TabStyle { get; set; }
		public SubItemsCollection Tabs { get { return strip.HostedItems; } }

		public int SelectedTabIndex
		{
			get { return selected == null ? -1 : Tabs.IndexOf(selected); }
			set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] as SuperTabItem : null; }
		}

		public SuperTabItem SelectedTab
		{
			get { return selected; }
			set
			{
				if (value == selected)
					return;
				selected = value;
				foreach (BaseItem item in Tabs)
				{
					SuperTabItem tab = item as SuperTabItem;
					if (tab != null)
						tab.Checked = tab == value;
				}
				foreach (Control page in Controls)
					if (page != strip)
						page.Visible = value != null && page == value.AttachedControl;
				if (SelectedTabChanged != null)
					SelectedTabChanged(this, new SuperTabStripSelectedTabChangedEventArgs());
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control == strip)
				return;
			// The strip docks first, so the pages fill the room under it.
			strip.SendToBack();
			e.Control.Visible = selected != null && e.Control == selected.AttachedControl;
		}
	}

	// A tab of the DotNetBar TabControl.
	public class TabItem : BaseItem
	{
		internal bool Selected;

		internal override void Draw(Graphics g, Rectangle r, Font font, bool hot)
		{
			DrawFace(g, r, Selected ? SystemColors.Window : hot ? Color.FromArgb(60, SystemColors.Highlight) : SystemColors.Control, true);
			DrawText(g, r, font);
		}
	}

	public class TabsCollection : SubItemsCollection
	{
		public int Add(TabItem t)
		{
			return base.Add(t);
		}
	}

	public class TabControlPanel : Panel
	{
		public TabItem TabItem { get; set; }
	}

	public class TabControl : Control
	{
		readonly TabsCollection tabs = new TabsCollection();
		readonly BaseItemControl strip;
		int selectedIndex = -1;

		public TabControl()
		{
			strip = new BaseItemControl(tabs);
			strip.Horizontal = true;
			strip.Dock = DockStyle.Top;
			strip.Height = 28;
			strip.BackColor = SystemColors.Control;
			strip.ItemClick = delegate(BaseItem item) { SelectedTabIndex = tabs.IndexOf(item); };
			tabs.OnChange += ShowPage;
			Controls.Add(strip);
		}

		public bool CanReorderTabs { get; set; }
		public Font SelectedTabFont { get; set; }
		public eTabStripStyle Style { get; set; }
		public eTabLayoutType TabLayoutType { get; set; }
		public TabsCollection Tabs { get { return tabs; } }

		public int SelectedTabIndex
		{
			get { return selectedIndex; }
			set
			{
				selectedIndex = value;
				ShowPage();
			}
		}

		void ShowPage()
		{
			TabItem current = selectedIndex >= 0 && selectedIndex < tabs.Count ? (TabItem)tabs[selectedIndex] : null;
			foreach (BaseItem item in tabs)
				((TabItem)item).Selected = item == current;
			foreach (Control page in Controls)
			{
				TabControlPanel panel = page as TabControlPanel;
				if (panel != null)
					panel.Visible = current != null && panel.TabItem == current;
			}
			strip.Invalidate();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control == strip)
				return;
			strip.SendToBack();
			ShowPage();
		}
	}
}
