/*
 * Drives a ColorTrackBarX through raw mouse messages inside a shown form and checks where its
 * main, lower and upper values land. A small subclass hands each message straight to WndProc, so
 * no real input is needed. Each test sets the values, shows the form and pumps its messages once
 * so the bar exists and is painted, then presses, moves and releases at chosen pixels. The asserts
 * keep the lower and upper values about ten from the main one, on either side.
 */
using System;
using System.Windows.Forms;
using GradientControlsX;
using Xunit;

namespace Ahp.Tests
{
    public class ColorTrackBarTests
    {
        /// <summary>
        /// The subclass exists only to reach the protected WndProc.
        /// </summary>
        class Bar : ColorTrackBarX
        {
            public void Mouse(int msg, int x, int y)
            {
                // The point goes in lParam with x in the low 16 bits and y in the high 16, as
                // Win32 mouse messages carry it. Reading Handle creates the window if it does not
                // exist yet.
                Message m = Message.Create(Handle, msg, IntPtr.Zero, (IntPtr)((y << 16) | x));
                WndProc(ref m);
            }
        }

        // On a bar from 10 the lower and upper values move with the main one as on a bar from 0.
        [Theory]
        [InlineData(0)]
        [InlineData(10)]
        public void ThumbsFollowClicksAndDrags(int minimum)
        {
            Bar bar = new Bar { Minimum = minimum, Maximum = minimum + 100, Width = 150, Height = 25 };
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
                // Lets the shown form paint the bar before any message arrives, so the thumbs have
                // places to be hit.
                Application.DoEvents();
                bar.Mouse(513, 100, 12);
                bar.Mouse(514, 100, 12);
                // A click at x 100 moves the main value to 67 above the minimum. The lower and
                // upper values keep their distance of 10, giving 57 and 77.
                Assert.Equal(new[] { minimum + 67, minimum + 57, minimum + 77 }, new[] { bar.Value, bar.LowerTrackerValue, bar.UpperTrackerValue });
                Assert.True(changed > 0);
                int before = bar.Value, clicks = changed;
                // The press at 101 lands on the main thumb, now near x 100, so the move to 40
                // drags it instead of jumping. Its neighbours follow within one unit of their gap
                // of 10.
                bar.Mouse(513, 101, 12);
                bar.Mouse(512, 40, 12);
                bar.Mouse(514, 40, 12);
                Assert.True(bar.Value < before);
                Assert.True(changed > clicks);
                Assert.InRange(bar.LowerTrackerValue, bar.Value - 11, bar.Value - 9);
                Assert.InRange(bar.UpperTrackerValue, bar.Value + 9, bar.Value + 11);
            }
        }

        // With the maximum on the left (top) the lower thumb lies right of (below) the main one and the
        // upper left of (above) it: each drags outwards, and the range between them is grabbed, not jumped to.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OnAMirroredBarTheThumbsDragOutwardsAndTheRangeIsGrabbed(bool vertical)
        {
            Bar bar = new Bar { Width = 150, Height = 25 };
            if (vertical)
                bar.BarOrientation = Orientations.Vertical;
            bar.MaximumValueSide = vertical ? Poles.Top : Poles.Left;
            bar.Value = 50;
            bar.LowerTrackerValue = 40;
            bar.UpperTrackerValue = 60;
            // Puts the one position along the bar on x or on y; the other coordinate stays at 12,
            // across the bar.
            Action<int, int> mouse = (msg, at) => bar.Mouse(msg, vertical ? 12 : at, vertical ? at : 12);
            using (Form form = new Form())
            {
                form.Controls.Add(bar);
                form.Show();
                Application.DoEvents();
                // A click at 65 falls in the range between the thumbs, so the value stays at 50
                // instead of jumping there.
                mouse(513, 65);
                mouse(514, 65);
                Assert.Equal(50, bar.Value);
                // The press at 90 takes the lower thumb, and moving right to 100 drags it
                // outwards, lowering its value to 30..35.
                mouse(513, 90);
                mouse(512, 100);
                mouse(514, 100);
                Assert.InRange(bar.LowerTrackerValue, 30, 35);
                // The press at 60 takes the upper thumb, and moving left to 50 raises it to 65..70
                // while the main value stays at 50.
                mouse(513, 60);
                mouse(512, 50);
                mouse(514, 50);
                Assert.InRange(bar.UpperTrackerValue, 65, 70);
                Assert.Equal(50, bar.Value);
            }
        }

        // Resized after its first paint the thumbs are found where their values now lie; setting the
        // orientation it already has leaves the size alone.
        [Fact]
        public void AResizedBarKeepsItsThumbsOnTheirValuesAndItsOrientation()
        {
            Bar bar = new Bar { Width = 150, Height = 25 };
            bar.Value = 50;
            bar.LowerTrackerValue = 40;
            bar.UpperTrackerValue = 60;
            using (Form form = new Form { Width = 400 })
            {
                form.Controls.Add(bar);
                form.Show();
                Application.DoEvents();
                // Set while the bar is already horizontal, so the size must stay 150 by 25.
                bar.BarOrientation = Orientations.Horizontal;
                Assert.Equal(new System.Drawing.Size(150, 25), bar.Size);
                bar.Width = 300;
                bar.Refresh();
                // On the doubled width the lower thumb, at value 40, is found at x 119. Dragging
                // it left lowers it to 35..38 and leaves the main value at 50.
                bar.Mouse(513, 119, 12);
                bar.Mouse(512, 110, 12);
                bar.Mouse(514, 110, 12);
                Assert.Equal(50, bar.Value);
                Assert.InRange(bar.LowerTrackerValue, 35, 38);
            }
        }
    }
}
