/*
 * Keeps its own copies of the items and lays out every bar through BarRect, so painting and mouse
 * hit tests use the same bar positions. A press on a bar's widened rectangle stores that bar in
 * dragIndex. Moves then feed the mouse X to SetWeight, and release or ReInitCtrl ends the drag.
 * SetWeight is where weights change and where the event fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AssistantCtrl
{
    /// <summary>
    /// One bar per item, its length the item's weight (0..1), with the name on the left and the
    /// weight on the right. When editable, dragging the thumb at a bar's end sets that weight and
    /// rescales the others in proportion so that the weights still sum to 1, and OnValueChanged
    /// gets the new list.
    /// </summary>
    public class MultiSlider2 : UserControl
    {
        public delegate bool ValueChanged(object sender, ValueChangedEventArgs e);

        public class ValueChangedEventArgs : EventArgs
        {
            public ValueChangedEventArgs(List<ZSliderItem2> value)
            {
                Value = value;
            }

            public List<ZSliderItem2> Value { get; private set; }
        }

        public event ValueChanged OnValueChanged;

        /// <summary>
        /// These are the copies made in ReInitCtrl. The event hands out these same objects, so a
        /// handler that keeps them sees later drags change their Value.
        /// </summary>
        private List<ZSliderItem2> items = new List<ZSliderItem2>();
        private Color[] colors = new AssistantCtrlConsts().ColorList;
        private bool editable;
        private int dragIndex = -1;

        public MultiSlider2()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Shows copies of items. Colours go round the bars by index (null: ColorList); editable
        /// lets the user drag the weights.
        /// </summary>
        public void ReInitCtrl(List<ZSliderItem2> items, List<Color> colors, bool editable)
        {
            this.items = items.ConvertAll(item => new ZSliderItem2(item.ID, item.Value, item.Text));
            this.colors = colors != null && colors.Count > 0 ? colors.ToArray() : new AssistantCtrlConsts().ColorList;
            this.editable = editable;
            dragIndex = -1;
            Invalidate();
        }

        private Rectangle BarRect(int index)
        {
            // Row height is (Height - 8) / count, held to 8..30, and each bar is 8 px shorter than
            // its row. For Height 108 and 4 items, 100 / 4 gives 25 px rows and 17 px bars. Bars
            // start at two fifths of the width and leave 64 px for the weight text: Width 300
            // gives X 120 and width 116.
            int height = Math.Max(8, Math.Min(30, (Height - 8) / Math.Max(1, items.Count)));
            int left = Width * 2 / 5;
            return new Rectangle(left, 4 + index * height + 4, Math.Max(10, Width - left - 64), height - 8);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < items.Count; i++)
            {
                Rectangle r = BarRect(i);
                // Weights outside 0..1 are drawn clamped, while the number on the right shows the
                // raw value.
                int length = (int)(r.Width * Math.Max(0, Math.Min(1, items[i].Value)));
                TextRenderer.DrawText(e.Graphics, items[i].Text, Font, new Rectangle(2, r.Y, r.X - 6, r.Height), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                using (Brush brush = new SolidBrush(colors[i % colors.Length]))
                    e.Graphics.FillRectangle(brush, r.X, r.Y, length, r.Height);
                e.Graphics.DrawRectangle(Pens.Gray, r);
                if (editable)
                    e.Graphics.FillRectangle(Brushes.DimGray, r.X + length - 3, r.Y - 3, 6, r.Height + 6);
                TextRenderer.DrawText(e.Graphics, items[i].Value.ToString("0.0000"), Font, new Rectangle(r.Right + 4, r.Y, 60, r.Height), ForeColor,
                    TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; editable && i < items.Count; i++)
            {
                Rectangle r = BarRect(i);
                // The hit box reaches 4 px past each end and 3 px above and below, so the thumb
                // drawn past the bar can be grabbed. A press anywhere on a bar jumps its weight to
                // that point.
                r.Inflate(4, 3);
                if (r.Contains(e.Location))
                {
                    dragIndex = i;
                    SetWeight(e.X);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragIndex >= 0)
                SetWeight(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragIndex = -1;
        }

        private void SetWeight(int x)
        {
            Rectangle r = BarRect(dragIndex);
            // With X 120 and width 116, a mouse at x 178 gives 58 / 116 = 0.5. Positions past
            // either end clamp to 0 or 1.
            double value = Math.Max(0, Math.Min(1, (x - r.X) / (double)r.Width));
            // A lone item cannot be rebalanced, and an unchanged value returns before the event
            // fires.
            if (items.Count < 2 || Math.Abs(value - items[dragIndex].Value) < 1e-9)
                return;
            double rest = 0;
            for (int i = 0; i < items.Count; i++)
                if (i != dragIndex)
                    rest += items[i].Value;
            for (int i = 0; i < items.Count; i++)
                if (i != dragIndex)
                    items[i].Value = rest > 0 ? items[i].Value * (1 - value) / rest : (1 - value) / (items.Count - 1);
            items[dragIndex].Value = value;
            Invalidate();
            if (OnValueChanged != null)
                OnValueChanged(this, new ValueChangedEventArgs(new List<ZSliderItem2>(items)));
        }
    }
}
