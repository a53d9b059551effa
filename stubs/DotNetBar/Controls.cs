// Stand-in for the DevComponents DotNetBar library: the styled controls are the WinForms controls they
// name; their extra properties are kept, and shown where they change what is seen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar
{
	public class PopupItemControl : Button
	{
		public eDotNetBarStyle Style { get; set; }
	}

	public class ButtonX : PopupItemControl
	{
		public eButtonColor ColorTable { get; set; }
	}

	public class LabelX : Label
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();

		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
		public eDotNetBarStyle Style { get; set; }

		public StringAlignment TextAlignment
		{
			get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
			set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
		}
	}

	// A panel painted from its ItemStyle: gradient BackColor1 to BackColor2, border, text.
	public class PanelEx : Panel
	{
		readonly ItemStyle style = new ItemStyle();

		public PanelEx()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Color CanvasColor { get; set; }
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public Color DisabledBackColor { get; set; }
		public ItemStyle Style { get { return style; } }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Color back1 = style.BackColor1.Color, back2 = style.BackColor2.Color.IsEmpty ? back1 : style.BackColor2.Color;
			if (!back1.IsEmpty && ClientSize.Width > 0 && ClientSize.Height > 0)
				using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, back1, back2, style.GradientAngle))
					e.Graphics.FillRectangle(brush, ClientRectangle);
			if (style.Border != eBorderType.None)
				using (Pen pen = new Pen(style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : style.BorderColor.Color))
					e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (string.IsNullOrEmpty(Text))
				return;
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
			flags |= style.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : style.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, style.ForeColor.Color.IsEmpty ? ForeColor : style.ForeColor.Color, flags);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}

	public class ExpandableSplitter : Splitter
	{
		public Color BackColor2 { get; set; }
		public eColorSchemePart BackColor2SchemePart { get; set; }
		public eColorSchemePart BackColorSchemePart { get; set; }
		public Color ExpandFillColor { get; set; }
		public eColorSchemePart ExpandFillColorSchemePart { get; set; }
		public Color ExpandLineColor { get; set; }
		public eColorSchemePart ExpandLineColorSchemePart { get; set; }
		public Color GripDarkColor { get; set; }
		public eColorSchemePart GripDarkColorSchemePart { get; set; }
		public Color GripLightColor { get; set; }
		public eColorSchemePart GripLightColorSchemePart { get; set; }
		public Color HotBackColor { get; set; }
		public Color HotBackColor2 { get; set; }
		public eColorSchemePart HotBackColor2SchemePart { get; set; }
		public eColorSchemePart HotBackColorSchemePart { get; set; }
		public Color HotExpandFillColor { get; set; }
		public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
		public Color HotExpandLineColor { get; set; }
		public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
		public Color HotGripDarkColor { get; set; }
		public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
		public Color HotGripLightColor { get; set; }
		public eColorSchemePart HotGripLightColorSchemePart { get; set; }
		public eSplitterStyle Style { get; set; }
	}
}

namespace DevComponents.DotNetBar.Metro
{
	// A horizontal scroll bar whose whole Minimum..Maximum range can be reached.
	public class MetroScrollBar : HScrollBar
	{
		public MetroScrollBar()
		{
			LargeChange = 1;
		}

		public DevComponents.DotNetBar.eOrientation Orientation { get; set; }
		public DevComponents.DotNetBar.eScrollBarType ScrollBarType { get; set; }
	}
}

namespace DevComponents.DotNetBar.Controls
{
	public class CheckBoxX : CheckBox
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();

		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
		public object CheckValue { get; set; }
		public eDotNetBarStyle Style { get; set; }

