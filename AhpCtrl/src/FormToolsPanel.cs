/*
 * A borderless form that stays out of the taskbar hosts a radial menu with connect, delete, copy
 * and cut items. Each item's click only sends a ToolPanelMessage through EventAgency.DoSendMessage
 * and leaves the work to the receivers. When the mouse enters the form or the menu, the form
 * becomes fully opaque and takes focus. Callers enable or disable the connect item and open or
 * close the menu through public methods. DataItemForClipboard keeps a type string, a point and a
 * text for one clipboard entry.
 */
namespace AhpCtrl
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class FormToolsPanel2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.RadialMenu radialMenu_Tools;
		private DevComponents.DotNetBar.RadialMenuItem radialMenuItem_Connect;
		private DevComponents.DotNetBar.RadialMenuItem radialMenuItem_Del;
		private DevComponents.DotNetBar.RadialMenuItem radialMenuItem_Copy;
		private DevComponents.DotNetBar.RadialMenuItem radialMenuItem_Cut;

		public FormToolsPanel2()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolsPanel2));
			this.radialMenu_Tools = new DevComponents.DotNetBar.RadialMenu();
			this.radialMenuItem_Connect = new DevComponents.DotNetBar.RadialMenuItem();
			this.radialMenuItem_Del = new DevComponents.DotNetBar.RadialMenuItem();
			this.radialMenuItem_Copy = new DevComponents.DotNetBar.RadialMenuItem();
			this.radialMenuItem_Cut = new DevComponents.DotNetBar.RadialMenuItem();
			this.SuspendLayout();
			// 
			// radialMenu_Tools
			// 
			this.radialMenu_Tools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.radialMenuItem_Connect,
            this.radialMenuItem_Del,
            this.radialMenuItem_Copy,
            this.radialMenuItem_Cut});
			resources.ApplyResources(this.radialMenu_Tools, "radialMenu_Tools");
			this.radialMenu_Tools.Name = "radialMenu_Tools";
			this.radialMenu_Tools.Symbol = "";
			this.radialMenu_Tools.MouseEnter += new System.EventHandler(this.radialMenu_Tools_MouseEnter);
			this.radialMenu_Tools.MouseLeave += new System.EventHandler(this.radialMenu_Tools_MouseLeave);
			// 
			// radialMenuItem_Connect
			// 
			this.radialMenuItem_Connect.Image = ((System.Drawing.Image)(resources.GetObject("multiconn")));
			this.radialMenuItem_Connect.Name = "radialMenuItem_Connect";
			resources.ApplyResources(this.radialMenuItem_Connect, "radialMenuItem_Connect");
			this.radialMenuItem_Connect.Click += new System.EventHandler(this.radialMenuItem_Connect_Click);
			// 
			// radialMenuItem_Del
			// 
			this.radialMenuItem_Del.Image = ((System.Drawing.Image)(resources.GetObject("del")));
			this.radialMenuItem_Del.Name = "radialMenuItem_Del";
			resources.ApplyResources(this.radialMenuItem_Del, "radialMenuItem_Del");
			this.radialMenuItem_Del.Click += new System.EventHandler(this.radialMenuItem_Del_Click);
			// 
			// radialMenuItem_Copy
			// 
			this.radialMenuItem_Copy.Image = ((System.Drawing.Image)(resources.GetObject("copy")));
			this.radialMenuItem_Copy.Name = "radialMenuItem_Copy";
			resources.ApplyResources(this.radialMenuItem_Copy, "radialMenuItem_Copy");
			this.radialMenuItem_Copy.Click += new System.EventHandler(this.radialMenuItem_Copy_Click);
			// 
			// radialMenuItem_Cut
			// 
			this.radialMenuItem_Cut.Image = ((System.Drawing.Image)(resources.GetObject("cut")));
			this.radialMenuItem_Cut.Name = "radialMenuItem_Cut";
			resources.ApplyResources(this.radialMenuItem_Cut, "radialMenuItem_Cut");
			this.radialMenuItem_Cut.Click += new System.EventHandler(this.radialMenuItem_Cut_Click);
			// 
			// FormToolsPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.radialMenu_Tools);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormToolsPanel";
			this.ShowInTaskbar = false;
			this.MouseEnter += new System.EventHandler(this.FormToolPanel_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.FormToolPanel_MouseLeave);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The four click handlers differ only in the ToolPanelMessage value they send, and none of
		/// them reads or changes the selection itself.
		/// </summary>
		private void radialMenuItem_Connect_Click(object sender, System.EventArgs e)
		{
			// 只需将消息广播到所有已打开的文档页即可。
			EventAgency.DoSendMessage(ToolPanelMessage.ConnectionAllSelectedItemToAItems);
		}

		private void radialMenuItem_Del_Click(object sender, System.EventArgs e)
		{
			// 只需将消息广播到所有已打开的文档页即可。
			EventAgency.DoSendMessage(ToolPanelMessage.DeleteAllSelectedItems);
		}

		private void radialMenuItem_Copy_Click(object sender, System.EventArgs e)
		{
			// 只需将消息广播到所有已打开的文档页即可。
			EventAgency.DoSendMessage(ToolPanelMessage.CopySelectedItems);
		}

		private void radialMenuItem_Cut_Click(object sender, System.EventArgs e)
		{
			// 只需将消息广播到所有已打开的文档页即可。
			EventAgency.DoSendMessage(ToolPanelMessage.CutSelectedItems);
		}

		private void FormToolPanel_MouseEnter(object sender, System.EventArgs e)
		{
			// 鼠标进入时，设置不透明。
			this.Opacity = 1;
			this.Focus();
		}

		private void FormToolPanel_MouseLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The menu needs its own handler because entering a child control raises MouseEnter on
		/// that control, not on the form.
		/// </summary>
		private void radialMenu_Tools_MouseEnter(object sender, System.EventArgs e)
		{
			// 鼠标进入时，设置不透明。
			this.Opacity = 1;
			this.Focus();
		}

		private void radialMenu_Tools_MouseLeave(object sender, System.EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		} 

		/// <summary>
		/// These toggle Enabled, not Visible, so the connect item stays in the menu and only stops
		/// responding to clicks.
		/// </summary>
		public void ShowMultiConnButton()
		{
			this.radialMenuItem_Connect.Enabled = true;
		}

		public void HideMultiConnButton()
		{
			this.radialMenuItem_Connect.Enabled = false;
		}

		public void OpenMenu(bool isOpen)
		{
			// True expands the radial menu and false collapses it.
			this.radialMenu_Tools.IsOpen = isOpen;
		}
	}

	/// <summary>
	/// 仅用于保存画图面板的剪贴板数据。
	/// </summary>
	public class DataItemForClipboard
	{
		private string m_type;
		private PointF m_location;
		private string m_text;

		public DataItemForClipboard(string type, PointF location, string text)
		{
			m_type = type;
			m_location = new PointF(location.X, location.Y);
			m_text = text;
		}

		public string Type
		{
			set { m_type = value; }
			get { return m_type; }
		}

		public PointF Location
		{
			set 
			{ 
				m_location.X = value.X; 
				m_location.Y = value.Y; 
			}
			// PointF is a struct, so the getter returns a copy, and changing X or Y on that copy
			// leaves the stored location unchanged.
			get { return m_location; }
		}

		public string Text
		{
			set { m_text = value; }
			get { return m_text; }
		}
	}
}
