// Stand-in for the DevComponents DotNetBar library: SuperGrid visual styles (kept, and used when drawing).
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
	/// <summary>
	/// Only two alignments exist in this stub; DotNetBar's Alignment also has top, bottom and right
	/// placements.
	/// </summary>
	public enum Alignment { MiddleCenter, MiddleLeft }

	public enum CellHighlightMode { None }

	public class Background
	{
		internal readonly Color Color;

		public Background(Color color)
		{
			Color = color;
		}
	}

	public class VisualStyle
	{
		public Background Background { get; set; }
	}

	public class CellVisualStyle : VisualStyle
	{
		public CellVisualStyle()
		{
			Alignment = Alignment.MiddleLeft;
		}

		public Color TextColor { get; set; }
		public Alignment Alignment { get; set; }
	}

	public class TextRowVisualStyle : VisualStyle
	{
		public TextRowVisualStyle()
		{
			Alignment = Alignment.MiddleLeft;
		}

		public Alignment Alignment { get; set; }
	}

	public class CellVisualStyles
	{
		readonly CellVisualStyle defaultStyle = new CellVisualStyle(), selected = new CellVisualStyle(), selectedMouseOver = new CellVisualStyle();

		public CellVisualStyle Default { get { return defaultStyle; } }
		public CellVisualStyle Selected { get { return selected; } }
		public CellVisualStyle SelectedMouseOver { get { return selectedMouseOver; } }
	}

	public class VisualStyles<T> where T : new()
	{
		readonly T defaultStyle = new T();

		public T Default { get { return defaultStyle; } }
	}

	public class DefaultVisualStyles
	{
		readonly VisualStyles<TextRowVisualStyle> captionStyles = new VisualStyles<TextRowVisualStyle>();

		public VisualStyles<TextRowVisualStyle> CaptionStyles { get { return captionStyles; } }
	}
}
