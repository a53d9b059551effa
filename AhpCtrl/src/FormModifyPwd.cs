/*
 * A password dialog: the constructor can hide the old-password row and checkbox and retitle the
 * form for reset mode, btnOk_Click checks the entries and sets DialogResult to OK, and callers
 * then read CancelPwd, OldPwd and NewPwd.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace AhpCtrl
{
    public partial class FormModifyPwd : Office2007Form
    {
        private bool canceled;
        private string oldPwd;
        private string newPwd;

        public FormModifyPwd(bool newPwd)
        {
            InitializeComponent();

            if (!newPwd)
            {
                return;
            }

            this.LPwd.Visible = false;
            this.txtPwd.Visible = false;
            this.ChkShowPwd.Visible = false;

            // ToLower makes the match case-insensitive, so only the culture "en-us" gets English
            // titles and every other culture gets the Chinese ones.
            string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

            if (lang.Equals("en-us"))
            {
                this.GbTableBorder.Text = "New password";
                this.Text = "Reset password";
            }
            else
            {
                this.GbTableBorder.Text = "新密码";
                this.Text = "重置密码";
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With the checkbox ticked, the dialog closes with OK and CancelPwd true, keeping only
            // the old password and skipping the new-password checks.
            if (this.ChkShowPwd.Checked)
            {
                this.oldPwd = this.txtPwd.Text;
                this.canceled = true;

                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.canceled = false;

                // Mismatch is tested before length, so "abc" against "abd" reports the mismatch;
                // on either error DialogResult stays unset and the dialog stays open.
                if (!this.txtConfirmPwd.Text.Equals(this.txtReconfirmPwd.Text))
                {
                    MessageBoxEx.Show(PasswordOperator.NewPwdNotEqual, MessageBoxCaption.Error, MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                }
                else if (this.txtConfirmPwd.Text.Length < 6)
                {
                    // Six characters pass; five are rejected.
                    MessageBoxEx.Show(PasswordOperator.NewPwdTooShort, MessageBoxCaption.Error, MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                }
                else
                {
                    this.oldPwd = this.txtPwd.Text;
                    this.newPwd = this.txtConfirmPwd.Text;
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void ChkShowPwd_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps CancelPwd in step with the checkbox before OK is pressed.
            this.canceled = this.ChkShowPwd.Checked;
        }



        public bool CancelPwd
        {
            get { return canceled; }
        }

        public string OldPwd {
            get { return oldPwd; }
        }

        public string NewPwd
        {
            get { return newPwd; }
        }
    }
}
