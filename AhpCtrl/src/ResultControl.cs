/*
 * A slide panel for showing results, holding one return button whose click sets IsOpen to false so
 * the panel slides shut. The layout is built in InitializeComponent from the constructor, and the
 * wired Load handler is empty.
 */
using System;
using System.Windows.Forms;

namespace AhpCtrl
{
    /// <summary>
    /// 作用：结果展示界面
    /// </summary>
    public class ResultControl : DevComponents.DotNetBar.Controls.SlidePanel
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX btnReturn;

        public ResultControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 界面加载
        /// </summary>
        private void ResultControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 返回
        /// </summary>
        private void BtnReturn_Click(object sender, EventArgs e)
        {
            this.IsOpen = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not on finalization, while the
            // base class runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnReturn = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // btnReturn
            // 
            this.btnReturn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReturn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnReturn.Location = new System.Drawing.Point(408, 194);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(75, 23);
            this.btnReturn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReturn.TabIndex = 0;
            this.btnReturn.Text = "btnReturn";
            this.btnReturn.Click += new System.EventHandler(this.BtnReturn_Click);
            // 
            // ResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReturn);
            this.Name = "ResultControl";
            this.Size = new System.Drawing.Size(628, 549);
            this.Load += new System.EventHandler(this.ResultControl_Load);
            this.ResumeLayout(false);
        }
    }
}
