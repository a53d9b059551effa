/*
 * Shows one shared progress dialog with two labelled progress bars for the expert and matrix
 * stages, plus a small pie chart that a timer animates as a busy indicator. Callers reach it
 * through GetInstance and then set the text and value properties. Each setter stores the value,
 * pushes it into its control and repaints that control at once. FormClosing refuses to close the
 * form until CanClose is true. Load starts the timer and resets the pie, and each tick grows the
 * coloured slice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace AhpCtrl.MultiThreadCalc
{
    public class FormGroupProgress : MetroForm
    {
        // 更新进度信息
        string surlStr;
        /// <summary>
        /// Holds the matrix text, while surlStr holds the expert text.
        /// </summary>
        string surlStr_0;

        public string ExpertProgressText
        {
            get
            {
                return surlStr;
            }
            set
            {
                surlStr = value;
                lblExpert.Text = value;
                // Refresh repaints at once, so the new text shows even if the caller keeps the UI
                // thread busy before the message loop runs again.
                lblExpert.Refresh();
            }
        }

        public string MatrixProgressText
        {
            get
            {
                return surlStr_0;
            }
            set
            {
                surlStr_0 = value;
                lblMatrix.Text = value;
                lblMatrix.Refresh();
            }
        }

        private int _processValueExpert = 0;


        public int ExpertProcessValue
        {
            get
            {
                return _processValueExpert;
            }
            set
            {
                _processValueExpert = value;
                barProgressExpert.Value = value;
                barProgressExpert.Refresh();
            }
        }

        int _processValueMatrix = 0;

        public int MatrixProcessValue
        {
            get
            {
                return _processValueMatrix;
            }
            set
            {
                _processValueMatrix = value;
                barProgressMatrix.Value = value;
                barProgressMatrix.Refresh();

            }
        }

        /// <summary>
        /// Starts false, so the dialog refuses every close until a caller sets CanClose to true.
        /// </summary>
        bool _bCanClose = false;
        public bool CanClose
        {
            get
            {
                return _bCanClose;
            }
            set
            {
                _bCanClose = value;
            }
        }

        Color _progressColor;
        public Color CirProgressColor
        {
            get
            {
                return _progressColor;
            }
            set
            {
                _progressColor = value;
                // Only the hidden circular control gets the colour here. Load and
                // timerProcess_Tick also read it for the pie slices, so set it before the form
                // first loads.
                xCircularProgressExpert.ProgressColor = _progressColor;
                xCircularProgressExpert.Refresh();
            }
        }

        /// <summary>
        /// Created on the first GetInstance call and returned unchanged on every later call.
        /// </summary>
        static FormGroupProgress _frmProcessInstance;

        bool _bFirstShow = true;

        private IContainer components;
        private ProgressBarX barProgressExpert;
        private LabelX lblExpert;
        private ProgressBarX barProgressMatrix;
        private LabelX lblMatrix;
        private CircularProgress xCircularProgressExpert;
        private Timer timerProcess;
        private MicroChart microChart1;

        /// <summary>
        /// The constructor is private, so this is the only way to get the form.
        /// </summary>
        public static FormGroupProgress GetInstance()
        {
            if (_frmProcessInstance == null)
            {
                _frmProcessInstance = new FormGroupProgress();

                return _frmProcessInstance;
            }
            return _frmProcessInstance;
        }

        private FormGroupProgress()
        {
            InitializeComponent();
            this.Text = "";
            // The expert value goes through its property, which also pushes 0 into its bar. The
            // matrix value only resets its field.
            this.ExpertProcessValue = 0;
            _processValueMatrix = 0;
        }

        private void FormGroupProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CanClose)
            {
                // Cancelling keeps the form open, whether the user or code tries to close it.
                e.Cancel = true;
            }
        }

        private void timerProcess_Tick(object sender, EventArgs e)
        {
            double mValue, percentValue;
            List<double> _pieValues;

            // Each tick moves 0.05 from the second slice to the first. Starting from [0, 1], about
            // twenty ticks fill the first slice, and the next tick exceeds 1.
            percentValue = microChart1.DataPoints[0] + 0.05;
            mValue = microChart1.DataPoints[1] - 0.05;
            if (percentValue > 1)
            {
                // Past full, the colours of the two slices swap and the points reset to [0, 1].
                // The display then alternates between filling the circle and emptying it.
                if (this.microChart1.PieChartStyle.SliceColors[0] == this.CirProgressColor)
                {
                    this.microChart1.PieChartStyle.SliceColors[0] = Color.Transparent;
                    this.microChart1.PieChartStyle.SliceColors[1] = this.CirProgressColor;
                }
                else
                {
                    this.microChart1.PieChartStyle.SliceColors[0] = this.CirProgressColor;
                    this.microChart1.PieChartStyle.SliceColors[1] = Color.Transparent;
                }
                _pieValues = new List<double>(2);
                _pieValues.Add(0);
                _pieValues.Add(1);
            }
            else
            {
                _pieValues = new List<double>(2);
                _pieValues.Add(percentValue);
                _pieValues.Add(mValue);
            }
            // The whole point list is replaced with a new two-value list.
            this.microChart1.DataPoints = _pieValues;
        }

        private void FormGroupProgress_Load(object sender, EventArgs e)
        {
            List<double> _pieValues;

            // No interval is set in InitializeComponent, so the timer ticks at its default rate.
            this.timerProcess.Start();
            this.microChart1.PieChartStyle.SliceColors[0] = this.CirProgressColor;
            this.microChart1.PieChartStyle.SliceColors[1] = Color.Transparent;
            microChart1.PieChartStyle.SliceOutlineColor = Color.Transparent;
            _pieValues = new List<double>(2);
            _pieValues.Add(0);
            _pieValues.Add(1);
            this.microChart1.DataPoints = _pieValues;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The timer was created inside components, so disposing components also disposes
                // the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.barProgressExpert = new ProgressBarX();
            this.lblExpert = new LabelX();
            this.barProgressMatrix = new ProgressBarX();
            this.lblMatrix = new LabelX();
            this.xCircularProgressExpert = new CircularProgress();
            this.timerProcess = new Timer(this.components);
            this.microChart1 = new MicroChart();
            this.SuspendLayout();
            // 
            // barProgressExpert
            // 
            this.barProgressExpert.BackColor = Color.White;
            this.barProgressExpert.BackgroundStyle.CornerType = eCornerType.Square;
            this.barProgressExpert.ForeColor = Color.Black;
            this.barProgressExpert.Location = new Point(18, 62);
            this.barProgressExpert.Margin = new Padding(4);
            this.barProgressExpert.Name = "barProgressExpert";
            this.barProgressExpert.Size = new Size(579, 34);
            this.barProgressExpert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barProgressExpert.TabIndex = 5;
            this.barProgressExpert.Text = "";
            // 
            // lblExpert
            // 
            this.lblExpert.BackColor = Color.White;
            this.lblExpert.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblExpert.ForeColor = Color.Black;
            this.lblExpert.Location = new Point(18, 18);
            this.lblExpert.Margin = new Padding(4);
            this.lblExpert.Name = "lblExpert";
            this.lblExpert.Size = new Size(538, 34);
            this.lblExpert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblExpert.TabIndex = 4;
            // 
            // barProgressMatrix
            // 
            this.barProgressMatrix.BackColor = Color.White;
            this.barProgressMatrix.BackgroundStyle.CornerType = eCornerType.Square;
            this.barProgressMatrix.ForeColor = Color.Black;
            this.barProgressMatrix.Location = new Point(18, 148);
            this.barProgressMatrix.Margin = new Padding(4);
            this.barProgressMatrix.Name = "barProgressMatrix";
            this.barProgressMatrix.Size = new Size(579, 34);
            this.barProgressMatrix.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barProgressMatrix.TabIndex = 9;
            this.barProgressMatrix.Text = "";
            // 
            // lblMatrix
            // 
            this.lblMatrix.BackColor = Color.White;
            this.lblMatrix.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMatrix.ForeColor = Color.Black;
            this.lblMatrix.Location = new Point(18, 105);
            this.lblMatrix.Margin = new Padding(4);
            this.lblMatrix.Name = "lblMatrix";
            this.lblMatrix.Size = new Size(579, 34);
            this.lblMatrix.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblMatrix.TabIndex = 8;
            // 
            // xCircularProgressExpert
            // 
            this.xCircularProgressExpert.BackColor = Color.Transparent;
            this.xCircularProgressExpert.BackgroundStyle.CornerType = eCornerType.Square;
            this.xCircularProgressExpert.FocusCuesEnabled = false;
            this.xCircularProgressExpert.Location = new Point(4, 18);
            this.xCircularProgressExpert.Margin = new Padding(4);
            this.xCircularProgressExpert.Name = "xCircularProgressExpert";
            this.xCircularProgressExpert.ProgressBarType = eCircularProgressType.Dot;
            this.xCircularProgressExpert.Size = new Size(46, 34);
            this.xCircularProgressExpert.Style = eDotNetBarStyle.OfficeXP;
            this.xCircularProgressExpert.TabIndex = 10;
            this.xCircularProgressExpert.TabStop = false;
            this.xCircularProgressExpert.Visible = false;
            // 
            // timerProcess
            // 
            this.timerProcess.Tick += new EventHandler(this.timerProcess_Tick);
            // 
            // microChart1
            // 
            this.microChart1.AnimationEnabled = false;
            this.microChart1.BackColor = Color.Transparent;
            this.microChart1.BackgroundStyle.CornerType = eCornerType.Square;
            this.microChart1.ChartType = eMicroChartType.PieChart;
            this.microChart1.ForeColor = Color.Black;
            this.microChart1.Location = new Point(546, 10);
            this.microChart1.Margin = new Padding(0);
            this.microChart1.Name = "microChart1";
            this.microChart1.Size = new Size(63, 50);
            this.microChart1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.microChart1.TabIndex = 11;
            this.microChart1.TrackChartPoints = false;
            // 
            // FormGroupProgress
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(606, 216);
            this.ControlBox = false;
            this.Controls.Add(this.microChart1);
            this.Controls.Add(this.lblExpert);
            this.Controls.Add(this.xCircularProgressExpert);
            this.Controls.Add(this.barProgressMatrix);
            this.Controls.Add(this.lblMatrix);
            this.Controls.Add(this.barProgressExpert);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Margin = new Padding(4);
            this.Name = "FormGroupProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.FormGroupProgress_FormClosing);
            this.Load += new EventHandler(this.FormGroupProgress_Load);
            this.ResumeLayout(false);
        }
    }
}