		// Text markup such as <b>..</b> is dropped; the plain text is shown.
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value == null ? null : Regex.Replace(value, "<[^>]*>", ""); }
		}
	}

	// Draws its items itself, so the designer's OwnerDrawFixed shows the items' text.
	public class ComboBoxEx : ComboBox
	{
		public eDotNetBarStyle Style { get; set; }
		public string WatermarkText { get; set; }

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}

	public class ListViewEx : ListView
	{
		readonly ElementStyle border = new ElementStyle();

		public ElementStyle Border { get { return border; } }
	}

	public class ProgressBarX : ProgressBar
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();
		eProgressItemType progressType;

		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
		public new eDotNetBarStyle Style { get; set; }

		public eProgressItemType ProgressType
		{
			get { return progressType; }
			set
			{
				progressType = value;
				base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
			}
		}
	}

	// IsOpen shows or hides the panel.
	public class SlidePanel : UserControl
	{
		bool isOpen = true;

		public bool IsOpen
		{
			get { return isOpen; }
			set
			{
				isOpen = value;
				Visible = value;
			}
		}
	}

	// A text box with an optional button at its right edge (ButtonCustom) that raises ButtonCustomClick.
	public class TextBoxX : TextBox
	{
		readonly ElementStyle border = new ElementStyle();
		readonly InputButtonSettings buttonCustom = new InputButtonSettings();
		readonly Button button = new Button();
		Color disabledBackColor;

		public event EventHandler ButtonCustomClick;

		public TextBoxX()
		{
			button.Text = "...";
			button.Dock = DockStyle.Right;
			button.Width = 22;
			button.Cursor = Cursors.Default;
			button.Visible = false;
			button.Click += delegate
			{
				if (ButtonCustomClick != null)
					ButtonCustomClick(this, EventArgs.Empty);
			};
			buttonCustom.OnChange = delegate { button.Visible = buttonCustom.Visible; };
			Controls.Add(button);
		}

		public ElementStyle Border { get { return border; } }
		public InputButtonSettings ButtonCustom { get { return buttonCustom; } }
		public string WatermarkText { get; set; }

		public Color DisabledBackColor
		{
			get { return disabledBackColor; }
			set
			{
				disabledBackColor = value;
				if (!Enabled && !value.IsEmpty)
					BackColor = value;
			}
		}
	}

	public class PieMicroChartStyle
	{
		public PieMicroChartStyle()
		{
			SliceColors = new List<Color> { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed };
		}

		public List<Color> SliceColors { get; set; }
		public Color SliceOutlineColor { get; set; }
	}

	// A small pie of DataPoints in SliceColors.
	public class MicroChart : Control
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();
		readonly PieMicroChartStyle pieChartStyle = new PieMicroChartStyle();
		List<double> dataPoints = new List<double>();

		public MicroChart()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		public bool AnimationEnabled { get; set; }
		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
		public eMicroChartType ChartType { get; set; }
		public PieMicroChartStyle PieChartStyle { get { return pieChartStyle; } }
		public eDotNetBarStyle Style { get; set; }
		public bool TrackChartPoints { get; set; }

		public List<double> DataPoints
		{
			get { return dataPoints; }
			set
			{
				dataPoints = value ?? new List<double>();
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			double total = 0;
			foreach (double point in dataPoints)
				total += Math.Max(0, point);
			int d = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
			if (total <= 0 || d <= 0)
				return;
			Rectangle r = new Rectangle((ClientSize.Width - d) / 2, (ClientSize.Height - d) / 2, d, d);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			float start = -90;
			List<Color> colors = pieChartStyle.SliceColors;
			for (int i = 0; i < dataPoints.Count; i++)
			{
				float sweep = (float)(360 * Math.Max(0, dataPoints[i]) / total);
				using (SolidBrush brush = new SolidBrush(colors != null && colors.Count > 0 ? colors[i % colors.Count] : ForeColor))
					e.Graphics.FillPie(brush, r, start, sweep);
				if (!pieChartStyle.SliceOutlineColor.IsEmpty)
					using (Pen pen = new Pen(pieChartStyle.SliceOutlineColor))
						e.Graphics.DrawPie(pen, r, start, sweep);
				start += sweep;
			}
		}
	}

	// A ring of dots in ProgressColor.
	public class CircularProgress : Control
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();

		public CircularProgress()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
		public bool FocusCuesEnabled { get; set; }
		public eCircularProgressType ProgressBarType { get; set; }
		public Color ProgressColor { get; set; }
		public eDotNetBarStyle Style { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int d = Math.Min(ClientSize.Width, ClientSize.Height);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (SolidBrush brush = new SolidBrush(ProgressColor.IsEmpty ? ForeColor : ProgressColor))
				for (int i = 0; i < 8; i++)
				{
					double a = i * Math.PI / 4;
					float x = (float)(ClientSize.Width / 2 + Math.Cos(a) * d * 0.35), y = (float)(ClientSize.Height / 2 + Math.Sin(a) * d * 0.35);
					e.Graphics.FillEllipse(brush, x - d / 12f, y - d / 12f, d / 6f, d / 6f);
				}
		}
	}
}
