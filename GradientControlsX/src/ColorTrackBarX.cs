/*
 * Draws a bar with three thumbs and lets the user drag them: a main thumb at Value, a lower thumb
 * held at or below it, an upper thumb held at or above it, and a filled range between the lower
 * and upper thumbs. Values are kept as integers, and each element's pixel rectangle is cached.
 * Setters and resizing reset these rectangles to Rectangle.Empty, and DrawControl rebuilds them
 * from the values on the next paint. WndProc reads raw mouse messages: a press picks what to drag
 * or jumps the main thumb, moves shift rectangles and turn pixels back into values, and release
 * ends the drag. Scroll and ValueChanged are raised after each drag step that moved something, and
 * on any paint that had to rebuild the main thumb.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

using GradientControlsX;

using DevComponents.DotNetBar;

namespace GradientControlsX
{
	/// <summary>
	/// A WinForms control that paints itself entirely (UserPaint) and takes its input from raw
	/// window messages rather than the mouse event overrides; a custom designer and the standard
	/// TrackBar toolbox bitmap are attached.
	/// </summary>
	[DesignerAttribute(typeof(ColorTrackBarDesigner))]
	[ToolboxBitmap(typeof(System.Windows.Forms.TrackBar))]
	[Description("Color Track Bar")]
	public class ColorTrackBarX: System.Windows.Forms.Control
	{
		#region Properties

		private System.ComponentModel.Container components;
		/// <summary>
		/// Selects what a drag moves: 1 for the lower thumb, 2 for the upper thumb, 0 for the main
		/// thumb together with everything else. It is set on button down and reset to 0 on button
		/// up.
		/// </summary>
		private int trackFlag;

		/// <summary>
		/// Thickness in pixels of each thumb along the bar's axis; the TrackerSize setter caps it
		/// at half the client length, while ControlCornerStyle may set it directly.
		/// </summary>
		private int trackSize = 3;
		private CornerStyles cornerStyle = CornerStyles.Square;
		private Orientations barOrientation = Orientations.Horizontal;
		/// <summary>
		/// Cached pixel rectangle of the main thumb. Rectangle.Empty means it is rebuilt from
		/// trackerValue on the next paint, and that rebuild also raises Scroll and ValueChanged.
		/// </summary>
		private Rectangle trackRect = Rectangle.Empty;
		/// <summary>
		/// True from a press on a thumb or the range until the button is released; mouse moves only
		/// drag while it is set.
		/// </summary>
		private bool leftbuttonDown = false;
		/// <summary>
		/// Distance from the grabbed element's leading edge to the press point, so a dragged
		/// element keeps the same spot under the cursor instead of jumping its edge to it.
		/// </summary>
		private int mousestartPos = -1;

		private Color barborderColor = Color.Black;
		private Color barColor = Color.White;
		/// <summary>
		/// Pen width for rectangle borders; rounded borders are drawn one pixel wider.
		/// </summary>
		private int borderWidth = 1;

		private Color allTrackborderColor = Color.Black;
		private Color allTrackColor = Color.Yellow;

		private Color trackborderColor = Color.Black;
		private Color trackColor = Color.Red;

		/// <summary>
		/// Value of the main thumb. The Value setter clamps it to Minimum..Maximum, but the drag
		/// code recomputes it from pixel positions and writes it directly.
		/// </summary>
		private int trackerValue = 25;

		private int barMinimum = 0;
		private int barMaximum = 100;

		private Color lowerTrackborderColor = Color.Black;
		private Color lowerTrackColor = Color.Blue;
		/// <summary>
		/// Raw lower-thumb value; the LowerTrackerValue getter reports it clamped between Minimum
		/// and Value.
		/// </summary>
		private int lowerTrackerValue = 20;

		private Color upperTrackborderColor = Color.Black;
		private Color upperTrackColor = Color.Blue;
		/// <summary>
		/// Raw upper-thumb value; the UpperTrackerValue getter reports it clamped between Value and
		/// Maximum.
		/// </summary>
		private int upperTrackerValue = 30;

		/// <summary>
		/// End of the bar that stands for Maximum. It must be Left or Right when horizontal and Top
		/// or Bottom when vertical, and it decides whether pixel positions are mirrored.
		/// </summary>
		private Poles maxSide = Poles.Right;

		/// <summary>
		/// Cached rectangles for the lower thumb, the upper thumb and the range between them; like
		/// trackRect, Rectangle.Empty marks them for rebuild in DrawControl.
		/// </summary>
		private Rectangle lowerTrackRect = Rectangle.Empty;
		private Rectangle upperTrackRect = Rectangle.Empty;
		private Rectangle allTrackRect = Rectangle.Empty;

		[DescriptionAttribute("Set Trackbar size")]
		[CategoryAttribute("ColorTrackBarX")]
		public int TrackerSize
		{
			get	{ return trackSize; }
			// Values of zero or less throw. In Rounded mode the requested size is replaced by the
			// bar's thickness, so the thumb matches the rounded ends. The result is then capped at
			// half the client length: with Width 150 and a horizontal bar, 100 becomes 75. Only
			// the main thumb's rectangle is reset here.
			set
			{
				if(value <= 0)
					throw new ArgumentException("value must be greater then zero");

				if(this.cornerStyle == CornerStyles.Rounded)
				{
					switch(this.barOrientation)
					{
						case Orientations.Horizontal:
							value = this.Height;
							break;
						case Orientations.Vertical:
							value = this.Width;
							break;
					}
				}
				switch(this.barOrientation)
				{
					case Orientations.Horizontal:
						if(value > this.ClientRectangle.Width / 2)
							value = this.ClientRectangle.Width / 2;
						break;

					case Orientations.Vertical:
						if(value > this.ClientRectangle.Height / 2)
							value = this.ClientRectangle.Height / 2;
						break;
				}
				trackSize = value;
				this.trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set Minimum value of the Track bar")]
		[CategoryAttribute("ColorTrackBarX")]
		[RefreshProperties(RefreshProperties.All)]
		public int Minimum
		{
			get { return barMinimum; }
			// The new minimum must stay below Maximum or an ArgumentException is thrown. Value is
			// pulled up if it falls below: with Value 25, setting Minimum to 30 makes Value 30.
			// The raw lower and upper values are left as they are; the getters clamp them when
			// read.
			set
			{
				if(value >= barMaximum)
					throw new ArgumentException("'" + value + "' is not a valid value for 'Mimimum'.\n'Minimum' must be less than 'Maximum'.");

				this.barMinimum = value;
				if(this.trackerValue < this.barMinimum) this.trackerValue = value;
				trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set Maximum value of the Track bar")]
		[CategoryAttribute("ColorTrackBarX")]
		[RefreshProperties(RefreshProperties.All)]
		public int Maximum
		{
			get
			{ return barMaximum; }
			// The new maximum must stay above Minimum or an ArgumentException is thrown. Value is
			// pulled down if it lies above the new maximum, and this happens before barMaximum is
			// stored.
			set
			{
				if(value <= barMinimum)
					throw new ArgumentException("'" + value + "' is not a valid value for 'Maximum'.\n'Maximum' must be greater than 'Minimum'.");

				if(this.trackerValue > value) this.trackerValue = value;
				barMaximum = value;
				trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Select the side of the control to represent the maximum range value")]
		[CategoryAttribute("ColorTrackBarX")]
		public Poles MaximumValueSide
		{
			get
			{ return this.maxSide; }
			// Rejects a side that does not lie along the current orientation. The BarOrientation
			// setter relies on this check passing after it has already stored the new orientation.
			set
			{
				switch(this.barOrientation)
				{
					case Orientations.Horizontal:
						if(value == Poles.Top || value == Poles.Bottom)
							throw new ArgumentException("Since your Orientation is set to Horizontal, you can only select Left or Right for this property");
						break;

					case Orientations.Vertical:
						if(value == Poles.Left || value == Poles.Right)
							throw new ArgumentException("Since your Orientation is set to Vertical, you can only select Top or Bottom for this property");
						break;
				}
				this.maxSide = value;
				this.trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set whether the bar will be Veirtically or Horizontally oriented")]
		[CategoryAttribute("ColorTrackBarX")]
		[RefreshProperties(RefreshProperties.All)]
		public Orientations BarOrientation
		{
			get
			{ return this.barOrientation; }
			// Swapping the size changes the control's size, and OnSizeChanged then resets all
			// cached rectangles.
			set
			{
				// Width and height are swapped only when the orientation changes.
				if(barOrientation == Orientations.Horizontal && value == Orientations.Vertical)
					this.Size = new Size(this.Size.Height, this.Size.Width);
				else if(barOrientation == Orientations.Vertical && value == Orientations.Horizontal)
					this.Size = new Size(this.Size.Height, this.Size.Width);
				// The orientation is stored before MaximumValueSide is corrected below. The setter
				// validates against the stored orientation, so a reversed order would make it
				// throw for the new side.
				barOrientation = value;

				// A side that no longer lies along the bar is moved to the default end: Bottom for
				// vertical and Right for horizontal. A side that still fits is kept.
				if(value == Orientations.Vertical &&
					(maxSide != Poles.Bottom && maxSide != Poles.Top))
					this.MaximumValueSide = Poles.Bottom;

				if(value == Orientations.Horizontal &&
					(maxSide != Poles.Right && maxSide != Poles.Left))
					this.MaximumValueSide = Poles.Right;

				trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Bar border color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color BarBorderColor
		{
			get { return this.barborderColor; }
			set
			{
				this.barborderColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Bar color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color BarColor
		{
			get	{ return this.barColor; }
			set
			{
				barColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set the shape of the control's corners")]
		[CategoryAttribute("ColorTrackBarX")]
		[RefreshProperties(RefreshProperties.All)]
		public CornerStyles ControlCornerStyle
		{
			get { return cornerStyle; }
			// Rounded mode needs the bar at least as long as it is thick, so the two end arcs fit.
			// The length is stretched if needed, and trackSize is set straight to the thickness,
			// bypassing the half-length cap in TrackerSize. Square mode leaves trackSize
			// unchanged.
			set
			{
				switch(barOrientation)
				{
					case Orientations.Horizontal:
						if(value == CornerStyles.Rounded)
						{
							if(this.Width < this.Height) this.Width = this.Height;
							trackSize = this.Height;
						}
						break;

					case Orientations.Vertical:
						if(value == CornerStyles.Rounded)
						{
							if(this.Height < this.Width) this.Height = this.Width;
							trackSize = this.Width;
						}
						break;
				}

				cornerStyle = value;
				trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Tracker border color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color TrackerBorderColor
		{
			get { return this.trackborderColor; }
			set
			{
				trackborderColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Tracker color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color TrackerColor
		{
			get
			{ return this.trackColor; }
			set
			{
				trackColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set or get the Tracker position")]
		[CategoryAttribute("ColorTrackBarX")]
		public int Value
		{
			get
			{ return trackerValue; }
			// Out-of-range input is clamped rather than rejected: with 0..100, 150 becomes 100 and
			// -5 becomes 0. No event is raised here; clearing trackRect makes the next paint raise
			// Scroll and ValueChanged.
			set
			{
				if(value <= this.barMinimum) value = this.barMinimum;
				if(value >= this.barMaximum) value = this.barMaximum;

				trackerValue = value;
				this.trackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("All Tracker border color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color AllTrackerBorderColor
		{
			get { return this.allTrackborderColor; }
			set
			{
				this.allTrackborderColor = value;
				this.Invalidate();
			}
		}
		[DescriptionAttribute("All Tracker color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color AllTrackColor
		{
			get { return this.allTrackColor; }
			set
			{
				allTrackColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Lower Tracker border color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color LowerTrackerBorderColor
		{
			get
			{ return this.lowerTrackborderColor; }
			set
			{
				this.lowerTrackborderColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Lower Tracker color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color LowerTrackColor
		{
			get
			{ return this.lowerTrackColor; }
			set
			{
				this.lowerTrackColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set or get the Lower Tracker position")]
		[CategoryAttribute("ColorTrackBarX")]
		public int LowerTrackerValue
		{
			// Reports the raw value bounded by the main thumb first and then by Minimum. With
			// Value 25: raw 20 gives 20, raw 40 gives 25, and raw 20 with Minimum 22 gives 22.
			get
			{
				if(this.lowerTrackerValue >= this.trackerValue) return this.trackerValue;
				if(this.lowerTrackerValue < this.Minimum) return this.Minimum;
				return this.lowerTrackerValue;
			}
			set
			{
				// Only the upper bound is applied on set; a value below Minimum is stored and is
				// clamped only by the getter. All four rectangles are reset because the range
				// depends on both thumbs.
				if(value >= this.trackerValue)	this.lowerTrackerValue = this.trackerValue;
				else this.lowerTrackerValue = value;
				this.trackRect = Rectangle.Empty;
				this.lowerTrackRect = Rectangle.Empty;
				this.upperTrackRect = Rectangle.Empty;
				this.allTrackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("upper Tracker border color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color upperTrackerBorderColor
		{
			get
			{ return this.upperTrackborderColor; }
			set
			{
				this.upperTrackborderColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("upper Tracker color")]
		[CategoryAttribute("ColorTrackBarX")]
		public Color UpperTrackColor
		{
			get
			{ return this.upperTrackColor; }
			set
			{
				this.upperTrackColor = value;
				this.Invalidate();
			}
		}

		[DescriptionAttribute("Set or get the upper Tracker position")]
		[CategoryAttribute("ColorTrackBarX")]
		public int UpperTrackerValue
		{
			get
			{
				// Mirrors the lower getter: the raw value is raised to at least Value and then
				// capped at Maximum. With Value 25: raw 30 gives 30, raw 10 gives 25, and raw 130
				// with Maximum 100 gives 100.
				if(this.upperTrackerValue <= this.trackerValue) return this.trackerValue;
				if(this.upperTrackerValue > this.Maximum) return this.Maximum;
				return this.upperTrackerValue;
			}
			set
			{
				if(value <= this.trackerValue) this.upperTrackerValue = this.trackerValue;
				else this.upperTrackerValue = value;
				this.trackRect = Rectangle.Empty;
				this.lowerTrackRect = Rectangle.Empty;
				this.upperTrackRect = Rectangle.Empty;
				this.allTrackRect = Rectangle.Empty;
				this.Invalidate();
			}
		}
		#endregion

		#region Other functions
		/// <summary>
		/// Returns the low 16 bits of a 32-bit value; WndProc uses it for the cursor X packed in a
		/// mouse message's LParam. For example, 0x00140032 gives 0x32 (50).
		/// </summary>
		public static ushort LowWord( uint value )
		{
			return (ushort)(value & 0xffff);
		}

		/// <summary>
		/// Returns the high 16 bits; WndProc uses it for the cursor Y. The same 0x00140032 gives
		/// 0x14 (20).
		/// </summary>
		public static ushort HighWord( uint value )
		{
			return (ushort)(value >> 16);
		}
		#endregion

		#region Events
		[CategoryAttribute("Action")]
		[DescriptionAttribute("Event fires when the Value property changes")]
		public event ValueChangedEventHandler ValueChanged = null;

		public delegate void ValueChangedEventHandler(object sender, EventArgs e);

		[CategoryAttribute("Behavior")]
		[DescriptionAttribute("Event fires when the Trackbar position is changed")]
		public event ScrollEventHandler Scroll = null;

		public delegate void ScrollEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Raises Scroll if any handler is attached. An exception from a handler is shown in a
		/// DotNetBar MessageBoxEx instead of propagating into WndProc or painting, which call this
		/// method.
		/// </summary>
		protected virtual void OnScroll()
		{
			try
			{
				if(this.Scroll != null)
					this.Scroll(this, new EventArgs());
			}
			catch(System.Exception ex)
			{
				MessageBoxEx.Show(this, "OnScroll Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Raises ValueChanged the same way as OnScroll, catching handler exceptions and showing
		/// them in a message box. Every caller raises Scroll first and then this event.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			try
			{
				if(this.ValueChanged != null)
					this.ValueChanged(this, new EventArgs());
			}
			catch(System.Exception ex)
			{
				MessageBoxEx.Show(this, "OnValueChanged Exception: " + ex.Message);
			}
		}
		#endregion

		#region form procedures
		/// <summary>
		/// Handles button down, button up and mouse move before passing every message, handled or
		/// not, to base.WndProc at the end. A press decides what a drag moves. Each move in the
		/// client area shifts that element, recomputes values as (pixel − 1) × (Maximum − Minimum)
		/// / (length − trackSize − 2), mirrored toward the maximum side and shifted by Minimum,
		/// then rebuilds the range.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Listen for operating system messages.
			if(m.Msg == 513) //Left Button down
			{
				//give focus
				Point point = new Point((int)LowWord((uint)(int)m.LParam), (int)HighWord((uint)(int)m.LParam));

				// Hit testing runs lower thumb, then upper thumb, then the range. The range
				// rectangle starts at the lower thumb (the upper one when the maximum is on the
				// left or top) and overlaps it, so testing the range first would make that thumb
				// impossible to grab.
				if(this.lowerTrackRect.Contains(point))
				{
					// Grabbing the lower thumb records the grab offset along the bar axis and
					// selects drag mode 1.
					this.leftbuttonDown = true;
					switch(barOrientation)
					{
						case Orientations.Horizontal:
							mousestartPos = point.X - this.lowerTrackRect.X;
							break;
						case Orientations.Vertical:
							mousestartPos = point.Y - this.lowerTrackRect.Y;
							break;
					}
					this.trackFlag = 1;
				}
				else if(this.upperTrackRect.Contains(point))
				{
					// Grabbing the upper thumb works the same way and selects drag mode 2.
					this.leftbuttonDown = true;
					switch(barOrientation)
					{
						case Orientations.Horizontal:
							mousestartPos = point.X - this.upperTrackRect.X;
							break;
						case Orientations.Vertical:
							mousestartPos = point.Y - this.upperTrackRect.Y;
							break;
					}
					this.trackFlag = 2;
				}
				else if(this.allTrackRect.Contains(point))
				{
					// A press on the range starts a drag of the whole group only if no drag is
					// already running. The offset is measured from the main thumb, not the range,
					// because mode 0 clamps and positions everything by the main thumb.
					if(!this.leftbuttonDown)
					{
						this.leftbuttonDown = true;
						switch(barOrientation)
						{
							case Orientations.Horizontal:
								mousestartPos = point.X - this.trackRect.X;
								break;
							case Orientations.Vertical:
								mousestartPos = point.Y - this.trackRect.Y;
								break;
						}
						this.trackFlag = 0;
					}
				}
				else
				{
					// A press outside every thumb and the range jumps the main thumb so its center
					// lands on the cursor. Lower, upper and range move by the same amount, so
					// their spacing is kept.
					int normalizedValue = 0;

					switch(barOrientation)
					{
						case Orientations.Horizontal:
							// Clamps the jump so the thumb stays inside the control: an overshoot
							// to the right puts its right edge at Width − 1, and one to the left
							// puts its left edge at 1.
							if((this.trackRect.Right + (point.X - this.trackRect.X - this.trackRect.Width / 2)) >= this.Width)
								normalizedValue = this.Width - this.trackRect.Right - 1;
							else if((this.trackRect.Left + (point.X - this.trackRect.X - this.trackRect.Width / 2)) <= 0)
								normalizedValue = (this.trackRect.Left - 1) * (-1);
							else
								normalizedValue = point.X - this.trackRect.X - this.trackRect.Width / 2;
							// Example with Width 150, trackSize 3 and the thumb at X 37: a click
							// at X 100 gives a shift of 100 − 37 − 1 = 62. The thumb moves to X
							// 99, and the value becomes 98 × 100 / 145 = 67.
							this.trackRect.Offset(normalizedValue, 0);
							this.lowerTrackRect.Offset(normalizedValue, 0);
							this.upperTrackRect.Offset(normalizedValue, 0);
							this.allTrackRect.Offset(normalizedValue, 0);

							this.trackerValue = (this.trackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
							// When the maximum is on the left, pixels grow toward the minimum, so
							// the value is mirrored to range − value: in a 0..100 bar, 67 becomes
							// 33.
							if(this.maxSide == Poles.Left)	this.trackerValue = (this.trackerValue - (this.barMaximum - this.barMinimum)) * -1;
							this.lowerTrackerValue = (this.lowerTrackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
							if(this.maxSide == Poles.Left)	this.lowerTrackerValue = (this.lowerTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
							this.upperTrackerValue = (this.upperTrackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
							if(this.maxSide == Poles.Left)	this.upperTrackerValue = (this.upperTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
							break;

						case Orientations.Vertical:
							if((this.trackRect.Bottom + (point.Y - this.trackRect.Y - this.trackRect.Height / 2)) >= this.Height)
								normalizedValue = this.Height - this.trackRect.Bottom - 1;
							else if((this.trackRect.Top + (point.Y - this.trackRect.Y - this.trackRect.Height / 2)) <= 0)
								normalizedValue = (this.trackRect.Top - 1) * (-1);
							else
								normalizedValue = point.Y - this.trackRect.Y - this.trackRect.Height / 2;
							this.trackRect.Offset(0, normalizedValue);
							this.lowerTrackRect.Offset(0, normalizedValue);
							this.upperTrackRect.Offset(0, normalizedValue);
							this.allTrackRect.Offset(0, normalizedValue);

							// The vertical branch uses the same formula along Y, with Height as
							// the length and Top as the mirrored side.
							this.trackerValue = (this.trackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
							if(this.maxSide == Poles.Top)	this.trackerValue = (this.trackerValue - (this.barMaximum - this.barMinimum)) * -1;
							this.lowerTrackerValue = (this.lowerTrackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
							if(this.maxSide == Poles.Top)	this.lowerTrackerValue = (this.lowerTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
							this.upperTrackerValue = (this.upperTrackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
							if(this.maxSide == Poles.Top)	this.upperTrackerValue = (this.upperTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
							break;
					}
					// The formula above gives values from 0, so all three are shifted by Minimum.
					this.trackerValue += this.barMinimum;
					this.lowerTrackerValue += this.barMinimum;
					this.upperTrackerValue += this.barMinimum;
					this.Invalidate();
					// The events are skipped when the click needed no shift.
					if(normalizedValue != 0)
					{
						this.OnScroll();
						this.OnValueChanged();
					}
				}
				// Any left press, even a jump or a press that started no drag, gives the control
				// keyboard focus.
				this.Focus();
			}

			if(m.Msg == 514) //Left Button up
			{
				this.leftbuttonDown = false;
				this.trackFlag = 0;
			}

			if(m.Msg == 512) //mouse move
			{
				// The cursor shows a split arrow over the lower or upper thumb and a hand anywhere
				// else, whether or not a drag is running.
				Point point = new Point((int)LowWord((uint)(int)m.LParam), (int)HighWord((uint)(int)m.LParam));

				if(this.lowerTrackRect.Contains(point) || this.upperTrackRect.Contains(point))
				{
					if(this.barOrientation == Orientations.Horizontal)
						this.Cursor = Cursors.VSplit;
					else
						this.Cursor = Cursors.HSplit;
				}
				else
					this.Cursor = Cursors.Hand;

				int normalizedValue = 0;

				// Drag steps are taken only while the button is held and the pointer is inside the
				// client area. Moves outside are ignored, so the element stays where it last was
				// until the pointer comes back.
				if(this.leftbuttonDown)
					if(this.ClientRectangle.Contains(point))
					{
						normalizedValue = 0;

						if(this.trackFlag == 1) //lower
						{
							try
							{
								switch(barOrientation)
								{
									case Orientations.Horizontal:
										this.Cursor = Cursors.VSplit;
										// The step is the pointer's travel minus the grab offset,
										// clamped so the thumb stays between 1 and Width − 1.
										// Example with the maximum on the right: lower thumb at X
										// 30, main thumb at X 37, offset 1 and pointer at X 50
										// give 19, which the cap below cuts to 7.
										if((this.lowerTrackRect.Right + (point.X - this.lowerTrackRect.X - this.mousestartPos)) >= this.Width)
											normalizedValue = this.Width - this.lowerTrackRect.Right - 1;
										else if((this.lowerTrackRect.Left + (point.X - this.lowerTrackRect.X - this.mousestartPos)) <= 0)
											normalizedValue = (this.lowerTrackRect.Left - 1) * (-1);
										else
											normalizedValue = point.X - this.lowerTrackRect.X - this.mousestartPos;
										// The lower thumb can never pass the main thumb's
										// position (to its right, or to its left when the maximum
										// is on the left). Its step is cut so it stops exactly on it.
										if(this.maxSide == Poles.Left ? this.lowerTrackRect.X + normalizedValue < this.trackRect.X : this.lowerTrackRect.X + normalizedValue > this.trackRect.X)
											normalizedValue = this.trackRect.X - this.lowerTrackRect.X;
										this.allTrackRect.Width += (this.allTrackRect.X - this.lowerTrackRect.X);
										this.allTrackRect.X = this.lowerTrackRect.X;
										this.lowerTrackRect.Offset(normalizedValue, 0);

										this.lowerTrackerValue = (this.lowerTrackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
										if(this.maxSide == Poles.Left)	this.lowerTrackerValue = (this.lowerTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										break;

									case Orientations.Vertical:
										this.Cursor = Cursors.HSplit;
										if((this.lowerTrackRect.Bottom + (point.Y - this.lowerTrackRect.Y - this.mousestartPos)) >= this.Height)
											normalizedValue = this.Height - this.lowerTrackRect.Bottom - 1;
										else if((this.lowerTrackRect.Top + (point.Y - this.lowerTrackRect.Y - this.mousestartPos)) <= 0)
											normalizedValue = (this.lowerTrackRect.Top - 1) * (-1);
										else
											normalizedValue = point.Y - this.lowerTrackRect.Y - this.mousestartPos;
										if(this.maxSide == Poles.Top ? this.lowerTrackRect.Y + normalizedValue < this.trackRect.Y : this.lowerTrackRect.Y + normalizedValue > this.trackRect.Y)
											normalizedValue = this.trackRect.Y - this.lowerTrackRect.Y;
										this.allTrackRect.Height += (this.allTrackRect.Y - this.lowerTrackRect.Y);
										this.allTrackRect.Y = this.lowerTrackRect.Y;
										this.lowerTrackRect.Offset(0, normalizedValue);

										this.lowerTrackerValue = (this.lowerTrackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
										if(this.maxSide == Poles.Top)	this.lowerTrackerValue = (this.lowerTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										break;
								}
							}
							catch(Exception E)
							{}
							finally
							{
								// This runs in finally, so Minimum is added, the control repaints
								// and events fire (if the thumb moved) even when the step
								// calculation threw.
								this.lowerTrackerValue += barMinimum;
								this.Invalidate();
								if(normalizedValue != 0)
								{
									this.OnScroll();
									this.OnValueChanged();
								}
							}
						}
						else if(this.trackFlag == 2) //upper
						{
							normalizedValue = 0;

							try
							{
								switch(barOrientation)
								{
									case Orientations.Horizontal:
										this.Cursor = Cursors.VSplit;
										if((this.upperTrackRect.Right + (point.X - this.upperTrackRect.X - this.mousestartPos)) >= this.Width)
											normalizedValue = this.Width - this.upperTrackRect.Right - 1;
										else if((this.upperTrackRect.Left + (point.X - this.upperTrackRect.X - this.mousestartPos)) <= 0)
											normalizedValue = (this.upperTrackRect.Left - 1) * (-1);
										else
											normalizedValue = point.X - this.upperTrackRect.X - this.mousestartPos;
										// The upper thumb has the opposite limit: it cannot pass
										// below the main thumb's position (to its left, or to its
										// right when the maximum is on the left), and its step is
										// cut so it stops exactly on it.
										if(this.maxSide == Poles.Left ? this.upperTrackRect.X + normalizedValue > this.trackRect.X : this.upperTrackRect.X + normalizedValue < this.trackRect.X)
											normalizedValue = this.trackRect.X - this.upperTrackRect.X;
										this.allTrackRect.Width += normalizedValue;
										this.upperTrackRect.Offset(normalizedValue, 0);

										this.upperTrackerValue = (this.upperTrackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
										if(this.maxSide == Poles.Left)	this.upperTrackerValue = (this.upperTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										break;

									case Orientations.Vertical:
										this.Cursor = Cursors.HSplit;
										if((this.upperTrackRect.Bottom + (point.Y - this.upperTrackRect.Y - this.mousestartPos)) >= this.Height)
											normalizedValue = this.Height - this.upperTrackRect.Bottom - 1;
										else if((this.upperTrackRect.Top + (point.Y - this.upperTrackRect.Y - this.mousestartPos)) <= 0)
											normalizedValue = (this.upperTrackRect.Top - 1) * (-1);
										else
											normalizedValue = point.Y - this.upperTrackRect.Y - this.mousestartPos;
										// The vertical limit for the upper thumb uses Top as the
										// side that reverses the comparison.
										if(this.maxSide == Poles.Top ? this.upperTrackRect.Y + normalizedValue > this.trackRect.Y : this.upperTrackRect.Y + normalizedValue < this.trackRect.Y)
											normalizedValue = this.trackRect.Y - this.upperTrackRect.Y;
										this.allTrackRect.Height += normalizedValue;
										this.upperTrackRect.Offset(0, normalizedValue);

										this.upperTrackerValue = (this.upperTrackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
										if(this.maxSide == Poles.Top)	this.upperTrackerValue = (this.upperTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										break;
								}
							}
							catch(Exception E)
							{}
							finally
							{
								this.upperTrackerValue += barMinimum;
								this.Invalidate();
								if(normalizedValue != 0)
								{
									this.OnScroll();
									this.OnValueChanged();
								}
							}
						}
						else if(this.trackFlag == 0) //all
						{
							// Mode 0 moves everything by one shared step. Bounds are checked
							// against the main thumb only, and then all three values are
							// recomputed from the new pixel positions.
							normalizedValue = 0;

							try
							{
								switch(barOrientation)
								{
									case Orientations.Horizontal:
										// The clamping keeps the main thumb between 1 and Width −
										// 1, just as in the click jump, but it uses the grab
										// offset instead of the thumb's half width.
										if((this.trackRect.Right + (point.X - this.trackRect.X - this.mousestartPos)) >= this.Width)
											normalizedValue = this.Width - this.trackRect.Right - 1;
										else if((this.trackRect.Left + (point.X - this.trackRect.X - this.mousestartPos)) <= 0)
											normalizedValue = (this.trackRect.Left - 1) * (-1);
										else
											normalizedValue = point.X - this.trackRect.X - this.mousestartPos;
										this.trackRect.Offset(normalizedValue, 0);
										this.lowerTrackRect.Offset(normalizedValue, 0);
										this.upperTrackRect.Offset(normalizedValue, 0);
										this.allTrackRect.Offset(normalizedValue, 0);

										this.trackerValue = (this.trackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
										if(this.maxSide == Poles.Left)	this.trackerValue = (this.trackerValue - (this.barMaximum - this.barMinimum)) * -1;
										this.lowerTrackerValue = (this.lowerTrackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
										if(this.maxSide == Poles.Left)	this.lowerTrackerValue = (this.lowerTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										this.upperTrackerValue = (this.upperTrackRect.X - 1) * (this.barMaximum - this.barMinimum) / (this.Width - this.trackSize - 2);
										if(this.maxSide == Poles.Left)	this.upperTrackerValue = (this.upperTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										break;

									case Orientations.Vertical:
										if((this.trackRect.Bottom + (point.Y - this.trackRect.Y - this.mousestartPos)) >= this.Height)
											normalizedValue = this.Height - this.trackRect.Bottom - 1;
										else if((this.trackRect.Top + (point.Y - this.trackRect.Y - this.mousestartPos)) <= 0)
											normalizedValue = (this.trackRect.Top - 1) * (-1);
										else
											normalizedValue = point.Y - this.trackRect.Y - this.mousestartPos;
										this.trackRect.Offset(0, normalizedValue);
										this.lowerTrackRect.Offset(0, normalizedValue);
										this.upperTrackRect.Offset(0, normalizedValue);
										this.allTrackRect.Offset(0, normalizedValue);

										this.trackerValue = (this.trackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
										if(this.maxSide == Poles.Top)	this.trackerValue = (this.trackerValue - (this.barMaximum - this.barMinimum)) * -1;
										this.lowerTrackerValue = (this.lowerTrackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
										if(this.maxSide == Poles.Top)	this.lowerTrackerValue = (this.lowerTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										this.upperTrackerValue = (this.upperTrackRect.Y - 1) * (this.barMaximum - this.barMinimum) / (this.Height - this.trackSize - 2);
										if(this.maxSide == Poles.Top)	this.upperTrackerValue = (this.upperTrackerValue - (this.barMaximum - this.barMinimum)) * -1;
										break;
								}
							}
							catch(Exception E)
							{}
							finally
							{
								// Minimum is added in finally, as in the other drag modes. The
								// values are computed from pixel offsets that start at 0, so the
								// shift is needed even when the step threw.
								this.trackerValue += barMinimum;
								this.lowerTrackerValue += barMinimum;
								this.upperTrackerValue += barMinimum;
								this.Invalidate();
								if(normalizedValue != 0)
								{
									this.OnScroll();
									this.OnValueChanged();
								}
							}
						}
					}
				// After any drag step the range rectangle is rebuilt to span between the lower
				// and the upper thumb's left edges, whichever lies first. The per-branch width
				// changes above are therefore overwritten here.
				if(this.leftbuttonDown == true)
				{
					try
					{
						switch(barOrientation)
						{
							case Orientations.Horizontal:
								if(allTrackRect.X != Math.Min(lowerTrackRect.X, upperTrackRect.X))
									allTrackRect.X = Math.Min(lowerTrackRect.X, upperTrackRect.X);
								if(allTrackRect.Width != Math.Abs(upperTrackRect.X - lowerTrackRect.X))
									allTrackRect.Width = Math.Abs(upperTrackRect.X - lowerTrackRect.X);
								break;

							case Orientations.Vertical:
								if(allTrackRect.Y != Math.Min(lowerTrackRect.Y, upperTrackRect.Y))
									allTrackRect.Y = Math.Min(lowerTrackRect.Y, upperTrackRect.Y);
								if(allTrackRect.Height != Math.Abs(upperTrackRect.Y - lowerTrackRect.Y))
									allTrackRect.Height = Math.Abs(upperTrackRect.Y - lowerTrackRect.Y);
								break;
						}
					}
					catch(Exception E)
					{}
					this.Invalidate();
				}
			}
			// Every message, including the three handled above, continues to default processing,
			// so focus, capture and the base mouse events still work.
			base.WndProc(ref m);
		}
		#endregion

		#region Base functions

		public ColorTrackBarX()
		{
			// Default size is 150 × 25, a horizontal bar that matches the default orientation.
			Size = new Size(150, 25);

			// Double buffering with AllPaintingInWmPaint prevents flicker during drags, and
			// ResizeRedraw repaints on resize after OnSizeChanged has reset the rectangles.
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			Cursor = Cursors.Hand;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// All thumbs and the range are marked for rebuild from their values on resize.
			trackRect = Rectangle.Empty;
			lowerTrackRect = Rectangle.Empty;
			upperTrackRect = Rectangle.Empty;
			allTrackRect = Rectangle.Empty;
			base.OnSizeChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			SolidBrush solidBrush;
			if(this.barColor != Color.Empty)
				solidBrush = new SolidBrush(this.barColor);
			else
				solidBrush = new SolidBrush(Color.FromName("Control"));

			// All drawing, and the rebuilding of rectangles from values, happens in DrawControl.
			DrawControl(e.Graphics);
			base.OnPaint(e);
		}

		/// <summary>
		/// Rebuilds any cached rectangle that is Rectangle.Empty from its value, then paints the
		/// bar and its parts in a fixed order. The rebuilt rectangles persist and are then moved
		/// directly by WndProc during drags.
		/// </summary>
		protected void DrawControl(Graphics g)
		{
			// Remembers whether the main thumb had to be rebuilt, meaning something changed it
			// outside a drag. The finally block then raises Scroll and ValueChanged, so changes to
			// Value, the limits, the size or the orientation are announced on the next paint.
			bool invalidControl = false;

			if(this.trackRect == Rectangle.Empty) invalidControl = true;

			try
			{
				Color crackHigh = Color.FromName("Control");
				Color pageColor;
				if(this.Parent != null) pageColor = this.Parent.BackColor;

				//Tracker rectangle
				switch(barOrientation)
				{
					case Orientations.Horizontal:
						if(trackRect == Rectangle.Empty)
						{
							// Maps a value to a left edge over Width − trackSize pixels. Example
							// with 0..100, Width 150 and trackSize 3: value 25 gives 25 × 147 /
							// 100 = 36.
							int xNormalized = (trackerValue - barMinimum) * (this.ClientRectangle.Width - trackSize) / (barMaximum - barMinimum);
							// An edge at 0 is moved to 1, and an edge that would put the thumb's
							// right side on the control's edge is pulled back by 1, so the thumb
							// stays off the control's border.
							if(xNormalized == 0) xNormalized ++;
							if(xNormalized + trackSize == this.ClientRectangle.Width) xNormalized --;

							// When the maximum is not on the right, the edge is mirrored to Width
							// − trackSize − x: 36 becomes 150 − 3 − 36 = 111.
							if(maxSide != Poles.Right) xNormalized = (xNormalized - this.ClientRectangle.Width + trackSize) * (-1);
							// Thumbs span the bar's full thickness minus one pixel at the top and
							// bottom.
							trackRect = new Rectangle(xNormalized, 1, this.trackSize, this.ClientRectangle.Height-2);
						}
						if(this.lowerTrackRect == Rectangle.Empty)
						{
							int xNormalized = (this.lowerTrackerValue - barMinimum) * (this.ClientRectangle.Width - trackSize) / (barMaximum - barMinimum);
							if(xNormalized == 0) xNormalized ++;
							if(xNormalized + trackSize == this.ClientRectangle.Width) xNormalized --;

							if(maxSide != Poles.Right) xNormalized = (xNormalized - this.ClientRectangle.Width + trackSize) * (-1);
							lowerTrackRect = new Rectangle(xNormalized, 1, this.trackSize, this.ClientRectangle.Height-2);
						}
						if(this.upperTrackRect == Rectangle.Empty)
						{
							int xNormalized = (this.upperTrackerValue - barMinimum) * (this.ClientRectangle.Width - trackSize) / (barMaximum - barMinimum);
							if(xNormalized == 0) xNormalized ++;
							if(xNormalized + trackSize == this.ClientRectangle.Width) xNormalized --;

							if(maxSide != Poles.Right) xNormalized = (xNormalized - this.ClientRectangle.Width + trackSize) * (-1);
							upperTrackRect = new Rectangle(xNormalized, 1, this.trackSize, this.ClientRectangle.Height-2);
						}
						if(this.allTrackRect == Rectangle.Empty)
						{
							// The range rectangle spans between the lower and the upper thumb's
							// X, whichever lies first (the upper one when the maximum is on the
							// left).
							this.allTrackRect = new Rectangle(Math.Min(this.lowerTrackRect.X, this.upperTrackRect.X), 1, Math.Abs(this.upperTrackRect.X - this.lowerTrackRect.X), this.ClientRectangle.Height-2);
						}
						break;

					case Orientations.Vertical:
						if(trackRect == Rectangle.Empty)
						{
							// The vertical mapping runs along Height, and Bottom is the side that
							// is not mirrored.
							int yNormalized = (trackerValue - barMinimum) * (this.ClientRectangle.Height - trackSize) / (barMaximum - barMinimum);
							if(yNormalized == 0) yNormalized ++;
							if(yNormalized + this.ClientRectangle.Width == this.ClientRectangle.Height) yNormalized --;

							if(maxSide != Poles.Bottom) yNormalized =	(yNormalized - this.ClientRectangle.Height + trackSize) * (-1);
							trackRect = new Rectangle(1, yNormalized, this.ClientRectangle.Width-2, trackSize);
						}
						if(this.lowerTrackRect == Rectangle.Empty)
						{
							int yNormalized = (this.lowerTrackerValue - barMinimum) * (this.ClientRectangle.Height - trackSize) / (barMaximum - barMinimum);
							if(yNormalized == 0) yNormalized ++;
							if(yNormalized + this.ClientRectangle.Width == this.ClientRectangle.Height) yNormalized --;

							if(maxSide != Poles.Bottom) yNormalized =	(yNormalized - this.ClientRectangle.Height + trackSize) * (-1);
							lowerTrackRect = new Rectangle(1, yNormalized, this.ClientRectangle.Width-2, this.trackSize);
						}
						if(this.upperTrackRect == Rectangle.Empty)
						{
							int yNormalized = (this.upperTrackerValue - barMinimum) * (this.ClientRectangle.Height - trackSize) / (barMaximum - barMinimum);
							if(yNormalized == 0) yNormalized ++;
							if(yNormalized + this.ClientRectangle.Width == this.ClientRectangle.Height) yNormalized --;

							if(maxSide != Poles.Bottom) yNormalized = (yNormalized - this.ClientRectangle.Height + trackSize) * (-1);
							upperTrackRect = new Rectangle(1, yNormalized, this.ClientRectangle.Width-2, this.trackSize);
						}
						if(this.allTrackRect == Rectangle.Empty)
						{
							// The vertical range spans between the two thumbs' Y positions,
							// starting at whichever is higher.
							this.allTrackRect = new Rectangle(1, Math.Min(this.lowerTrackRect.Y, this.upperTrackRect.Y), this.ClientRectangle.Width-2, Math.Abs(this.upperTrackRect.Y - this.lowerTrackRect.Y));
						}
						break;
				}

				// Paint order: bar, range, main thumb, lower thumb, upper thumb. Later parts cover
				// earlier ones, so both end thumbs stay visible over the range and over the main
				// thumb.
				switch(cornerStyle)
				{
					case CornerStyles.Square:
						this.PaintRectangle(this.ClientRectangle, this.barColor, this.barborderColor, g);

						Region bottomReg = new Region(this.ClientRectangle);

						Region upReg = new Region(trackRect);

						if(this.allTrackRect != Rectangle.Empty) PaintRectangle(this.allTrackRect, this.allTrackColor, this.allTrackborderColor, g);
						PaintRectangle(trackRect, this.trackColor, this.trackborderColor, g);
						if(this.lowerTrackRect != Rectangle.Empty) PaintRectangle(this.lowerTrackRect, this.lowerTrackColor, this.lowerTrackborderColor, g);
						if(this.upperTrackRect != Rectangle.Empty) PaintRectangle(this.upperTrackRect, this.upperTrackColor, this.upperTrackborderColor, g);

						break;
					// The rounded bar is outlined and filled as a stadium-shaped path. Only the
					// bar and the main thumb are rounded; the range and the end thumbs are still
					// painted as rectangles.
					case CornerStyles.Rounded:
						GraphicsPath gpRoundedBorder = this.DrawRoundedCorners(this.ClientRectangle, this.barborderColor, g);

						Region bottomReg2 = new Region(gpRoundedBorder);

						this.PaintPath(gpRoundedBorder, this.barColor, g);

						// The rounded main thumb is resized to about the bar's thickness in both
						// directions, so its end arcs make a round knob. The resized rectangle is
						// cached and is also what mouse hit tests use.
						if(trackRect.Width != trackRect.Height)
						{
							if(barOrientation == Orientations.Horizontal)
								trackRect = new Rectangle(trackRect.Location, new Size(this.ClientRectangle.Height, this.ClientRectangle.Height-2));
							else
								trackRect = new Rectangle(trackRect.Location, new Size(this.ClientRectangle.Width-2, this.ClientRectangle.Width));
						}

						GraphicsPath gpRoundedUpper = this.DrawRoundedCorners(trackRect, this.trackborderColor, g);

						Region upRegRounded = new Region(gpRoundedUpper);
						
						if(this.allTrackRect != Rectangle.Empty) PaintRectangle(this.allTrackRect, this.allTrackColor, this.allTrackborderColor, g);
						this.PaintPath(gpRoundedUpper, this.trackColor, g);
						if(this.lowerTrackRect != Rectangle.Empty) PaintRectangle(this.lowerTrackRect, this.lowerTrackColor, this.lowerTrackborderColor, g);
						if(this.upperTrackRect != Rectangle.Empty) PaintRectangle(this.upperTrackRect, this.upperTrackColor, this.upperTrackborderColor, g);

						break;
				}
			}
			catch(System.Exception ex)
			{
				// Painting errors are rethrown as a new Exception carrying only the original
				// message with a prefix.
				throw new System.Exception("DrawBackGround Error: " + ex.Message);
			}
			finally
			{
				// Runs whether or not painting succeeded, so a rebuilt main thumb is announced
				// either way.
				if(invalidControl)
				{
					OnScroll();
					OnValueChanged();
				}
			}
		}

		/// <summary>
		/// Draws a one-pixel border inside Rect, then fills the interior with a raised, tube-like
		/// shading. Width and Height are reduced by 1 for the border because DrawRectangle also
		/// covers the right and bottom pixel lines; the interior is inset by one pixel on every
		/// side.
		/// </summary>
		protected void PaintRectangle(Rectangle Rect, Color RectColor, Color RectBorderColor, Graphics g)
		{
			Pen pen = new Pen(RectBorderColor, this.borderWidth);

			g.DrawRectangle(pen, new Rectangle(Rect.X, Rect.Y, Rect.Width - 1, Rect.Height - 1));
			pen.Dispose();

			Rect = new Rectangle(Rect.X + 1, Rect.Y + 1, Rect.Width - 2, Rect.Height - 2);

			// A dark base fill covers the interior before the gradients are drawn over it.
			SolidBrush solidBrush = new SolidBrush(ControlPaint.Dark(RectColor));
			g.FillRectangle(solidBrush, Rect);
			solidBrush.Dispose();

			// A horizontal bar is shaded top and bottom: the top half runs from dark to the color
			// and the bottom half from the color back to dark, so the middle is lightest. A
			// vertical bar does the same across its left and right halves.
			switch(barOrientation)
			{
				case Orientations.Horizontal:
					Rectangle upperRect = new Rectangle(Rect.X, Rect.Y, Rect.Width, (Rect.Height / 2));
					Rectangle lowRect = new Rectangle(Rect.X, (Rect.Height / 2), Rect.Width, (Rect.Height / 2));

					LinearGradientBrush linGrBrush = new LinearGradientBrush(new Point((upperRect.Width / 2), upperRect.Top),
						new Point((upperRect.Width / 2), upperRect.Bottom),
						ControlPaint.Dark(RectColor),
						RectColor);

					g.FillRectangle(linGrBrush, upperRect);
					linGrBrush.Dispose();

					linGrBrush = new LinearGradientBrush(new Point((lowRect.Width / 2), lowRect.Top - 1),
						new Point((lowRect.Width / 2), lowRect.Bottom),
						RectColor,
						ControlPaint.Dark(RectColor));

					g.FillRectangle(linGrBrush, lowRect);
					linGrBrush.Dispose();
					break;
				case Orientations.Vertical:Rectangle leftRect = new Rectangle(Rect.X, Rect.Y, Rect.Width / 2, Rect.Height);

					Rectangle rightRect = new Rectangle(Rect.Width / 2, Rect.Y, Rect.Width / 2, Rect.Height);

					LinearGradientBrush linGrBrush2 = new LinearGradientBrush(new Point(leftRect.Left, (leftRect.Height / 2)),
						new Point(leftRect.Right, (leftRect.Height / 2)),
						ControlPaint.Dark(RectColor),
						RectColor);

					g.FillRectangle(linGrBrush2, leftRect);
					linGrBrush2.Dispose();

					linGrBrush2 = new LinearGradientBrush(new Point(rightRect.Left - 1, (rightRect.Height / 2)),
						new Point(rightRect.Right, (rightRect.Height / 2)),
						RectColor,
						ControlPaint.Dark(RectColor));

					g.FillRectangle(linGrBrush2, rightRect);
					linGrBrush2.Dispose();
					break;
			}
		}

		/// <summary>
		/// Gives a path the same shading as PaintRectangle. It fills the whole path dark, then
		/// fills two copies of the path's region, each cut to one half of the path's bounds, with
		/// the two opposing gradients. It draws no border; DrawRoundedCorners has already drawn
		/// one.
		/// </summary>
		protected void PaintPath(GraphicsPath PaintPath, Color PathColor, Graphics g)
		{
			Region upPathReg = new Region(PaintPath);

			Region lowPathReg = new Region(PaintPath);

			SolidBrush solidBrush = new SolidBrush(ControlPaint.Dark(PathColor));
			g.FillRegion(solidBrush, new Region(PaintPath));
			solidBrush.Dispose();

			// The bounds are truncated to whole pixels to split the path into halves; the regions
			// themselves keep the exact path shape.
			Rectangle PaintRect = Rectangle.Truncate(PaintPath.GetBounds());

			switch(barOrientation)
			{
				case Orientations.Horizontal:
					Rectangle upperRect = new Rectangle(PaintRect.X, PaintRect.Y, PaintRect.Width, (PaintRect.Height / 2));
					Rectangle lowRect = new Rectangle(PaintRect.X, (PaintRect.Height / 2), PaintRect.Width, (PaintRect.Height / 2));

					upPathReg.Intersect(upperRect);
					lowPathReg.Intersect(lowRect);

					LinearGradientBrush linGrBrush = new LinearGradientBrush(new Point((upperRect.Width / 2), upperRect.Top),
						new Point((upperRect.Width / 2), upperRect.Bottom),
						ControlPaint.Dark(PathColor),
						PathColor);

					g.FillRegion(linGrBrush, upPathReg);
					linGrBrush.Dispose();

					linGrBrush = new LinearGradientBrush(new Point((lowRect.Width / 2), lowRect.Top - 1),
						new Point((lowRect.Width / 2), lowRect.Bottom),
						PathColor,
						ControlPaint.Dark(PathColor));

					g.FillRegion(linGrBrush, lowPathReg);
					linGrBrush.Dispose();
					break;
				case Orientations.Vertical:Rectangle leftRect = new Rectangle(PaintRect.X, PaintRect.Y, PaintRect.Width / 2, PaintRect.Height);

					Rectangle rightRect = new Rectangle(PaintRect.Width / 2, PaintRect.Y, PaintRect.Width / 2, PaintRect.Height);

					upPathReg.Intersect(leftRect);
					lowPathReg.Intersect(rightRect);

					LinearGradientBrush linGrBrush2 = new LinearGradientBrush(new Point(leftRect.Left, (leftRect.Height / 2)),
						new Point(leftRect.Right, (leftRect.Height / 2)),
						ControlPaint.Dark(PathColor),
						PathColor);

					g.FillRegion(linGrBrush2, upPathReg);
					linGrBrush2.Dispose();

					linGrBrush2 = new LinearGradientBrush(new Point(rightRect.Left - 1, (rightRect.Height / 2)),
						new Point(rightRect.Right, (rightRect.Height / 2)),
						PathColor,
						ControlPaint.Dark(PathColor));
					
					g.FillRegion(linGrBrush2, lowPathReg);
					linGrBrush2.Dispose();
					break;
			}
		}

		/// <summary>
		/// Builds a stadium outline, two half-circle arcs joined by straight lines, draws its
		/// border with a pen one pixel wider than borderWidth, and returns the path for PaintPath
		/// to fill. Example for a horizontal (0, 0, 150, 25): the left arc box is (0, 1, 24, 23)
		/// and the right is (125, 1, 24, 23).
		/// </summary>
		protected GraphicsPath DrawRoundedCorners(Rectangle Rect, Color BorderColor, Graphics g)
		{
			GraphicsPath gPath = new GraphicsPath();
			try
			{
				Pen borderPen = new Pen(BorderColor, this.borderWidth + 1);
				switch(barOrientation)
				{
					case Orientations.Horizontal:
						Rectangle LeftArc = new Rectangle(Rect.X, Rect.Y + 1, Rect.Height - 1, Rect.Height - 2);
						
						Rectangle RightArc = new Rectangle(Rect.X + (Rect.Width - Rect.Height), Rect.Y + 1, Rect.Height - 1, Rect.Height - 2);
						
						// Going clockwise, the left arc starts at 90° and sweeps 180° around the
						// left end, the top line runs across, and the right arc starts at 270° and
						// sweeps around the right end. CloseFigure then joins the bottom line back
						// to the start.
						gPath.AddArc(LeftArc, 90, 180);
						gPath.AddLine(LeftArc.X + LeftArc.Width / 2 + 2, LeftArc.Top + 1, RightArc.X + RightArc.Width / 2 - 1, RightArc.Top + 1);
						gPath.AddArc(RightArc, 270, 180);
						gPath.AddLine(RightArc.X + RightArc.Width / 2, RightArc.Bottom, LeftArc.X + LeftArc.Width / 2, LeftArc.Bottom);
						gPath.CloseFigure();

						g.DrawPath(borderPen, gPath);
						break;
					case Orientations.Vertical:
						Rectangle TopArc = new Rectangle(Rect.X + 1, Rect.Y, Rect.Width - 2, Rect.Width - 1);
				
						Rectangle BottomArc = new Rectangle(Rect.X + 1, Rect.Y + (Rect.Height - Rect.Width), Rect.Width - 2, Rect.Width - 1);
						
						// The vertical shape is the same turned on its side: the top arc sweeps
						// from 180° over the top, the bottom arc from 0° under the bottom, and
						// straight sides join them.
						gPath.AddArc(TopArc, 180, 180);
						gPath.AddLine(TopArc.Right, TopArc.Y + TopArc.Height / 2, BottomArc.Right, BottomArc.Y + BottomArc.Height / 2 + 1);
						gPath.AddArc(BottomArc, 0, 180);
						gPath.AddLine(BottomArc.Left + 1, BottomArc.Y + BottomArc.Height / 2 - 1, TopArc.Left + 1, TopArc.Y + TopArc.Height / 2 + 2);
						gPath.CloseFigure();

						g.DrawPath(borderPen, gPath);
						break;
				}
			}
			catch(System.Exception ex)
			{
				// Failures are rethrown with a prefix, and DrawControl wraps them again in its own
				// message.
				throw new System.Exception("DrawRoundedCornersException: " + ex.Message);
			}
			return gPath;
		}
		#endregion
	}
}
