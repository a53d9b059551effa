/*
 * Checks the grade calculation, which multiplies each bottom item's model weight by a score the
 * user types and sums the products, both in its own window and in its panel in the main window.
 * Grade builds a small model, sets its judgements and opens the chosen view from the Calculate
 * menu. Score then types into the list as a person would, by clicking a cell and pressing Enter,
 * and Total reads the sum shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using GlacialComponents.Controls;
using Netron.GraphLib;
using Xunit;
using Kind = FormulationAndSchemeCtrl.TSSchemeFrom;

namespace Ahp.Tests
{
    public class GradeTests : IDisposable
    {
        /// <summary>
        /// Lets Score call the protected OnKeyDown of the cell editor.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly MainForm form = new MainForm(-1);
        AhpCtrl.AhpCtrl ahp;

        public void Dispose()
        {
            form.Dispose();
        }

        // In the main window: a goal over two equal criteria, each over Alpha and Beta with Alpha:Beta
        // typed as 2/3 (weights 0.4 and 0.6); then Calculate > Grade and calculate (key G) or Grade panel (P).
        Control Grade(char key)
        {
            form.Show();
            ahp = form.Controls.OfType<AhpCtrl.AhpCtrl>().Single();
            Shape goal = ahp.AddItem(Kind.TopText, "Goal"), alpha = ahp.AddItem(Kind.BottomText, "Alpha"), beta = ahp.AddItem(Kind.BottomText, "Beta");
            Shape[] c = { ahp.AddItem(Kind.MiddleText, "C1"), ahp.AddItem(Kind.MiddleText, "C2") };
            foreach (Shape criterion in c)
            {
                ahp.Connect(goal, criterion);
                ahp.Connect(criterion, alpha);
                ahp.Connect(criterion, beta);
            }
            ahp.ShowMatrixPanel();
            foreach (Shape criterion in c)
            {
                ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(criterion.ShapeID).SetIsIsDirectValue(alpha.ShapeID, beta.ShapeID, true);
                // Flagged as a direct value first, so the fraction text 2/3 is taken as the
                // judgement.
                ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(criterion.ShapeID).SetRelativeValueDirect(alpha.ShapeID, beta.ShapeID, "2/3");
            }
            // Equal criteria, so each bottom item's global weight equals its local one.
            ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c[0].ShapeID, c[1].ShapeID, 1);
            // Upper-casing the item text lets the key match the mnemonic in either case.
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&C")).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.ToUpper().Contains("&" + key)).PerformClick();
            // G gives a window owned by the main form, P a grade control placed in the main form
            // itself.
            return key == 'G' ? form.OwnedForms.OfType<FormGradeAndCal>().Single() : (Control)form.Controls.OfType<GradeAndCalCtrl>().Single();
        }

        // Types a score in row r as a person: clicks the score cell (columns 188 + 91 + 88 px, rows
        // 19 px under a 22 px header), types and presses Enter.
        static void Score(Control owner, int row, string text)
        {
            GlacialList list = owner.Controls.OfType<GlacialList>().Single();
            // x = 320 lies in the third column, which spans 279 to 367 px; y hits the middle of
            // the row, 31 for row 0 and 50 for row 1.
            MatrixInputTests.Mouse(list, "OnMouseDown", 320, 22 + row * 19 + 9);
            TextBox editor = list.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            // Enter commits the text, so the total changes only after this call.
            typeof(Control).GetMethod("OnKeyDown", Hidden).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        static string Total(Control owner)
        {
            return owner.Controls.OfType<GroupBox>().Single().Controls[0].Text;
        }

        [Fact]
        public void TheGradeWindowSumsTheModelsWeightsTimesTheScores()
        {
            Control grade = Grade('G');
            Score(grade, 0, "5");
            Score(grade, 1, "10");
            // 0.4 * 5 + 0.6 * 10 = 8; weights and total are shown with four decimals.
            Assert.Equal(new[] { "0.4000", "0.6000" }, grade.Controls.OfType<GlacialList>().Single().Items.Cast<GLItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal("8.0000", Total(grade));
        }

        [Fact]
        public void ANonNumberIsRefusedWithItsMessageAndTheTotalKept()
        {
            Control grade = Grade('G');
            Score(grade, 1, "10");
            List<string> messages = AhpCtrlTests.Messages(() => Score(grade, 0, "five"));
            Assert.Equal(new[] { GradeCalFailedMsg.InvalidateValueInputed }, messages);
            // Beta alone gives 0.6 * 10 = 6, and the refused text adds nothing.
            Assert.Equal("6.0000", Total(grade));
        }

        [Fact]
        public void TheGradePanelReadsAFractionAndCountsAnEmptyScoreAsZero()
        {
            Control panel = Grade('P');
            // 15/2 is read as 7.5, and 0.4 * 7.5 = 3.
            Score(panel, 0, "15/2");
            Assert.Equal("3.0000", Total(panel));
            Score(panel, 1, "10");
            // A blank score counts as zero and is shown as 0, leaving 0.6 * 10 = 6.
            Score(panel, 0, " ");
            Assert.Equal("6.0000", Total(panel));
            Assert.Equal("0", panel.Controls.OfType<GlacialList>().Single().Items[0].SubItems[2].Text);
        }
    }
}
