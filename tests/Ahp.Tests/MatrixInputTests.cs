using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AssistantCtrl;
using GlacialComponents.Controls;
using MatrixInputCtrls;
using Xunit;

namespace Ahp.Tests
{
    public class MatrixInputTests
    {
        /// <summary>
        /// Non-public instance members reached by reflection.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        static object Call(object target, string method, params object[] args)
        {
            // GetMethod yields null for a missing name. Exceptions from the method come wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, Hidden).Invoke(target, args);
        }

        /// <summary>A mouse event as a person's hand gives it: OnMouseDown, OnMouseMove or OnMouseUp at (x, y).</summary>
        internal static void Mouse(Control control, string what, double x, double y, MouseButtons button = MouseButtons.Left)
        {
            // This calls the protected handler directly, with one click and no wheel. x and y are
            // truncated to pixels.
            typeof(Control).GetMethod(what, Hidden).Invoke(control, new object[] { new MouseEventArgs(button, 1, (int)x, (int)y, 0) });
        }

        static void Drag(Control control, int fromX, int toX, int y)
        {
            Mouse(control, "OnMouseDown", fromX, y);
            Mouse(control, "OnMouseMove", toX, y);
            Mouse(control, "OnMouseUp", toX, y);
        }

        /// <summary>x of a level on a comparison scale: 9 at the left end, 1 in the middle, -9 at the right end.</summary>
        static int ScaleX(Control scale, int level)
        {
            // There is no level -1 or 0: 2..9 map to 1..8 and -2..-9 to -1..-8, giving 17
            // positions from -8 to 8.
            int position = level >= 1 ? level - 1 : level + 1;
            // There is a 14 px margin at each end and 16 steps between. At width 300 a step is 272
            // / 16 = 17, so 9 is at x 14, 1 at 150 and -9 at 286.
            return 14 + (8 - position) * (scale.Width - 28) / 16;
        }

        static MatrixInput Matrix(Form form, bool fuzzy, bool inplace)
        {
            // 100 and the item IDs 1, 2, 3 are chosen to be told apart in the event arguments.
            MatrixInput matrix = new MatrixInput(fuzzy) { Dock = DockStyle.Fill, IsInplaceEdit = inplace, UpperShapeID = 100 };
            form.Controls.Add(matrix);
            form.Show();
            matrix.InitGridItems(new[] { new MatrixItem("A", 1, ""), new MatrixItem("B", 2, ""), new MatrixItem("C", 3, "") });
            return matrix;
        }

        /// <summary>Clicks cell (row, column): the names take 199 px, item columns 66 px (99 fuzzy), rows 19 px under a 19 px header.</summary>
        static GlacialList ClickCell(MatrixInput matrix, int row, int column)
        {
            GlacialList list = matrix.Controls.OfType<GlacialList>().Single();
            int width = matrix.IsFuzzy ? 99 : 66;
            // This clicks the cell's centre. Row 0, column 2, not fuzzy, is x 199 + 66 + 33 = 298,
            // y 28.
            Mouse(list, "OnMouseDown", 199 + (column - 1) * width + width / 2, 19 + row * 19 + 9);
            Mouse(list, "OnMouseUp", 199 + (column - 1) * width + width / 2, 19 + row * 19 + 9);
            return list;
        }

