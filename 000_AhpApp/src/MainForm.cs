using System;
using System.Threading;
using System.Windows.Forms;

namespace AhpApp
{
    /// <summary>
    /// The main window: a menu whose items call the program's classes.
    /// </summary>
    public class MainForm : Form
    {
        private int licenseType;

        public MainForm(int licenseType)
        {
            this.licenseType = licenseType;
            bool zh = Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn";
            Text = zh ? "层次分析法决策工具" : "AHP Decision Tool";
            Width = 1024;
            Height = 720;
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem(zh ? "文件(&F)" : "&File");
            file.DropDownItems.Add(zh ? "退出(&X)" : "E&xit", null, delegate { Close(); });
            menu.Items.Add(file);
            MainMenuStrip = menu;
            Controls.Add(menu);
        }
    }
}
