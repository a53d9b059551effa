namespace AhpCtrl
{
    partial class FormGroupDetailSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGroupDetailSetting));
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.CheckBoxShowAll = new System.Windows.Forms.CheckBox();
            this.ListBoxAllUser = new System.Windows.Forms.ListBox();
            this.ListBoxGroupUser = new System.Windows.Forms.ListBox();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonRemoveAll = new System.Windows.Forms.Button();
            this.ButtonRemove = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ButtonAddAll = new System.Windows.Forms.Button();
            this.GroupBoxSelectUsers = new System.Windows.Forms.GroupBox();
            this.GroupBoxSelectUsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.Color.White;
            this.ButtonOK.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.Color.White;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // CheckBoxShowAll
            // 
            resources.ApplyResources(this.CheckBoxShowAll, "CheckBoxShowAll");
            this.CheckBoxShowAll.BackColor = System.Drawing.Color.White;
            this.CheckBoxShowAll.Checked = true;
            this.CheckBoxShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxShowAll.ForeColor = System.Drawing.Color.Black;
            this.CheckBoxShowAll.Name = "CheckBoxShowAll";
            this.CheckBoxShowAll.UseVisualStyleBackColor = false;
            this.CheckBoxShowAll.CheckedChanged += new System.EventHandler(this.CheckBoxShowAll_CheckedChanged);
            // 
            // ListBoxAllUser
            // 
            this.ListBoxAllUser.BackColor = System.Drawing.Color.White;
            this.ListBoxAllUser.ForeColor = System.Drawing.Color.Black;
            this.ListBoxAllUser.FormattingEnabled = true;
            resources.ApplyResources(this.ListBoxAllUser, "ListBoxAllUser");
            this.ListBoxAllUser.Name = "ListBoxAllUser";
            this.ListBoxAllUser.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // ListBoxGroupUser
            // 
            this.ListBoxGroupUser.BackColor = System.Drawing.Color.White;
            this.ListBoxGroupUser.ForeColor = System.Drawing.Color.Black;
            this.ListBoxGroupUser.FormattingEnabled = true;
            resources.ApplyResources(this.ListBoxGroupUser, "ListBoxGroupUser");
            this.ListBoxGroupUser.Name = "ListBoxGroupUser";
            this.ListBoxGroupUser.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.BackColor = System.Drawing.Color.White;
            this.ButtonAdd.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.UseVisualStyleBackColor = false;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonRemoveAll
            // 
            this.ButtonRemoveAll.BackColor = System.Drawing.Color.White;
            this.ButtonRemoveAll.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonRemoveAll, "ButtonRemoveAll");
            this.ButtonRemoveAll.Name = "ButtonRemoveAll";
            this.ButtonRemoveAll.UseVisualStyleBackColor = false;
            this.ButtonRemoveAll.Click += new System.EventHandler(this.ButtonRemoveAll_Click);
            // 
            // ButtonRemove
            // 
            this.ButtonRemove.BackColor = System.Drawing.Color.White;
            this.ButtonRemove.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonRemove, "ButtonRemove");
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.UseVisualStyleBackColor = false;
            this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // ButtonAddAll
            // 
            this.ButtonAddAll.BackColor = System.Drawing.Color.White;
            this.ButtonAddAll.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonAddAll, "ButtonAddAll");
            this.ButtonAddAll.Name = "ButtonAddAll";
            this.ButtonAddAll.UseVisualStyleBackColor = false;
            this.ButtonAddAll.Click += new System.EventHandler(this.ButtonAddAll_Click);
            // 
            // GroupBoxSelectUsers
            // 
            this.GroupBoxSelectUsers.BackColor = System.Drawing.Color.White;
            this.GroupBoxSelectUsers.Controls.Add(this.ListBoxAllUser);
            this.GroupBoxSelectUsers.Controls.Add(this.ListBoxGroupUser);
            this.GroupBoxSelectUsers.Controls.Add(this.label2);
            this.GroupBoxSelectUsers.Controls.Add(this.ButtonAdd);
            this.GroupBoxSelectUsers.Controls.Add(this.label1);
            this.GroupBoxSelectUsers.Controls.Add(this.ButtonRemove);
            this.GroupBoxSelectUsers.Controls.Add(this.ButtonRemoveAll);
            this.GroupBoxSelectUsers.Controls.Add(this.ButtonAddAll);
            resources.ApplyResources(this.GroupBoxSelectUsers, "GroupBoxSelectUsers");
            this.GroupBoxSelectUsers.Enabled = false;
            this.GroupBoxSelectUsers.ForeColor = System.Drawing.Color.Black;
            this.GroupBoxSelectUsers.Name = "GroupBoxSelectUsers";
            this.GroupBoxSelectUsers.TabStop = false;
            // 
            // FormGroupDetailSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.GroupBoxSelectUsers);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.CheckBoxShowAll);
            this.Controls.Add(this.ButtonOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGroupDetailSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormGroupDetailSetting_Load);
            this.GroupBoxSelectUsers.ResumeLayout(false);
            this.GroupBoxSelectUsers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.CheckBox CheckBoxShowAll;
        private System.Windows.Forms.ListBox ListBoxAllUser;
        private System.Windows.Forms.ListBox ListBoxGroupUser;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonRemoveAll;
        private System.Windows.Forms.Button ButtonRemove;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button ButtonAddAll;
        private System.Windows.Forms.GroupBox GroupBoxSelectUsers;
    }
}