        static void TypeInCell(MatrixInput matrix, int row, int column, string text)
        {
            // In-place editing shows a TextBox over the cell, and Enter commits it.
            TextBox editor = ClickCell(matrix, row, column).Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            typeof(Control).GetMethod("OnKeyDown", Hidden).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void JudgementPickedOnTheScaleGoesToTheCellAndTheOwner()
        {
            using (Form form = new Form { Width = 600, Height = 420 })
            {
                MatrixInput matrix = Matrix(form, false, false);
                var changes = new List<MatrixInput.MatrixInputValueChangedEventArgs>();
                matrix.OnValueChanged += (s, e) => { changes.Add(e); return false; };
                CompareScaleCtrl scale = matrix.Controls.OfType<CompareScaleCtrl>().Single();
                // Row 0, column 2 is A:B, above the diagonal.
                ClickCell(matrix, 0, 2);
                Mouse(scale, "OnMouseDown", ScaleX(scale, 3), 50);
                Mouse(scale, "OnMouseUp", ScaleX(scale, 3), 50);
                var e1 = changes.Single();
                Assert.Equal(new long[] { 100, 1, 2 }, new[] { e1.upperShapeID, e1.shape1ID, e1.shape2ID });
                // A plain judgement carries -1 for the lower and upper values.
                Assert.Equal(new[] { 3, -1, -1 }, new[] { e1.relative, e1.lowerValue, e1.upperValue });
                ClickCell(matrix, 0, 3);
                // The scale follows the selected cell: unanswered A:C shows 1, and A:B shows its 3
                // again.
                Assert.Equal(1, scale.Value);
                ClickCell(matrix, 0, 2);
                Assert.Equal(3, scale.Value);
            }
        }

        [Fact]
        public void OnlyCellsAboveTheDiagonalTakeAJudgement()
        {
            using (Form form = new Form { Width = 600, Height = 420 })
            {
                MatrixInput matrix = Matrix(form, false, false);
                CompareScaleCtrl scale = matrix.Controls.OfType<CompareScaleCtrl>().Single();
                // Row 1: column 2 is B:A below the diagonal, column 1 is B:B, column 3 is B:C.
                ClickCell(matrix, 1, 2);
                Assert.False(scale.Enabled);
                ClickCell(matrix, 1, 1);
                Assert.False(scale.Enabled);
                ClickCell(matrix, 1, 3);
                Assert.True(scale.Enabled);
            }
        }

        [Fact]
        public void TypedValueIsPassedOnAndZeroOrTextIsRefused()
        {
            using (Form form = new Form { Width = 600, Height = 420 })
            {
                MatrixInput matrix = Matrix(form, false, true);
                var typed = new List<MatrixInput.MatrixInputInplaceEditValueChangedEventArgs>();
                matrix.OnInplaceEditValueChanged += (s, e) => { typed.Add(e); return false; };
                // The padding is trimmed, and the value is passed on as text.
                TypeInCell(matrix, 0, 2, " 2.5 ");
                Assert.Equal(new long[] { 100, 1, 2 }, new[] { typed[0].upperShapeID, typed[0].shape1ID, typed[0].shape2ID });
                Assert.Equal("2.5", typed[0].relative);

                TypeInCell(matrix, 0, 3, "0");
                GlacialList list = matrix.Controls.OfType<GlacialList>().Single();
                // A refused value leaves the cell's earlier text, and the event reports that text.
                Assert.NotEqual("0", list.Items[0].SubItems[3].Text);
                Assert.Equal(list.Items[0].SubItems[3].Text, typed[1].relative);
                Assert.Contains(matrix.Controls.OfType<Label>(), l => l.Text == "固定地址值不能为0");

                TypeInCell(matrix, 1, 3, "abc");
                // Row 1, column 3 is B:C, with IDs 2 and 3.
                Assert.Equal(new long[] { 2, 3 }, new[] { typed[2].shape1ID, typed[2].shape2ID });
                Assert.Equal(list.Items[1].SubItems[3].Text, typed[2].relative);
                Assert.Contains(matrix.Controls.OfType<Label>(), l => l.Text == "输入的不是一个合法数字 \"abc\"");
            }
        }

        [Fact]
        public void FuzzyJudgementIsEnteredAsLowerMiddleUpper()
        {
            using (Form form = new Form { Width = 600, Height = 420 })
            {
                MatrixInput matrix = Matrix(form, true, false);
                var changes = new List<MatrixInput.MatrixInputValueChangedEventArgs>();
                matrix.OnValueChanged += (s, e) => { changes.Add(e); return false; };
                CompareScaleFuzzyCtrl scale = matrix.Controls.OfType<CompareScaleFuzzyCtrl>().Single();
                ClickCell(matrix, 0, 2);
                // A fresh fuzzy cell starts at lower -2, middle 1, upper 2.
                Assert.Equal(new[] { -2, 1, 2 }, new[] { scale.LowerValue, scale.Value, scale.UpperValue });
                // y 28 is on the fuzzy scale. Dragging 1 to 3 moves the middle and upper to 3 and
                // keeps the lower at -2.
                Drag(scale, ScaleX(scale, 1), ScaleX(scale, 3), 28);
                var last = changes.Last();
                Assert.Equal(new long[] { 100, 1, 2 }, new[] { last.upperShapeID, last.shape1ID, last.shape2ID });
                Assert.Equal(new[] { 3, -2, 3 }, new[] { last.relative, last.lowerValue, last.upperValue });
            }
        }

        [Theory]
        [InlineData(false, -1, -1)]
        [InlineData(true, -5, 4)]
        public void DetailRowTakesTheValuePickedUnderIt(bool fuzzy, int lower, int upper)
        {
            using (Form form = new Form { Width = 600, Height = 420 })
            {
                DetailInput detail = new DetailInput(fuzzy) { Dock = DockStyle.Fill };
                form.Controls.Add(detail);
                form.Show();
                ListViewGroup group = detail.InsertGroup("g", "Goal");
                detail.InsertListRow("A - B", 100, 1, 2, "A", "B", 1, group);
                detail.InsertListRow("A - C", 100, 1, 3, "A", "C", 3, group);
                detail.InsertListRow("B - C", 100, 2, 3, "B", "C", -2, group);
                var changes = new List<DetailInput.DetailInputValueChangedEventArgs>();
                detail.OnValueChanged += (s, e) => { changes.Add(e); return false; };
                ListView list = detail.Controls.OfType<ListView>().Single();
                list.Items[1].Selected = true;
                Control scale = fuzzy ? detail.Controls.OfType<CompareScaleFuzzyCtrl>().Single() : (Control)detail.Controls.OfType<CompareScaleCtrl>().Single();
                Assert.True(scale.Visible);
                // The drag ends on -5, which becomes the relative value and the Right5Left
                // wording. The scale hides afterwards.
                Drag(scale, ScaleX(scale, 3), ScaleX(scale, -5), fuzzy ? 28 : 50);
                var e1 = changes.Single();
                Assert.Equal(new long[] { 100, 1, 3 }, new[] { e1.upperShapeID, e1.shape1ID, e1.shape2ID });
                Assert.Equal(new[] { -5, lower, upper }, new[] { e1.relative, e1.lowerValue, e1.upperValue });
                Assert.Equal(MatrixScalarDetail.Right5Left, list.Items[1].SubItems[1].Text);
                Assert.False(scale.Visible);
            }
        }

        [Fact]
        public void DetailWordingFollowsCultureAndValue()
        {
            // UI culture is thread-wide, so it is restored in finally for later tests on this
            // thread.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                Assert.Equal("左3右", MatrixScalarDetail.Left3Right);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-HK");
                // zh-HK gets the English wording, not the zh-CN one.
                Assert.Equal("Left3Right", MatrixScalarDetail.Left3Right);
                DetailInput detail = new DetailInput();
                foreach (double relative in new[] { 1, 3, -2, 2.5 })
                    detail.InsertListRow("", 100, 1, 2, "A", "B", relative, null);
                // 2.5 is no scale step, so its row cannot be worded.
                Assert.Equal(new[] { MatrixScalarDetail.LeftSamesRight, "Left3Right", "Right2Left", "Cannot confirm" },
                    detail.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void RatiosGiveTheNearestScaleStep()
        {
            MatrixInput matrix = new MatrixInput();
            string[] labels = { MatrixScalarSimple.LeftSamesRight, MatrixScalarSimple.Left2Right, MatrixScalarSimple.Left3Right,
                MatrixScalarSimple.Left4Right, MatrixScalarSimple.Left5Right, MatrixScalarSimple.Left6Right, MatrixScalarSimple.Left7Right,
                MatrixScalarSimple.Left8Right, MatrixScalarSimple.Left9Right, MatrixScalarSimple.Right2Left, MatrixScalarSimple.Right3Left,
                MatrixScalarSimple.Right4Left, MatrixScalarSimple.Right5Left, MatrixScalarSimple.Right6Left, MatrixScalarSimple.Right7Left,
                MatrixScalarSimple.Right8Left, MatrixScalarSimple.Right9Left, "2.4", "0.8", "0.7", " 12 " };
            // Ratios go to the nearest step by plain distance: 2.4 to 2, 0.8 to 1 (0.2 from 1),
            // 0.7 to 1/2 (0.2 from .5). " 12 " is trimmed and capped at 9.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, -2, -3, -4, -5, -6, -7, -8, -9, 2, 1, -2, 9 },
                labels.Select(l => (int)Call(matrix, "GetScaleStep", l)));
        }

        [Fact]
        public void ScaleLabelsReadBackAsTheirLevel()
        {
            MatrixInput matrix = new MatrixInput();
            Func<int, string> label = v => (string)Call(matrix, "GetStatusText", v);
            int[] levels = { 1, 2, 3, 4, 5, 6, 7, 8, 9, -2, -3, -4, -5, -6, -7, -8, -9 };
            Assert.Equal(levels, levels.Select(v => (int)Call(matrix, "ParseStatusCode", label(v))));
            // Level 0 and unknown text both read back as 1.
            Assert.Equal(1, (int)Call(matrix, "ParseStatusCode", label(0)));
            Assert.Equal(1, (int)Call(matrix, "ParseStatusCode", "unknown"));

            // The three ';'-separated labels are lower;middle;upper. Reflection copies the out
            // values back into args.
            object[] args = { label(-3) + ";" + label(1) + ";" + label(4), 0, 0, 0 };
            Assert.Equal(0, (int)Call(matrix, "ParseSegments", args));
            Assert.Equal(new object[] { -3, 1, 4 }, args.Skip(1));
            args = new object[] { label(0), 0, 0, 0 };
            // A lone label of level 0 gives -1 and sets all three outputs to -1.
            Assert.Equal(-1, (int)Call(matrix, "ParseSegments", args));
            Assert.Equal(new object[] { -1, -1, -1 }, args.Skip(1));
            // A lone label of any other level throws instead.
            var error = Assert.Throws<TargetInvocationException>(() => Call(matrix, "ParseSegments", label(3), 0, 0, 0));
            Assert.NotEmpty(error.InnerException.Message);
        }
    }
}
