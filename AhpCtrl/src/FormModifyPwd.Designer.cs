using System;
using System.Windows.Forms;

namespace AhpCtrl
{
    partial class FormModifyPwd
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModifyPwd));
            this.LPwd = new System.Windows.Forms.Label();
            this.LConfirmPwd = new System.Windows.Forms.Label();
            this.LReconfirmPwd = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtConfirmPwd = new System.Windows.Forms.TextBox();
            this.txtReconfirmPwd = new System.Windows.Forms.TextBox();
            this.ChkShowPwd = new System.Windows.Forms.CheckBox();
            this.ToolTipChkShowPwd = new System.Windows.Forms.ToolTip(this.components);
            this.GbTableBorder = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.PanelFooter = new DevComponents.DotNetBar.PanelEx();
            this.GbTableBorder.SuspendLayout();
            this.PanelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // LPwd
            // 
            resources.ApplyResources(this.LPwd, "LPwd");
            this.LPwd.Name = "LPwd";
            // 
            // LConfirmPwd
            // 
            resources.ApplyResources(this.LConfirmPwd, "LConfirmPwd");
            this.LConfirmPwd.Name = "LConfirmPwd";
            // 
            // LReconfirmPwd
            // 
            resources.ApplyResources(this.LReconfirmPwd, "LReconfirmPwd");
            this.LReconfirmPwd.Name = "LReconfirmPwd";
            // 
            // txtPwd
            // 
            resources.ApplyResources(this.txtPwd, "txtPwd");
            this.txtPwd.Name = "txtPwd";
            this.ToolTipChkShowPwd.SetToolTip(this.txtPwd, resources.GetString("txtPwd.ToolTip"));
            this.txtPwd.UseSystemPasswordChar = true;
            // 
            // txtConfirmPwd
            // 
            resources.ApplyResources(this.txtConfirmPwd, "txtConfirmPwd");
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.ToolTipChkShowPwd.SetToolTip(this.txtConfirmPwd, resources.GetString("txtConfirmPwd.ToolTip"));
            this.txtConfirmPwd.UseSystemPasswordChar = true;
            // 
            // txtReconfirmPwd
            // 
            resources.ApplyResources(this.txtReconfirmPwd, "txtReconfirmPwd");
            this.txtReconfirmPwd.Name = "txtReconfirmPwd";
            this.ToolTipChkShowPwd.SetToolTip(this.txtReconfirmPwd, resources.GetString("txtReconfirmPwd.ToolTip"));
            this.txtReconfirmPwd.UseSystemPasswordChar = true;
            // 
            // ChkShowPwd
            // 
            resources.ApplyResources(this.ChkShowPwd, "ChkShowPwd");
            this.ChkShowPwd.Name = "ChkShowPwd";
            this.ToolTipChkShowPwd.SetToolTip(this.ChkShowPwd, resources.GetString("ChkShowPwd.ToolTip"));
            this.ChkShowPwd.UseVisualStyleBackColor = true;
            this.ChkShowPwd.CheckedChanged += new System.EventHandler(this.ChkShowPwd_CheckedChanged);
            // 
            // GbTableBorder
            // 
            this.GbTableBorder.Controls.Add(this.txtConfirmPwd);
            this.GbTableBorder.Controls.Add(this.LPwd);
            this.GbTableBorder.Controls.Add(this.txtReconfirmPwd);
            this.GbTableBorder.Controls.Add(this.LConfirmPwd);
            this.GbTableBorder.Controls.Add(this.LReconfirmPwd);
            this.GbTableBorder.Controls.Add(this.txtPwd);
            resources.ApplyResources(this.GbTableBorder, "GbTableBorder");
            this.GbTableBorder.Name = "GbTableBorder";
            this.GbTableBorder.TabStop = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PanelFooter
            // 
            this.PanelFooter.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelFooter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelFooter.Controls.Add(this.btnCancel);
            this.PanelFooter.Controls.Add(this.GbTableBorder);
            this.PanelFooter.Controls.Add(this.btnOk);
            this.PanelFooter.Controls.Add(this.ChkShowPwd);
            resources.ApplyResources(this.PanelFooter, "PanelFooter");
            this.PanelFooter.Name = "PanelFooter";
            this.PanelFooter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelFooter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelFooter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelFooter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelFooter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelFooter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelFooter.Style.GradientAngle = 90;
            // 
            // FormModifyPwd
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.PanelFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormModifyPwd";
            this.ShowInTaskbar = false;
            this.GbTableBorder.ResumeLayout(false);
            this.GbTableBorder.PerformLayout();
            this.PanelFooter.ResumeLayout(false);
            this.PanelFooter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LPwd;
        private System.Windows.Forms.Label LConfirmPwd;
        private System.Windows.Forms.Label LReconfirmPwd;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtConfirmPwd;
        private System.Windows.Forms.TextBox txtReconfirmPwd;
        private System.Windows.Forms.CheckBox ChkShowPwd;
        private System.Windows.Forms.ToolTip ToolTipChkShowPwd;
        private System.Windows.Forms.GroupBox GbTableBorder;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private DevComponents.DotNetBar.PanelEx PanelFooter;
    }
}
