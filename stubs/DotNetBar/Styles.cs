// Stand-in for the DevComponents DotNetBar library: style bags, enums and the tooltip provider.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class ElementStyle
	{
		public Color BackColor { get; set; }
		public eColorSchemePart BackColor2SchemePart { get; set; }
		public int BackColorGradientAngle { get; set; }
		public eStyleBorderType BorderBottom { get; set; }
		public eStyleBorderType BorderLeft { get; set; }
		public eStyleBorderType BorderRight { get; set; }
		public eStyleBorderType BorderTop { get; set; }
		public int BorderBottomWidth { get; set; }
		public int BorderLeftWidth { get; set; }
		public int BorderRightWidth { get; set; }
		public int BorderTopWidth { get; set; }
		public eColorSchemePart BorderColorSchemePart { get; set; }
		public string Class { get; set; }
		public eCornerType CornerType { get; set; }
	}

	public class ColorEx
	{
		public Color Color { get; set; }
		public eColorSchemePart ColorSchemePart { get; set; }
	}

	public class ItemStyle
	{
		readonly ColorEx backColor1 = new ColorEx(), backColor2 = new ColorEx(), borderColor = new ColorEx(), foreColor = new ColorEx();

		public StringAlignment Alignment { get; set; }
		public ColorEx BackColor1 { get { return backColor1; } }
		public ColorEx BackColor2 { get { return backColor2; } }
		public eBorderType Border { get; set; }
		public ColorEx BorderColor { get { return borderColor; } }
		public eBorderSide BorderSide { get; set; }
		public ColorEx ForeColor { get { return foreColor; } }
		public int GradientAngle { get; set; }
	}

	public class SuperTooltipInfo
	{
		internal readonly string Header, Body;

		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
		{
			// Only the header and body text are kept. Footer text, both images, the color,
			// showFooter and customSize are dropped, while DotNetBar's SuperTooltipInfo keeps them
			// all for the tooltip it draws.
			Header = headerText;
			Body = bodyText;
		}

		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool showHeader, bool showFooter, Size customSize)
			: this(showHeader ? headerText : "", footerText, bodyText, bodyImage, footerImage, color)
		{
		}
	}

	// Shows header and body of a SuperTooltipInfo in a WinForms ToolTip.
	public class SuperTooltip : Component
	{
		readonly ToolTip tip = new ToolTip();

		public SuperTooltipInfo DefaultTooltipSettings { get; set; }
		public string LicenseKey { get; set; }

		public void SetSuperTooltip(Component c, SuperTooltipInfo info)
		{
			// Only a Control gets a tip, and any other component is silently ignored. DotNetBar
			// can also attach super tooltips to its items.
			Control control = c as Control;
			if (control != null)
				tip.SetToolTip(control, info == null ? null : string.IsNullOrEmpty(info.Header) ? info.Body : info.Header + "\n" + info.Body);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tip.Dispose();
			base.Dispose(disposing);
		}
	}

	public enum eBorderType { None, SingleLine, RaisedInner }

	public enum eButtonColor { OrangeWithBackground, Flat, Office2007WithBackground }

	public enum eButtonStyle { Default, ImageAndText }

	public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText, ItemCheckedBackground, ItemPressedBackground, ItemText, MenuBackground }

	public enum eCornerType { Square }

	public enum eDotNetBarStyle { StyleManagerControlled, OfficeXP }

	public enum eTooltipColor { Gray }

	public enum eBorderSide { None }

	public enum eStyleBorderType { None }

	public enum eTabStripStyle { Default }

	public enum eTabLayoutType { Default }

	public enum eSplitterStyle { Default, Mozilla }

	public enum eShortcut { None }

	public enum eOrientation { Horizontal, Vertical }

	public enum eItemAlignment { Near }

	public enum eSuperTabStyle { Default }

	public enum eHotTrackingStyle { Default, Color }

	public enum eScrollBarType { Default, Scroll }

	public enum eProgressItemType { Standard, Marquee }

	public enum eMicroChartType { PieChart }

	public enum eCircularProgressType { Dot }
}
