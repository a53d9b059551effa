using System;
using System.Windows.Forms;
using GradientControlsX;
using Xunit;

namespace Ahp.Tests
{
    public class ColorTrackBarTests
    {
        class Bar : ColorTrackBarX
        {
            public void Mouse(int msg, int x, int y)
            {
                // lParam packs y into the high 16 bits and x into the low 16, so both coordinates
                // must be non-negative and below 65536.
                Message m = Message.Create(Handle, msg, IntPtr.Zero, (IntPtr)((y << 16) | x));
                // The message goes straight to WndProc, the way a real click would reach the
                // control, with no mouse needed.
                WndProc(ref m);
            }
        }

        // On a bar from 10 the lower and upper values move with the main one as on a bar from 0.
        [Theory]
        [InlineData(0)]
        [InlineData(10)]
        public void ThumbsFollowClicksAndDrags(int minimum)
        {
            // The bar is 150 px wide over a range of 100, so one pixel is about two thirds of a
            // value step.
            Bar bar = new Bar { Minimum = minimum, Maximum = minimum + 100, Width = 150, Height = 25 };
            // Value is set before the lower and upper values, which sit 10 either side of it.
            bar.Value = minimum + 50;
            bar.LowerTrackerValue = minimum + 40;
            bar.UpperTrackerValue = minimum + 60;
            Assert.Equal(minimum + 50, bar.Value);
            Assert.Equal(minimum + 40, bar.LowerTrackerValue);
            Assert.Equal(minimum + 60, bar.UpperTrackerValue);
            int changed = 0;
            bar.ValueChanged += delegate { changed++; };
            using (Form form = new Form())
            {
                form.Controls.Add(bar);
                form.Show();
                // Lets the shown form process its pending messages so the bar is laid out before
                // the first message arrives.
                Application.DoEvents();
                bar.Mouse(513, 100, 12);
                bar.Mouse(514, 100, 12);
                // x 100 of 150 px gives 67 above the minimum, and the lower and upper values keep
                // their offsets of -10 and +10: 57 and 77.
                Assert.Equal(new[] { minimum + 67, minimum + 57, minimum + 77 }, new[] { bar.Value, bar.LowerTrackerValue, bar.UpperTrackerValue });
                Assert.True(changed > 0);
                int before = bar.Value, clicks = changed;
                // The press lands next to the thumb, which is now near x 100, and the move then
                // drags it to x 40.
                bar.Mouse(513, 101, 12);
                bar.Mouse(512, 40, 12);
                bar.Mouse(514, 40, 12);
                Assert.True(bar.Value < before);
                Assert.True(changed > clicks);
                // The dragged position rounds to a whole value, so the offset of 10 is checked to
                // within one.
                Assert.InRange(bar.LowerTrackerValue, bar.Value - 11, bar.Value - 9);
                Assert.InRange(bar.UpperTrackerValue, bar.Value + 9, bar.Value + 11);
            }
        }
    }
}
