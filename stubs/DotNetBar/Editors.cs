// Stand-in for the DevComponents DotNetBar library: input editors. DoubleInput is a NumericUpDown.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
	// An item of ComboBoxEx; shows its Text.
	public class ComboItem
	{
		public object Tag { get; set; }
		public string Text { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}

	public class InputButtonSettings
	{
		bool visible;
		internal Action OnChange;

		public eShortcut Shortcut { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (OnChange != null)
					OnChange();
			}
		}
	}

	public class VisualControlBase : Control
	{
		readonly ElementStyle backgroundStyle = new ElementStyle();

		public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
	}

	public class NumericInputBase : VisualControlBase
	{
		internal readonly NumericUpDown Box = new NumericUpDown();
		readonly InputButtonSettings buttonFreeText = new InputButtonSettings();
		string displayFormat;

		public event EventHandler ValueChanged;

		public NumericInputBase()
		{
			Box.Dock = DockStyle.Fill;
			Box.Minimum = decimal.MinValue;
			Box.Maximum = decimal.MaxValue;
			Box.ValueChanged += delegate
			{
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			};
			Controls.Add(Box);
		}

		public InputButtonSettings ButtonFreeText { get { return buttonFreeText; } }
		public bool IsInputReadOnly { get { return Box.ReadOnly; } set { Box.ReadOnly = value; } }
		/// <summary>
		/// ShowUpDown is only stored, and the NumericUpDown shows its arrows whatever the value. In
		/// DotNetBar, this property sets whether the up/down buttons are shown.
		/// </summary>
		public bool ShowUpDown { get; set; }

		// "0.00" shows two decimals.
		public string DisplayFormat
		{
			get { return displayFormat; }
			set
			{
				displayFormat = value;
				int dot = value == null ? -1 : value.IndexOf('.');
				Box.DecimalPlaces = dot < 0 ? 0 : value.Length - dot - 1;
			}
		}

		internal static decimal ToDecimal(double value)
		{
			return value >= 7.9e28 ? decimal.MaxValue : value <= -7.9e28 ? decimal.MinValue : (decimal)value;
		}
	}

	public class DoubleInput : NumericInputBase
	{
		public double Increment { get { return (double)Box.Increment; } set { Box.Increment = ToDecimal(value); } }
		public double MaxValue { get { return (double)Box.Maximum; } set { Box.Maximum = ToDecimal(value); } }
		public double MinValue { get { return (double)Box.Minimum; } set { Box.Minimum = ToDecimal(value); } }

		public double Value
		{
			get { return (double)Box.Value; }
			set { Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, ToDecimal(value))); }
		}
	}
}
