/*
 * Maps each value of the scale to a position from -8 to 8 (ToPosition and ToValue), and each
 * position to a pixel (X) or back (ValueAt). Subclasses keep the thumb values and decide how a new
 * value is stored (GetThumb and SetThumb). A left press either reports a click on a name or picks
 * the nearest thumb. Every later mouse move goes through MoveThumb, with dragThumb remembering
 * that thumb until release. OnPaint draws the names, CenterText, the ticks, the subclass extras
 * and then the thumbs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AssistantCtrl
{
    /// <summary>
    /// The 1-9 comparison scale shared by CompareScaleCtrl and CompareScaleFuzzyCtrl. A value of
    /// 1..9 means Item1 (left) matters that many times more, -2..-9 means Item2 (right) does; the
    /// 17 levels run from 9 at the left end through 1 in the middle to -9 at the right end
    /// (positions 8..-8, as the even scale of EvenAnd129Converter). Minimum and Maximum are values
    /// of the same scale (-9 lowest, 9 highest) and bound what the mouse can pick; 0 or -1 leaves
    /// that end open. Dragging a thumb raises the change with glide true, releasing it with false.
    /// </summary>
    public abstract class CompareScaleBase : UserControl
    {
        /// <summary>
        /// Pixels left free at each end of the line, so the ticks for 9 and -9 and their labels
        /// stay inside the control.
        /// </summary>
        private const int ScaleMargin = 14;
        /// <summary>
        /// Both bounds start at the ends of the scale, so at first every level can be picked.
        /// </summary>
        private int minimum = -9;
        private int maximum = 9;
        private string item1Text = "";
        private string item2Text = "";
        /// <summary>
        /// The index of the thumb being dragged, from mouse down to mouse up. A value of -1 means
        /// no drag, so mouse moves without a press change nothing.
        /// </summary>
        private int dragThumb = -1;

        protected CompareScaleBase()
        {
            DoubleBuffered = true;
            // Every position depends on Width, so a resize must repaint.
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public string Item1Text
        {
            get { return item1Text; }
            // A null name is stored as "", so the name is never null when it is measured and
            // drawn.
            set { item1Text = value ?? ""; Invalidate(); }
        }

        public string Item2Text
        {
            get { return item2Text; }
            set { item2Text = value ?? ""; Invalidate(); }
        }

        public int Minimum
        {
            get { return minimum; }
            // The value is not checked here. Clamp treats a bound that is not a level as an open
            // end.
            set { minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        /// <summary>
        /// Subclasses store the thumbs. The base only reads and writes them by index, from 0 to
        /// ThumbCount - 1.
        /// </summary>
        protected abstract int ThumbCount { get; }
        protected abstract int GetThumb(int index);
        protected abstract void SetThumb(int index, int value);
        protected abstract void RaiseValueChanged(bool isGlide);
        protected abstract string CenterText { get; }
        protected virtual int LineY { get { return 50; } }
        protected virtual void OnItemClicked() { }
        protected virtual void PaintExtras(Graphics g) { }

        protected virtual Point ThumbPoint(int index)
        {
            return new Point(X(GetThumb(index)), LineY);
        }

        /// <summary>Position -8..8 of a value; 0 and -1 (no judgement) sit on 1.</summary>
        protected static int ToPosition(int value)
        {
            // Values beyond the scale are capped. For example, 12 gives 8, -2 gives -1, and 1, 0
            // and -1 all give 0.
            return value >= 1 ? Math.Min(value, 9) - 1 : value <= -2 ? Math.Max(value, -9) + 1 : 0;
        }

        protected static int ToValue(int position)
        {
            // The inverse of ToPosition for -8..8. Position 0 gives 1 and position -1 gives -2, so
            // no position gives the value -1.
            return position >= 0 ? position + 1 : position - 1;
        }

        protected static bool IsLevel(int value)
        {
            return value >= -9 && value <= 9 && value != 0 && value != -1;
        }

        protected static string RatioText(int value)
        {
            // The round trip through positions first turns 0, -1 and out-of-range values into a
            // level. For example, -3 gives "1/3", 0 gives "1" and 15 gives "9".
            value = ToValue(ToPosition(value));
            return value >= 1 ? value.ToString() : "1/" + (-value);
        }

        /// <summary>The nearest level inside Minimum..Maximum.</summary>
        protected int Clamp(int value)
        {
            // For example, Minimum -3 and Maximum 5 give low -2 and high 4. Then 7 (position 6)
            // becomes 5, and -9 becomes -3.
            int low = IsLevel(minimum) ? ToPosition(minimum) : -8;
            int high = IsLevel(maximum) ? ToPosition(maximum) : 8;
            return ToValue(Math.Max(low, Math.Min(high, ToPosition(value))));
        }

        protected int X(int value)
        {
            // Value 9 sits at the left margin and -9 at Width - ScaleMargin. At Width 420 there
            // are 392 usable pixels, 24.5 per level, so value 1 lands at 14 + 196 = 210.
            return ScaleMargin + (int)Math.Round((8 - ToPosition(value)) * (Width - 2 * ScaleMargin) / 16f);
        }

        private int ValueAt(int x)
        {
            // The step is kept at least 1 so that a control narrower than its margins still yields
            // a finite position. At Width 420, x = 210 gives round(196 / 24.5) = 8, so position 0
            // and value 1. Clamp also brings an x beyond either end back onto the allowed levels.
            float step = Math.Max(1f, (Width - 2 * ScaleMargin) / 16f);
            return Clamp(ToValue(8 - (int)Math.Round((x - ScaleMargin) / step)));
        }

        /// <summary>1 or 2 when p is on the name of Item1 or Item2, else 0.</summary>
        protected int ItemAt(Point p)
        {
            // Only the top 18 pixels, the row where OnPaint draws the names, can hit a name.
            // Item1's area starts at the left edge, and Item2's ends at the right edge.
            if (p.Y > 18)
                return 0;
            Size s1 = TextRenderer.MeasureText(item1Text, Font);
            Size s2 = TextRenderer.MeasureText(item2Text, Font);
            if (p.X >= 2 && p.X <= 2 + s1.Width)
                return 1;
            if (p.X >= Width - 4 - s2.Width && p.X <= Width - 2)
                return 2;
            return 0;
        }

        protected virtual int PickThumb(Point p)
        {
            // Picks the nearest thumb by squared distance. On a tie the lower index wins, because
            // only a strictly smaller distance replaces the best one.
            int best = 0;
            double bestDistance = double.MaxValue;
            for (int i = 0; i < ThumbCount; i++)
            {
                Point t = ThumbPoint(i);
                double d = Math.Pow(t.X - p.X, 2) + Math.Pow(t.Y - p.Y, 2);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = i;
                }
            }
            return best;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            // A click on a name raises only OnItemClicked and starts no drag. Otherwise the press
            // itself already moves the picked thumb to the cursor.
            if (ItemAt(e.Location) != 0)
            {
                OnItemClicked();
                return;
            }
            dragThumb = PickThumb(e.Location);
            MoveThumb(e.X, true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragThumb >= 0)
                MoveThumb(e.X, true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The release always calls MoveThumb with isGlide false, which always raises the
            // change, so listeners learn of the end of every drag. dragThumb is reset only after
            // that call.
            if (dragThumb >= 0)
                MoveThumb(e.X, false);
            dragThumb = -1;
        }

        private void MoveThumb(int x, bool isGlide)
        {
            // The value is read back after SetThumb because a subclass may store something other
            // than what ValueAt gave; for example, CompareScaleFuzzyCtrl bounds its feet by the
            // middle. While dragging, the change is raised only when the value moved.
            int old = GetThumb(dragThumb);
            SetThumb(dragThumb, ValueAt(x));
            bool changed = GetThumb(dragThumb) != old;
            if (changed)
                Invalidate();
            if (changed || !isGlide)
                RaiseValueChanged(isGlide);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // A bold copy of the font is made for each paint and disposed once the three texts are
            // drawn.
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, item1Text, bold, new Point(2, 2), Color.DarkBlue);
                Size s2 = TextRenderer.MeasureText(item2Text, bold);
                TextRenderer.DrawText(g, item2Text, bold, new Point(Width - 4 - s2.Width, 2), Color.DarkBlue);
                TextRenderer.DrawText(g, CenterText, bold, new Rectangle(0, 2, Width, 16), ForeColor, TextFormatFlags.HorizontalCenter);
            }
            g.DrawLine(Pens.Gray, X(9), LineY, X(-9), LineY);
            // One tick per level from left to right, labelled with the absolute value so that both
            // halves read 9 down to 2 around 1. Levels outside Minimum..Maximum, or all of them
            // while disabled, are drawn silver.
            for (int p = 8; p >= -8; p--)
            {
                int v = ToValue(p);
                int x = X(v);
                Color color = Clamp(v) == v && Enabled ? ForeColor : Color.Silver;
                g.DrawLine(Pens.Gray, x, LineY - 4, x, LineY + 4);
                string label = Math.Abs(v).ToString();
                Size s = TextRenderer.MeasureText(label, Font);
                TextRenderer.DrawText(g, label, Font, new Point(x - s.Width / 2, LineY + 6), color);
            }
            // The extras are drawn before the thumbs so that the thumbs stay on top.
            PaintExtras(g);
            for (int i = 0; i < ThumbCount; i++)
            {
                Point t = ThumbPoint(i);
                Rectangle r = new Rectangle(t.X - 4, t.Y - 7, 9, 14);
                g.FillRectangle(Enabled ? Brushes.DodgerBlue : Brushes.Silver, r);
                g.DrawRectangle(Pens.Navy, r);
            }
        }
    }
}
