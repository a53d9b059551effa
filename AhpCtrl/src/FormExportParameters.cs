/*
 * A modal dialog that collects export settings: document author, title and subject, header text,
 * whether to print a header and a footer, and a 0/1/2 alignment code for each. The caller builds
 * it with a data type, fills the properties through the setters, and shows it. Load copies the
 * text values into the boxes. OK copies every control back into the properties, and the caller
 * then reads them. Cancel writes nothing back, so the properties keep what the caller set.
 */
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace AhpCtrl
{
	/// <summary>
	/// ControlBox is off and no CancelButton is set, so the two buttons are the intended way to
	/// close the dialog.
	/// </summary>
	public class FormExportParameters : MetroForm
	{
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Enabled follows checkBoxPrintHeader through its CheckedChanged handler.
		/// </summary>
		private GroupBox groupBoxHeaderPos;

		private Label label3;

		private Label label2;

		private Label label1;

		private TextBox textBoxTitle;

		private TextBox textBoxAuthor;

		private TextBox textBoxSubject;

		private TextBox textBoxHeaderText;

		private Label label4;

		private CheckBox checkBoxPrintHeader;

		private CheckBox checkBoxPrintFooter;

		private RadioButton radioHeaderRight;

		private RadioButton radioHeaderCenter;

		private RadioButton radioHeaderLeft;

		/// <summary>
		/// Enabled follows checkBoxPrintFooter, the same way groupBoxHeaderPos follows the header
		/// checkbox.
		/// </summary>
		private GroupBox groupBoxFooterPos;

		private RadioButton radioFooterRight;

		private RadioButton radioFooterCenter;

		private RadioButton radioFooterLeft;

		private Button buttonCancel;

		/// <summary>
		/// Its DialogResult is OK, so buttonOK_Click runs before the dialog closes with that
		/// result.
		/// </summary>
		private Button buttonOK;

		private GroupBox groupBoxDocInfo;

		private GroupBox groupBoxFooter;

		/// <summary>
		/// The constructor disables this and groupBoxFooter when dataType is neither 0 nor 1.
		/// </summary>
		private GroupBox groupBoxHeader;

		/// <summary>
		/// Alignment code written by buttonOK_Click: 0 left, 1 centre, 2 right.
		/// </summary>
		public int HeaderPos
		{
			get;
			set;
		}

		/// <summary>
		/// Uses the same codes as HeaderPos and starts at 1 from the constructor.
		/// </summary>
		public int FooterPos
		{
			get;
			set;
		}

		public bool PrintHeader
		{
			get;
			set;
		}

		public bool PrintFooter
		{
			get;
			set;
		}

		public string HeaderText
		{
			get;
			set;
		}

		public string Author
		{
			get;
			set;
		}

		public string Subject
		{
			get;
			set;
		}

		public string Title
		{
			get;
			set;
		}

		public FormExportParameters(int dataType)
		{
			this.HeaderPos = 1;
			this.FooterPos = 1;
			this.PrintHeader = true;
			this.PrintFooter = true;
			this.InitializeComponent();
			// Only data types 0 and 1 allow header and footer choices. Any other value disables
			// both groups, so the designer defaults stay: both printed and centred.
			if (dataType == 0 || dataType == 1)
			{
				return;
			}
			this.groupBoxHeader.Enabled = false;
			this.groupBoxFooter.Enabled = false;
		}

		// The result window's export settings (FormResultDetail.ExportMatrix) on this dialog's fields: the
		// title, the subject, the header text (the file name), the two check boxes and the header's
		// position; the matrix name and the digits are kept as they are given.
		private string matrixName;

		/// <summary>
		/// Only stored and returned; no control on the form shows or edits it.
		/// </summary>
		private int decimalDigits;

		public void SetTitle(string title) { this.Title = title; }

		public string GetTitle() { return this.Title; }

		public void SetSubTitle(string subTitle) { this.Subject = subTitle; }

		public string GetSubTitle() { return this.Subject; }

		public void SetMatrixName(string matrixName) { this.matrixName = matrixName; }

		public string GetMatrixName() { return this.matrixName; }

		public void SetFileName(string fileName) { this.HeaderText = fileName; }

		public string GetFileName() { return this.HeaderText; }

		/// <summary>
		/// SetShowTitle and IsAppend both work on PrintHeader, so IsAppend returns the header
		/// choice.
		/// </summary>
		public void SetShowTitle(bool showTitle) { this.PrintHeader = showTitle; }

		public bool IsAppend() { return this.PrintHeader; }

		public void SetShowImage(bool showImage) { this.PrintFooter = showImage; }

		public bool IsShowImage() { return this.PrintFooter; }

		/// <summary>
		/// Only HeaderPos has a wrapper pair; FooterPos is reached only through its property.
		/// </summary>
		public void SetLayout(int layout) { this.HeaderPos = layout; }

		public int GetLayout() { return this.HeaderPos; }

		public void SetDecimalDigits(int digits) { this.decimalDigits = digits; }

		public int GetDecimalDigits() { return this.decimalDigits; }

		/// <summary>
		/// Runs on first show, after the caller's setters. The checkboxes are not set here, so they
		/// open in their designer state.
		/// </summary>
		private void FormExportParameters_Load(object sender, EventArgs e)
		{
			this.textBoxAuthor.Text = this.Author;
			this.textBoxTitle.Text = this.Title;
			this.textBoxSubject.Text = this.Subject;
			this.textBoxHeaderText.Text = this.HeaderText;
			// Both positions always open at centre, whatever HeaderPos and FooterPos held before
			// the dialog was shown.
			this.radioHeaderLeft.Checked = false;
			this.radioHeaderCenter.Checked = true;
			this.radioHeaderRight.Checked = false;
			this.radioFooterLeft.Checked = false;
			this.radioFooterCenter.Checked = true;
			this.radioFooterRight.Checked = false;
		}

		/// <summary>
		/// Example: the user picks right for the header and unticks the footer. HeaderPos becomes 2
		/// and PrintFooter false, while FooterPos is set to 1 because the centre radio stays
		/// checked inside the disabled group.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.Author = this.textBoxAuthor.Text;
			this.Title = this.textBoxTitle.Text;
			this.Subject = this.textBoxSubject.Text;
			this.HeaderText = this.textBoxHeaderText.Text;
			// The checkbox is read even when its group is disabled, so a disabled group still
			// returns the designer default.
			if (this.checkBoxPrintHeader.Checked)
			{
				this.PrintHeader = true;
			}
			else
			{
				this.PrintHeader = false;
			}
			if (this.checkBoxPrintFooter.Checked)
			{
				this.PrintFooter = true;
			}
			else
			{
				this.PrintFooter = false;
			}
			// Radios in one group box exclude each other, so at most one branch assigns. If none
			// is checked, the previous value stays.
			if (this.radioHeaderLeft.Checked)
			{
				this.HeaderPos = 0;
			}
			if (this.radioHeaderCenter.Checked)
			{
				this.HeaderPos = 1;
			}
			if (this.radioHeaderRight.Checked)
			{
				this.HeaderPos = 2;
			}
			if (this.radioFooterLeft.Checked)
			{
				this.FooterPos = 0;
			}
			if (this.radioFooterCenter.Checked)
			{
				this.FooterPos = 1;
			}
			if (this.radioFooterRight.Checked)
			{
				this.FooterPos = 2;
			}
		}

		private void checkBoxPrintHeader_CheckedChanged(object sender, EventArgs e)
		{
			// Only the position radios follow the checkbox. The header text box stays editable.
			if (this.checkBoxPrintHeader.Checked)
			{
				this.groupBoxHeaderPos.Enabled = true;
			}
			else
			{
				this.groupBoxHeaderPos.Enabled = false;
			}
		}

		/// <summary>
		/// Mirrors the header handler, using an early return instead of an else.
		/// </summary>
		private void checkBoxPrintFooter_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBoxPrintFooter.Checked)
			{
				this.groupBoxFooterPos.Enabled = true;
				return;
			}
			this.groupBoxFooterPos.Enabled = false;
		}

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then lets the base form
		/// release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Checked is set on both checkboxes before their CheckedChanged handlers are attached, so
		/// neither handler fires here and both position groups start enabled. Text and layout come
		/// from the form's resources through ApplyResources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormExportParameters));
			this.groupBoxHeaderPos = new GroupBox();
			this.radioHeaderRight = new RadioButton();
			this.radioHeaderCenter = new RadioButton();
			this.radioHeaderLeft = new RadioButton();
			this.label3 = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.textBoxTitle = new TextBox();
			this.textBoxAuthor = new TextBox();
			this.textBoxSubject = new TextBox();
			this.textBoxHeaderText = new TextBox();
			this.label4 = new Label();
			this.checkBoxPrintHeader = new CheckBox();
			this.checkBoxPrintFooter = new CheckBox();
			this.groupBoxFooterPos = new GroupBox();
			this.radioFooterRight = new RadioButton();
			this.radioFooterCenter = new RadioButton();
			this.radioFooterLeft = new RadioButton();
			this.buttonCancel = new Button();
			this.buttonOK = new Button();
			this.groupBoxFooter = new GroupBox();
			this.groupBoxHeader = new GroupBox();
			this.groupBoxDocInfo = new GroupBox();
			this.groupBoxHeaderPos.SuspendLayout();
			this.groupBoxFooterPos.SuspendLayout();
			this.groupBoxFooter.SuspendLayout();
			this.groupBoxHeader.SuspendLayout();
			this.groupBoxDocInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxHeaderPos
			// 
			this.groupBoxHeaderPos.BackColor = Color.Transparent;
			this.groupBoxHeaderPos.Controls.Add(this.radioHeaderRight);
			this.groupBoxHeaderPos.Controls.Add(this.radioHeaderCenter);
			this.groupBoxHeaderPos.Controls.Add(this.radioHeaderLeft);
			this.groupBoxHeaderPos.ForeColor = Color.Black;
			resources.ApplyResources(this.groupBoxHeaderPos, "groupBoxHeaderPos");
			this.groupBoxHeaderPos.Name = "groupBoxHeaderPos";
			this.groupBoxHeaderPos.TabStop = false;
			// 
			// radioHeaderRight
			// 
			resources.ApplyResources(this.radioHeaderRight, "radioHeaderRight");
			this.radioHeaderRight.BackColor = Color.Transparent;
			this.radioHeaderRight.ForeColor = Color.Black;
			this.radioHeaderRight.Name = "radioHeaderRight";
			this.radioHeaderRight.TabStop = true;
			this.radioHeaderRight.UseVisualStyleBackColor = false;
			// 
			// radioHeaderCenter
			// 
			resources.ApplyResources(this.radioHeaderCenter, "radioHeaderCenter");
			this.radioHeaderCenter.BackColor = Color.Transparent;
			this.radioHeaderCenter.Checked = true;
			this.radioHeaderCenter.ForeColor = Color.Black;
			this.radioHeaderCenter.Name = "radioHeaderCenter";
			this.radioHeaderCenter.TabStop = true;
			this.radioHeaderCenter.UseVisualStyleBackColor = false;
			// 
			// radioHeaderLeft
			// 
			resources.ApplyResources(this.radioHeaderLeft, "radioHeaderLeft");
			this.radioHeaderLeft.BackColor = Color.Transparent;
			this.radioHeaderLeft.ForeColor = Color.Black;
			this.radioHeaderLeft.Name = "radioHeaderLeft";
			this.radioHeaderLeft.TabStop = true;
			this.radioHeaderLeft.UseVisualStyleBackColor = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = Color.Transparent;
			this.label3.ForeColor = Color.Black;
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = Color.Transparent;
			this.label2.ForeColor = Color.Black;
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = Color.Transparent;
			this.label1.ForeColor = Color.Black;
			this.label1.Name = "label1";
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.BackColor = Color.White;
			this.textBoxTitle.ForeColor = Color.Black;
			resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
			this.textBoxTitle.Name = "textBoxTitle";
			// 
			// textBoxAuthor
			// 
			this.textBoxAuthor.BackColor = Color.White;
			this.textBoxAuthor.ForeColor = Color.Black;
			resources.ApplyResources(this.textBoxAuthor, "textBoxAuthor");
			this.textBoxAuthor.Name = "textBoxAuthor";
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.BackColor = Color.White;
			this.textBoxSubject.ForeColor = Color.Black;
			resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
			this.textBoxSubject.Name = "textBoxSubject";
			// 
			// textBoxHeaderText
			// 
			this.textBoxHeaderText.BackColor = Color.White;
			this.textBoxHeaderText.ForeColor = Color.Black;
			resources.ApplyResources(this.textBoxHeaderText, "textBoxHeaderText");
			this.textBoxHeaderText.Name = "textBoxHeaderText";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = Color.Transparent;
			this.label4.ForeColor = Color.Black;
			this.label4.Name = "label4";
			// 
			// checkBoxPrintHeader
			// 
			resources.ApplyResources(this.checkBoxPrintHeader, "checkBoxPrintHeader");
			this.checkBoxPrintHeader.BackColor = Color.Transparent;
			this.checkBoxPrintHeader.Checked = true;
			this.checkBoxPrintHeader.CheckState = CheckState.Checked;
			this.checkBoxPrintHeader.ForeColor = Color.Black;
			this.checkBoxPrintHeader.Name = "checkBoxPrintHeader";
			this.checkBoxPrintHeader.UseVisualStyleBackColor = false;
			this.checkBoxPrintHeader.CheckedChanged += new EventHandler(this.checkBoxPrintHeader_CheckedChanged);
			// 
			// checkBoxPrintFooter
			// 
			resources.ApplyResources(this.checkBoxPrintFooter, "checkBoxPrintFooter");
			this.checkBoxPrintFooter.BackColor = Color.Transparent;
			this.checkBoxPrintFooter.Checked = true;
			this.checkBoxPrintFooter.CheckState = CheckState.Checked;
			this.checkBoxPrintFooter.ForeColor = Color.Black;
			this.checkBoxPrintFooter.Name = "checkBoxPrintFooter";
			this.checkBoxPrintFooter.UseVisualStyleBackColor = false;
			this.checkBoxPrintFooter.CheckedChanged += new EventHandler(this.checkBoxPrintFooter_CheckedChanged);
			// 
			// groupBoxFooterPos
			// 
			this.groupBoxFooterPos.BackColor = Color.Transparent;
			this.groupBoxFooterPos.Controls.Add(this.radioFooterRight);
			this.groupBoxFooterPos.Controls.Add(this.radioFooterCenter);
			this.groupBoxFooterPos.Controls.Add(this.radioFooterLeft);
			this.groupBoxFooterPos.ForeColor = Color.Black;
			resources.ApplyResources(this.groupBoxFooterPos, "groupBoxFooterPos");
			this.groupBoxFooterPos.Name = "groupBoxFooterPos";
			this.groupBoxFooterPos.TabStop = false;
			// 
			// radioFooterRight
			// 
			resources.ApplyResources(this.radioFooterRight, "radioFooterRight");
			this.radioFooterRight.BackColor = Color.Transparent;
			this.radioFooterRight.ForeColor = Color.Black;
			this.radioFooterRight.Name = "radioFooterRight";
			this.radioFooterRight.TabStop = true;
			this.radioFooterRight.UseVisualStyleBackColor = false;
			// 
			// radioFooterCenter
			// 
			resources.ApplyResources(this.radioFooterCenter, "radioFooterCenter");
			this.radioFooterCenter.BackColor = Color.Transparent;
			this.radioFooterCenter.Checked = true;
			this.radioFooterCenter.ForeColor = Color.Black;
			this.radioFooterCenter.Name = "radioFooterCenter";
			this.radioFooterCenter.TabStop = true;
			this.radioFooterCenter.UseVisualStyleBackColor = false;
			// 
			// radioFooterLeft
			// 
			resources.ApplyResources(this.radioFooterLeft, "radioFooterLeft");
			this.radioFooterLeft.BackColor = Color.Transparent;
			this.radioFooterLeft.ForeColor = Color.Black;
			this.radioFooterLeft.Name = "radioFooterLeft";
			this.radioFooterLeft.TabStop = true;
			this.radioFooterLeft.UseVisualStyleBackColor = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = Color.FromArgb(254, 254, 254);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.ForeColor = Color.Black;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = Color.FromArgb(254, 254, 254);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.ForeColor = Color.Black;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// groupBoxFooter
			// 
			this.groupBoxFooter.BackColor = Color.Transparent;
			this.groupBoxFooter.Controls.Add(this.groupBoxFooterPos);
			this.groupBoxFooter.Controls.Add(this.checkBoxPrintFooter);
			this.groupBoxFooter.ForeColor = Color.Black;
			resources.ApplyResources(this.groupBoxFooter, "groupBoxFooter");
			this.groupBoxFooter.Name = "groupBoxFooter";
			this.groupBoxFooter.TabStop = false;
			// 
			// groupBoxHeader
			// 
			this.groupBoxHeader.BackColor = Color.Transparent;
			this.groupBoxHeader.Controls.Add(this.groupBoxHeaderPos);
			this.groupBoxHeader.Controls.Add(this.textBoxHeaderText);
			this.groupBoxHeader.Controls.Add(this.checkBoxPrintHeader);
			this.groupBoxHeader.Controls.Add(this.label4);
			this.groupBoxHeader.ForeColor = Color.Black;
			resources.ApplyResources(this.groupBoxHeader, "groupBoxHeader");
			this.groupBoxHeader.Name = "groupBoxHeader";
			this.groupBoxHeader.TabStop = false;
			// 
			// groupBoxDocInfo
			// 
			this.groupBoxDocInfo.BackColor = Color.Transparent;
			this.groupBoxDocInfo.Controls.Add(this.textBoxSubject);
			this.groupBoxDocInfo.Controls.Add(this.textBoxTitle);
			this.groupBoxDocInfo.Controls.Add(this.label2);
			this.groupBoxDocInfo.Controls.Add(this.label3);
			this.groupBoxDocInfo.Controls.Add(this.label1);
			this.groupBoxDocInfo.Controls.Add(this.textBoxAuthor);
			this.groupBoxDocInfo.ForeColor = Color.Black;
			resources.ApplyResources(this.groupBoxDocInfo, "groupBoxDocInfo");
			this.groupBoxDocInfo.Name = "groupBoxDocInfo";
			this.groupBoxDocInfo.TabStop = false;
			// 
			// FormExportParameters
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxDocInfo);
			this.Controls.Add(this.groupBoxFooter);
			this.Controls.Add(this.groupBoxHeader);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.Name = "FormExportParameters";
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.FormExportParameters_Load);
			this.groupBoxHeaderPos.ResumeLayout(false);
			this.groupBoxHeaderPos.PerformLayout();
			this.groupBoxFooterPos.ResumeLayout(false);
			this.groupBoxFooterPos.PerformLayout();
			this.groupBoxFooter.ResumeLayout(false);
			this.groupBoxFooter.PerformLayout();
			this.groupBoxHeader.ResumeLayout(false);
			this.groupBoxHeader.PerformLayout();
			this.groupBoxDocInfo.ResumeLayout(false);
			this.groupBoxDocInfo.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
