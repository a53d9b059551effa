using System;
using System.Drawing;

namespace AssistantCtrl
{
    /// <summary>
    /// A triangular fuzzy judgement (LowerValue, Value, UpperValue) on the 1-9 scale of
    /// CompareScaleBase: the triangle's peak is the middle thumb, its two feet on the line are the
    /// lower thumb (towards -9) and the upper thumb (towards 9). A dragged foot stops at the middle;
    /// a dragged middle pushes a foot it passes. Setters store what they are given; Normalize and
    /// the level helpers turn a number into a level of this scale.
    /// </summary>
    public class CompareScaleFuzzyCtrl : CompareScaleBase
    {
        public delegate bool ValueChanged(object sender, ValueChangedEventArgs e);

        public class ValueChangedEventArgs : EventArgs
        {
            /// <summary>True while a thumb is being dragged, false once the values are set.</summary>
            public bool isGlide;

            public ValueChangedEventArgs(bool isGlide)
            {
                this.isGlide = isGlide;
            }
        }

        public event ValueChanged OnValueChanged;

        private const int PeakY = 28;
        private readonly int[] values = { -2, 1, 2 };

        public CompareScaleFuzzyCtrl()
        {
            Size = new Size(420, 80);
        }

        public int LowerValue
        {
            get { return values[0]; }
            set { values[0] = value; Invalidate(); }
        }

        public int Value
        {
            get { return values[1]; }
            set { values[1] = value; Invalidate(); }
        }

        public int UpperValue
        {
            get { return values[2]; }
            set { values[2] = value; Invalidate(); }
        }

        /// <summary>The nearest level inside Minimum..Maximum; 0 and -1 (no judgement) give 1.</summary>
        public int Normalize(int value)
        {
            return Clamp(value);
        }

        public int GetLower1Level(int value)
        {
            return Clamp(ToValue(ToPosition(value) - 1));
        }

        public int GetUpper1Level(int value)
        {
            return Clamp(ToValue(ToPosition(value) + 1));
        }

        /// <summary>The level of value kept between LowerValue and UpperValue.</summary>
        public int GetMiddleLevel(int value)
        {
            int position = Math.Max(ToPosition(values[0]), Math.Min(ToPosition(values[2]), ToPosition(Clamp(value))));
            return ToValue(position);
        }

        /// <summary>A level as it is, otherwise one level below Value.</summary>
        public int GetDefaultLower(int value)
        {
            return IsLevel(value) ? Clamp(value) : GetLower1Level(values[1]);
        }

        /// <summary>A level as it is, otherwise one level above Value.</summary>
        public int GetDefaultUpper(int value)
        {
            return IsLevel(value) ? Clamp(value) : GetUpper1Level(values[1]);
        }

        protected override int LineY { get { return 58; } }
        protected override int ThumbCount { get { return 3; } }
        protected override int GetThumb(int index) { return values[index]; }
        protected override string CenterText
        {
            get { return "(" + RatioText(values[0]) + ", " + RatioText(values[1]) + ", " + RatioText(values[2]) + ")"; }
        }

        protected override void SetThumb(int index, int value)
        {
            int position = ToPosition(value);
            int middle = ToPosition(values[1]);
            if (index == 0)
                position = Math.Min(position, middle);
            else if (index == 2)
                position = Math.Max(position, middle);
            values[index] = ToValue(position);
            if (index == 1 && ToPosition(values[0]) > position)
                values[0] = values[1];
            if (index == 1 && ToPosition(values[2]) < position)
                values[2] = values[1];
        }

        protected override Point ThumbPoint(int index)
        {
            return new Point(X(values[index]), index == 1 ? PeakY : LineY);
        }

        /// <summary>Feet on one spot: a click right of it takes the lower foot, left of it the upper.</summary>
        protected override int PickThumb(Point p)
        {
            int index = base.PickThumb(p);
            if (index != 1 && X(values[0]) == X(values[2]))
                index = p.X >= X(values[0]) ? 0 : 2;
            return index;
        }

        protected override void RaiseValueChanged(bool isGlide)
        {
            if (OnValueChanged != null)
                OnValueChanged(this, new ValueChangedEventArgs(isGlide));
        }

        protected override void PaintExtras(Graphics g)
        {
            Point[] triangle = { ThumbPoint(0), ThumbPoint(1), ThumbPoint(2) };
            using (Brush brush = new SolidBrush(Color.FromArgb(80, Color.DodgerBlue)))
                g.FillPolygon(brush, triangle);
            g.DrawLines(Pens.DodgerBlue, triangle);
        }
    }
}
