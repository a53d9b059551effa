/*
 * Opens the group comparison of experts from the main window's menu and checks which judgement
 * pairs it flags, its bar chart and its statistics. Compare builds a goal over two criteria over
 * two alternatives and gives each expert only the goal's matrix, one answer each. It then saves
 * the model, reopens it in the shown main window and clicks the menu. The tests read the grid,
 * chart and check boxes of the comparison form; Dispose closes both forms and removes the file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using AhpCtrl.Document;
using AssistantCtrl;
using DevComponents.DotNetBar.SuperGrid;
using FormulationAndSchemeCtrl;
using Netron.GraphLib;
using Xunit;
using ZedGraph;

namespace Ahp.Tests
{
    public class GroupMatrixCompareTests : IDisposable
    {
        readonly string file = Path.Combine(Path.GetTempPath(), "compare-" + Guid.NewGuid().ToString("N") + ".ahpx");
        readonly MainForm main = new MainForm(-1);
        FormGroupMatrixCompare compare;

        public void Dispose()
        {
            if (compare != null)
                compare.Dispose();
            main.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// The one AhpCtrl placed directly on the main window.
        /// </summary>
        AhpCtrl.AhpCtrl Ahp { get { return main.Controls.OfType<AhpCtrl.AhpCtrl>().Single(); } }

        // A goal over Cost and Quality over A and B, three experts answering the goal's pair (-1: no
        // answer), saved and opened in the main window, then Group > Compare experts.
        FormGroupMatrixCompare Compare(params int[] answers)
        {
            // All shapes sit at one point; only their kinds and links matter here.
            Shape goal = Add(TSSchemeFrom.TopText, "Goal"), cost = Add(TSSchemeFrom.MiddleText, "Cost"), quality = Add(TSSchemeFrom.MiddleText, "Quality");
            foreach (Shape alternative in new[] { Add(TSSchemeFrom.BottomText, "A"), Add(TSSchemeFrom.BottomText, "B") })
            {
                Ahp.Connect(cost, alternative);
                Ahp.Connect(quality, alternative);
            }
            Ahp.Connect(goal, cost);
            Ahp.Connect(goal, quality);
            for (int i = 0; i < answers.Length; i++)
            {
                JudgementMatrix matrix = new JudgementMatrix(goal.ShapeID, new ArrayList { cost.ShapeID, quality.ShapeID });
                // An answer of -1 leaves the pair without a judgement for that expert.
                if (answers[i] != -1)
                    matrix.SetRelative(cost.ShapeID, quality.ShapeID, answers[i]);
                JudgementMatrixs matrices = new JudgementMatrixs();
                matrices.AddMatrix(matrix);
                Ahp.MainDoc.Experts.Add(new Expert("E" + (i + 1)) { Matrixs = matrices });
            }
            Ahp.MainDoc.IsGroupDecision = true;
            // Saved and reopened so the comparison works on the opened file's experts.
            Ahp.SaveFileAs(file);
            main.Show();
            Ahp.OpenFile(file);
            // The menu item with mnemonic G and its first entry; Single throws unless exactly one
            // item matches.
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&G")).DropDownItems[0].PerformClick();
            compare = Application.OpenForms.OfType<FormGroupMatrixCompare>().Single();
            return compare;
        }

        Shape Add(string kind, string text)
        {
            Shape shape = Ahp.ModelGraphic.AddBasicShape(BasicShapeType.Rectangle, text, new PointF(10, 10));
            shape.Tag = kind;
            return shape;
        }

        T Find<T>(string name) where T : Control
        {
            return (T)compare.Controls.Find(name, true).Single();
        }

        GridPanel Rows { get { return Find<SuperGridControl>("superGridControl1").PrimaryGrid; } }

        [Fact]
        public void ExpertsFarApartAreFlaggedAndTheirBarsShown()
        {
            Compare(9, 9, -9);
            GridRow row = (GridRow)Rows.Rows.Cast<GridElement>().Single();
            // Cells 1 to 3 hold the pair's label, its upper shape, Goal, and a third value.
            Assert.Equal(new object[] { "Costs44658Quality", "Goal", "16" }, new[] { 1, 2, 3 }.Select(i => row.Cells[i].Value));
            GridPanel experts = (GridPanel)row.Rows[0];
            Color[] colors = new AssistantCtrlConsts().ColorList;
            Assert.Equal(new[] { "E1", "E2", "E3" }, experts.Rows.Cast<GridRow>().Select(r => r.Cells[0].Value));

            Rows.SetActiveRow(row);
            ZedGraphControl chart = Find<ZedGraphControl>("zedGraphControl1");
            // The chart's private context-menu builder field, read by reflection, must hold
            // exactly one handler.
            Assert.Single(((Delegate)typeof(ZedGraphControl).GetField("ContextMenuBuilder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart)).GetInvocationList());
            CurveList bars = chart.GraphPane.CurveList;
            // Each answer is drawn on the -8..8 scale: 9 becomes 8 and its inverse, given as -9,
            // becomes -8. The colours are the first three of the list, in expert order.
            Assert.Equal(new double[] { 8, 8, -8 }, bars.Select(b => b.Points[0].Y));
            Assert.Equal(colors.Take(3), bars.Select(b => b.Color));

            // An expert's line: the matrix panel shows that expert's judgement of the goal's pair (9, then 1/9).
            MatrixInputCtrls.MatrixInput matrix = Ahp.Controls.OfType<Panel>().Single().Controls.OfType<MatrixInputCtrls.MatrixInput>().Single();
            Func<string[]> cells = () => matrix.Controls.OfType<GlacialComponents.Controls.GlacialList>().Single().Items.Cast<GlacialComponents.Controls.GLItem>()
                .SelectMany(i => i.SubItems.Cast<GlacialComponents.Controls.GLSubItem>()).Select(c => c.Text).ToArray();
            experts.SetActiveRow((GridRow)experts.Rows[0]);
            string[] first = cells();
            // Picking E3 makes it the current expert and shows its matrix for the top shape, whose
            // cells differ from E1's.
            experts.SetActiveRow((GridRow)experts.Rows[2]);
            Assert.Equal(2, Ahp.MainDoc.CurrentExpertIndex);
            Assert.True(matrix.Visible);
            Assert.Equal(((Shape)Ahp.MainDoc.TopLay[0]).ShapeID, matrix.UpperShapeID);
            Assert.NotEqual(first, cells());
        }

        // A missing answer, the first one too, is flagged alone: the direction is the first given answer's.
        [Theory]
        [InlineData(3, -1, 3, 1)]
        [InlineData(-1, -3, -2, 0)]
        public void AMissingAnswerIsFlagged(int first, int second, int third, int missing)
        {
            Compare(first, second, third);
            GridRow row = (GridRow)Rows.Rows.Cast<GridElement>().Single();
            // Cell 1 of the unanswered expert's line is blank. Among the given answers, 3 and 3 or
            // -3 and -2, the directions agree, so only the missing answer counts.
            Assert.Equal("", ((GridRow)((GridPanel)row.Rows[0]).Rows[missing]).Cells[1].Value);
            Assert.EndsWith(" 1 项", Find<Control>("checkBoxX3").Text);
            Assert.EndsWith(" 0 项", Find<Control>("checkBoxX2").Text);
        }

        // Each reason flags the pair only while its box is ticked: a difference of at least the
        // threshold (box 1), a direction other than the first answer's (box 2), a missing answer (box 3).
        [Theory]
        [InlineData(9, 9, 1, "checkBoxX1")]
        [InlineData(2, 2, -2, "checkBoxX2")]
        [InlineData(3, -1, 3, "checkBoxX3")]
        [InlineData(3, 4, 3, null)]
        public void EachReasonFlagsWhileItsBoxIsTicked(int first, int second, int third, string box)
        {
            Compare(first, second, third);
            Assert.Equal(box == null ? 0 : 1, Rows.Rows.Count);
            foreach (string other in new[] { "checkBoxX1", "checkBoxX2", "checkBoxX3" }.Where(b => b != box))
                Find<CheckBox>(other).Checked = false;
            // With the other boxes cleared, the row stays while its own reason's box is ticked;
            // clearing that box too empties the grid.
            Assert.Equal(box == null ? 0 : 1, Rows.Rows.Count);
            if (box != null)
                Find<CheckBox>(box).Checked = false;
            Assert.Empty(Rows.Rows);
        }

        // The mean and the (population) deviation of the answers on the -8..8 scale, each shown on the
        // 1/9..9 scale: 9, 9, 1/9 are 8, 8, -8, mean 8/3 and deviation sqrt(512/9).
        [Theory]
        [InlineData(9, 9, -9, 8, 8.0 / 3 + 1, 8.5425)]
        [InlineData(2, 3, 4, 2, 3, 1.8165)]
        public void ARowHoldsTheMeanAndTheDeviation(int first, int second, int third, double threshold, double mean, double deviation)
        {
            Compare(first, second, third);
            // The threshold equals the first case's gap of 16 halved, 8, and the second case's
            // spread of 2 (1 to 3 on the -8..8 scale), so each flags its row.
            Find<DevComponents.Editors.DoubleInput>("doubleInput1").Value = threshold;
            ExceptDataOfMatrixItem item = (ExceptDataOfMatrixItem)Rows.Rows[0].Tag;
            Assert.Equal(mean, item.Avg, 4);
            // For 2, 3, 4 the scale values are 1, 2, 3: mean 2, shown as 3; deviation sqrt(2/3) =
            // 0.8165, shown as 1.8165.
            Assert.Equal(deviation, item.Std, 4);
        }
    }
}
