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
                Message m = Message.Create(Handle, msg, IntPtr.Zero, (IntPtr)((y << 16) | x));
                WndProc(ref m);
            }
        }

        [Fact]
        public void ThumbsFollowClicksAndDrags()
        {
            Bar bar = new Bar { Minimum = 0, Maximum = 100, Width = 150, Height = 25 };
            bar.Value = 50;
            bar.LowerTrackerValue = 40;
            bar.UpperTrackerValue = 60;
            Assert.Equal(50, bar.Value);
            Assert.Equal(40, bar.LowerTrackerValue);
            Assert.Equal(60, bar.UpperTrackerValue);
            int changed = 0;
            bar.ValueChanged += delegate { changed++; };
            using (Form form = new Form())
            {
                form.Controls.Add(bar);
                form.Show();
                Application.DoEvents();
                bar.Mouse(513, 100, 12);
                bar.Mouse(514, 100, 12);
                Assert.Equal(67, bar.Value);
                Assert.True(changed > 0);
                int before = bar.Value, clicks = changed;
                bar.Mouse(513, 101, 12);
                bar.Mouse(512, 40, 12);
                bar.Mouse(514, 40, 12);
                Assert.True(bar.Value < before);
                Assert.True(changed > clicks);
            }
        }

        [Fact]
        public void RangeMovesWithTheThumbOnABarFromTen()
        {
            Bar bar = new Bar { Minimum = 10, Maximum = 110, Width = 150, Height = 25 };
            bar.Value = 60;
            bar.LowerTrackerValue = 50;
            bar.UpperTrackerValue = 70;
            using (Form form = new Form())
            {
                form.Controls.Add(bar);
                form.Show();
                Application.DoEvents();
                int x = 1 + 50 * 145 / 100;
                bar.Mouse(513, x, 12);
                bar.Mouse(512, x + 30, 12);
                bar.Mouse(514, x + 30, 12);
                Assert.InRange(bar.LowerTrackerValue, bar.Value - 11, bar.Value - 9);
                Assert.InRange(bar.UpperTrackerValue, bar.Value + 9, bar.Value + 11);
                Assert.InRange(bar.Value, 78, 82);
                bar.Mouse(513, 20, 12);
                bar.Mouse(514, 20, 12);
                Assert.InRange(bar.LowerTrackerValue, bar.Value - 11, bar.Value - 9);
                Assert.InRange(bar.UpperTrackerValue, bar.Value + 9, bar.Value + 11);
            }
        }
    }
}
