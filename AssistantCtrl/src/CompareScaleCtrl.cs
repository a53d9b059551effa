/*
 * Keeps its single judgement in the value field, which the base reads and writes as thumb 0 and
 * CenterText shows as a ratio. The base's drag and click handling reaches listeners through
 * RaiseValueChanged and OnItemClicked. Its own mouse move only updates the tooltip, after the base
 * has moved the thumb.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AssistantCtrl
{
    /// <summary>
    /// The 1-9 comparison scale of one pair (see CompareScaleBase). LeftText and RightText show
    /// under the item names, MaximumText under the left end and MinimumText under the right end;
    /// an item's comment shows as the tooltip of its name, and clicking a name raises
    /// OnItemLableClicked. Setting Value from code raises nothing.
    /// </summary>
    public class CompareScaleCtrl : CompareScaleBase
    {
        /// <summary>
        /// The bool a handler returns is never read by this control.
        /// </summary>
        public delegate bool ValueChanged(object sender, ValueChangedEventArgs e);
        public delegate bool ItemLabelClicked(object sender, ItemLabelClickedEventArgs e);

        public class ValueChangedEventArgs : EventArgs
        {
            /// <summary>True while the thumb is being dragged, false once the value is set.</summary>
            public bool isGlide;

            public ValueChangedEventArgs(bool isGlide)
            {
                this.isGlide = isGlide;
            }
        }

        public class ItemLabelClickedEventArgs : EventArgs
        {
        }

        public event ValueChanged OnValueChanged;
        public event ItemLabelClicked OnItemLableClicked;

        /// <summary>
        /// Starts at 1, the middle of the scale. Because X goes through ToPosition, a stored value
        /// that is not a level is still drawn on the scale.
        /// </summary>
        private int value = 1;
        private string minimumText = "";
        private string maximumText = "";
        private string leftText = "";
        private string rightText = "";
        /// <summary>
        /// One tooltip serves the whole control. Its text changes as the mouse crosses the names.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();

        public CompareScaleCtrl()
        {
            Size = new Size(420, 86);
        }

        public int Value
        {
            get { return value; }
            // The value is not clamped to Minimum..Maximum; only a mouse pick is clamped.
            set { this.value = value; Invalidate(); }
        }

        public string MinimumText
        {
            get { return minimumText; }
            set { minimumText = value ?? ""; Invalidate(); }
        }

        public string MaximumText
        {
            get { return maximumText; }
            set { maximumText = value ?? ""; Invalidate(); }
        }

        public string LeftText
        {
            get { return leftText; }
            set { leftText = value ?? ""; Invalidate(); }
        }

        public string RightText
        {
            get { return rightText; }
            set { rightText = value ?? ""; Invalidate(); }
        }

        public string Item1Comment { get; set; }
        public string Item2Comment { get; set; }

        protected override int ThumbCount { get { return 1; } }
        /// <summary>
        /// There is only one thumb, so index is ignored.
        /// </summary>
        protected override int GetThumb(int index) { return value; }
        protected override void SetThumb(int index, int value) { this.value = value; }
        protected override string CenterText { get { return RatioText(value); } }

        protected override void RaiseValueChanged(bool isGlide)
        {
            if (OnValueChanged != null)
                OnValueChanged(this, new ValueChangedEventArgs(isGlide));
        }

        protected override void OnItemClicked()
        {
            if (OnItemLableClicked != null)
                OnItemLableClicked(this, new ItemLabelClickedEventArgs());
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int item = ItemAt(e.Location);
            string tip = item == 1 ? Item1Comment : item == 2 ? Item2Comment : null;
            // SetToolTip runs only when the text differs, not on every mouse move. A null tip,
            // meaning the mouse is off the names, compares as empty.
            if ((tip ?? "") != toolTip.GetToolTip(this))
                toolTip.SetToolTip(this, tip);
        }

        protected override void PaintExtras(Graphics g)
        {
            // The left and right captions sit just below the names at y 20. The end captions sit
            // 20 pixels under the line, below the tick labels drawn at LineY + 6.
            TextRenderer.DrawText(g, leftText, Font, new Point(2, 20), Color.Gray);
            Size s = TextRenderer.MeasureText(rightText, Font);
            TextRenderer.DrawText(g, rightText, Font, new Point(Width - 4 - s.Width, 20), Color.Gray);
            TextRenderer.DrawText(g, maximumText, Font, new Point(2, LineY + 20), Color.Gray);
            s = TextRenderer.MeasureText(minimumText, Font);
            TextRenderer.DrawText(g, minimumText, Font, new Point(Width - 4 - s.Width, LineY + 20), Color.Gray);
        }

        protected override void Dispose(bool disposing)
        {
            // The tooltip belongs to this control and is released only on an explicit dispose.
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
