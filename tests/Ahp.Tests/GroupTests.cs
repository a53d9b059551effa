/*
 * Tests group decision: several experts' judgement matrices are saved to a temporary file and
 * opened in the main window, then the Group menu chooses experts, sets preprocessing options and
 * runs one of four aggregations, whose ranking message is compared with values worked out by hand.
 * Cars and Three build the model and experts and must run before any menu click, since the tests
 * act on the document as reloaded from the file. Modal windows are handled through Answer, armed
 * before the click that opens them, and message box texts are collected in messages in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using AhpCtrl.Document;
using AhpCtrl.MultiThreadCalc;
using DevComponents.DotNetBar.SuperGrid;
using FormulationAndSchemeCtrl;
using Netron.GraphLib;
using Xunit;

namespace Ahp.Tests
{
    public class GroupTests : IDisposable
    {
        readonly string file = Path.Combine(Path.GetTempPath(), "group-" + Guid.NewGuid().ToString("N") + ".ahpx");
        readonly MainForm main = new MainForm(-1);
        readonly List<string> messages = new List<string>();
        Shape goal, cost, quality, a, b, c;

        public void Dispose()
        {
            main.Dispose();
            File.Delete(file);
        }

        AhpCtrl.AhpCtrl Ahp { get { return main.Controls.OfType<AhpCtrl.AhpCtrl>().Single(); } }

        Expert Expert(int i) { return (Expert)Ahp.MainDoc.Experts[i]; }

        Shape Add(string kind, string text)
        {
            // Every shape goes at the same point; only the kind kept in its tag and its links
            // matter here.
            Shape shape = Ahp.ModelGraphic.AddBasicShape(BasicShapeType.Rectangle, text, new PointF(10, 10));
            shape.Tag = kind;
            return shape;
        }

        void Link(Shape upper, params Shape[] lower)
        {
            // One link per lower shape, from the upper shape's bottom connector to the lower
            // shape's top connector.
            foreach (Shape shape in lower)
                Ahp.ModelGraphic.AddConnection(upper.Connectors["Bottom"], shape.Connectors["Top"], false);
        }

        // The judgement matrix of upper over lower, with the answers of the upper triangle row by
        // row (1-9 scale, negative: reciprocal, 0: no answer).
        static JudgementMatrix Matrix(Shape upper, Shape[] lower, params int[] answers)
        {
            JudgementMatrix matrix = new JudgementMatrix(upper.ShapeID, new ArrayList(lower.Select(s => s.ShapeID).ToArray()));
            // k walks the upper triangle row by row: with three items, pairs (0,1), (0,2) and
            // (1,2) take answers 0, 1 and 2, so answers needs n(n-1)/2 entries. A zero leaves its
            // pair unset, which the preprocessing tests see as missing data.
            int k = 0;
            for (int i = 0; i < lower.Length; i++)
                for (int j = i + 1; j < lower.Length; j++, k++)
                    if (answers[k] != 0)
                        matrix.SetRelative(lower[i].ShapeID, lower[j].ShapeID, answers[k]);
            return matrix;
        }

        // The experts' matrices saved and opened in the main window as a group decision.
        void Open(double[] weights, params JudgementMatrix[][] experts)
        {
            for (int i = 0; i < experts.Length; i++)
            {
                // Each expert gets its own matrix set and is named E1, E2 and so on by position,
                // with the weight at the same index.
                JudgementMatrixs matrices = new JudgementMatrixs();
                foreach (JudgementMatrix matrix in experts[i])
                    matrices.AddMatrix(matrix);
                Ahp.MainDoc.Experts.Add(new Expert("E" + (i + 1)) { Matrixs = matrices, Weight = weights[i] });
            }
            Ahp.MainDoc.IsGroupDecision = true;
            // Saving and reopening makes every test work on the document as read back from the
            // file, including any limit applied while loading.
            Ahp.SaveFileAs(file);
            main.Show();
            Ahp.OpenFile(file);
        }

        // Goal over Cost and Quality, each over A and B; each expert gives Cost:Quality and A:B under
        // Cost and under Quality.
        void Cars(double[] weights, params int[][] answers)
        {
            goal = Add(TSSchemeFrom.TopText, "Goal");
            cost = Add(TSSchemeFrom.MiddleText, "Cost");
            quality = Add(TSSchemeFrom.MiddleText, "Quality");
            a = Add(TSSchemeFrom.BottomText, "A");
            b = Add(TSSchemeFrom.BottomText, "B");
            Link(goal, cost, quality);
            Link(cost, a, b);
            Link(quality, a, b);
            // Each answers row gives Cost:Quality, A:B under Cost and A:B under Quality, in that
            // order; no rows means no experts.
            Open(weights, answers.Select(x => new[] { Matrix(goal, new[] { cost, quality }, x[0]), Matrix(cost, new[] { a, b }, x[1]), Matrix(quality, new[] { a, b }, x[2]) }).ToArray());
        }

        // Goal over A, B and C; each expert gives A:B, A:C and B:C.
        void Three(params int[][] answers)
        {
            goal = Add(TSSchemeFrom.TopText, "Goal");
            a = Add(TSSchemeFrom.BottomText, "A");
            b = Add(TSSchemeFrom.BottomText, "B");
            c = Add(TSSchemeFrom.BottomText, "C");
            Link(goal, a, b, c);
            // Every expert gets the weight -1.0 here.
            Open(answers.Select(x => -1.0).ToArray(), answers.Select(x => new[] { Matrix(goal, new[] { a, b, c }, x) }).ToArray());
        }

        ToolStripMenuItem Group(int index)
        {
            // Items are addressed by position, so reordering the Group menu changes which command
            // each test clicks.
            return (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&G")).DropDownItems[index];
        }

        // Acts on the next open modal window that matches, once.
        void Answer(Func<Form, bool> which, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only a visible modal window that passes which is acted on; others, such as
                // message boxes, are skipped and the timer keeps polling.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && which(f));
                if (form == null)
                    return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        void Calculate(int aggregation)
        {
            // Item 6 of the Group menu holds one entry per aggregation, indexed 0 to 3.
            messages.AddRange(AhpCtrlTests.Messages(((ToolStripMenuItem)Group(6).DropDownItems[aggregation]).PerformClick));
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static GridRow[] Rows(Form form, string grid)
        {
            return Find<SuperGridControl>(form, grid).PrimaryGrid.Rows.Cast<GridRow>().ToArray();
        }

        /// <summary>
        /// Weight of the first of two items judged j to 1: W(3) = 0.75, W(4) = 0.8, W(0.25) = 0.2.
        /// </summary>
        static double W(double judgement) { return judgement / (1 + judgement); }

        // A's global weight in Cars from the three judgements.
        static double Final(double goal, double cost, double quality) { return W(goal) * W(cost) + (1 - W(goal)) * W(quality); }

        /// <summary>
        /// Formats A and B with up to four decimals to match the message; for .725 it gives A:
        /// 0.725 and B: 0.275.
        /// </summary>
        static string Ranking(double weightOfA)
        {
            return "A: " + weightOfA.ToString("0.####") + "\nB: " + (1 - weightOfA).ToString("0.####");
        }

        // E1 (weight 3): Cost:Quality 3, A:B 4 under Cost and 1 under Quality: A = .75 * .8 + .25 * .5 = .725.
        // E2 (weight 1): 1, 1 and 1/4: A = .5 * .5 + .5 * .2 = .35. Their weights become .75 and .25.
        static readonly double[] ByHand =
        {
            Final(Math.Pow(3, .75), Math.Pow(4, .75), Math.Pow(.25, .25)),
            Final(.75 * 3 + .25, .75 * 4 + .25, .75 + .25 * .25),
            Math.Pow(.725, .75) * Math.Pow(.35, .25) / (Math.Pow(.725, .75) * Math.Pow(.35, .25) + Math.Pow(.275, .75) * Math.Pow(.65, .25)),
            .75 * .725 + .25 * .35
        };

        // The chosen experts make the group result and the result details (E3, never calculated, left
        // out: Cost's weight is the mean of E1's .75 and E2's .5); all experts, ticked when the window
        // opens and so with no choice to make, enables all again.
        [Fact]
        public void TwoOfThreeChosenExpertsMakeTheGroupResultAndItsDetails()
        {
            // E3 alone would give A 0.1 * 0.1 + 0.9 * 0.9 = 0.82, so leaving it out is what keeps
            // the result at ByHand[3].
            Cars(new double[] { 3, 1, 1 }, new[] { 3, 4, 1 }, new[] { 1, 1, -4 }, new[] { -9, -9, 9 });
            Answer(f => f is FormGroupDetailSetting, delegate(Form form)
            {
                // Unticking show-all opens the choice; E1 and E2 are then added to the chosen
                // list.
                Find<CheckBox>(form, "CheckBoxShowAll").Checked = false;
                Find<ListBox>(form, "ListBoxAllUser").SetSelected(0, true);
                Find<ListBox>(form, "ListBoxAllUser").SetSelected(1, true);
                Find<Button>(form, "ButtonAdd").PerformClick();
                Find<Button>(form, "ButtonOK").PerformClick();
            });
            Group(1).PerformClick();
            // Aggregation 3 averages the final weights with the chosen experts' weights
            // renormalised: 3 and 1 become .75 and .25, so A = .75 * .725 + .25 * .35 = .63125.
            Calculate(3);
            Assert.Equal(new[] { Ranking(ByHand[3]) }, messages);
            // Only the chosen experts are calculated, so E3 has no calculated matrices.
            Assert.Null(Expert(2).MatrixCalculate);
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&C")).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Contains("&details")).PerformClick();
            using (FormResultDetail detail = Application.OpenForms.OfType<FormResultDetail>().Single())
                Assert.Equal(new[] { "Cost", "0.625" }, ((ListView)detail.Controls.Find("EKYa4kfvx3", true).Single()).Groups.Cast<ListViewGroup>()
                    .Single(g => g.Header == ResultDetail.MiddleGroupHeaderPre + "1" + ResultDetail.MiddleGroupHeaderPost).Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
            bool choosable = true;
            // choosable starts true, so the assertion fails if the window never opens.
            Answer(f => f is FormGroupDetailSetting, delegate(Form form)
            {
                choosable = Find<GroupBox>(form, "GroupBoxSelectUsers").Enabled;
                Find<Button>(form, "ButtonOK").PerformClick();
            });
            Group(1).PerformClick();
            Assert.False(choosable);
            Assert.True(Ahp.MainDoc.Experts.Cast<Expert>().All(e => e.Enable));
        }

        [Fact]
        public void AnEmptyChoiceOfExpertsIsRefused()
        {
            Cars(new double[] { 1, 1 }, new[] { 3, 4, 1 }, new[] { 1, 1, -4 });
            bool open = false;
            // OK with show-all unticked and nobody chosen is refused by a message, and the window
            // stays open until closed here.
            Answer(f => f is FormGroupDetailSetting, delegate(Form form)
            {
                Find<CheckBox>(form, "CheckBoxShowAll").Checked = false;
                messages.AddRange(AhpCtrlTests.Messages(Find<Button>(form, "ButtonOK").PerformClick));
                open = form.Visible;
                form.Close();
            });
            Group(1).PerformClick();
            Assert.Equal(new[] { "Não é possível a opção Nenhum" }, messages);
            Assert.True(open);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void TheGroupCalculationShowsItsProgressThenTheRankingOfEachAggregation(int aggregation)
        {
            // Two experts, each with three matrices.
            Cars(new double[] { 3, 1 }, new[] { 3, 4, 1 }, new[] { 1, 1, -4 });
            FormGroupProgress progress = FormGroupProgress.GetInstance();
            List<int> experts = new List<int>(), matrices = new List<int>();
            ProgressBar expertBar = Find<ProgressBar>(progress, "barProgressExpert"), matrixBar = Find<ProgressBar>(progress, "barProgressMatrix");
            // Each bar value is recorded whenever the bar is invalidated.
            InvalidateEventHandler expertShown = delegate { experts.Add(expertBar.Value); }, matrixShown = delegate { matrices.Add(matrixBar.Value); };
            expertBar.Invalidated += expertShown;
            matrixBar.Invalidated += matrixShown;
            Calculate(aggregation);
            // The handlers come off because the progress window comes from GetInstance and can
            // outlive this test.
            expertBar.Invalidated -= expertShown;
            matrixBar.Invalidated -= matrixShown;
            // Zeros are dropped and repeats merged: two experts give 50 then 100, and three
            // matrices give 33, 66 and 100, with 1/3 and 2/3 cut to whole percentages.
            Assert.Equal(new[] { 50, 100 }, experts.Where(v => v > 0).Distinct());
            Assert.Equal(new[] { 33, 66, 100 }, matrices.Where(v => v > 0).Distinct());
            Assert.False(progress.Visible);
            // By index, ByHand combines the judgements by weighted geometric mean (0) or weighted
            // arithmetic mean (1) before the model is calculated, or combines each expert's final
            // weights by normalised weighted geometric mean (2) or weighted arithmetic mean (3).
            // With 1, Cost:Quality becomes .75 * 3 + .25 * 1 = 2.5.
            Assert.Equal(new[] { Ranking(ByHand[aggregation]) }, messages);
        }

        [Fact]
        public void WithoutExpertsTheGroupCalculationSaysSo()
        {
            // No weights and no answer rows, so the document has no experts at all.
            Cars(new double[0]);
            Calculate(0);
            Assert.Equal(new[] { ExpertRelative.NoExpertEnabled }, messages);
        }

        [Fact]
        public void TheGroupTakesTheEditionsNumberOfExperts()
        {
            // Six experts are saved, but opening keeps MaxExpertNumber of them, five as the
            // progress text shows, and raises a message box collected here.
            messages.AddRange(AhpCtrlTests.Messages(() => Cars(new double[] { 1, 1, 1, 1, 1, 1 }, Enumerable.Repeat(new[] { 3, 4, 1 }, 6).ToArray())));
            Assert.Equal(Ahp.MainDoc.MaxExpertNumber, Ahp.MainDoc.Experts.Count);
            Calculate(0);
            Assert.Equal("Expert 5/5: E5", FormGroupProgress.GetInstance().ExpertProgressText);
            // messages[0] is the box from opening; every expert answered alike, so the ranking is
            // one expert's own A = .725.
            Assert.Equal(Ranking(.725), messages[1]);
        }

        [Fact]
        public void AnInconsistentExpertIsFlaggedAndTheTickedOptionsDecide()
        {
            // E2 left A:C out; E3 is inconsistent (A > B > C > A). Check consistency off, adjusting on.
            Three(new[] { 2, 4, 2 }, new[] { 3, 0, 2 }, new[] { 5, -3, 5 });
            // Both options are set before the preprocessing window opens.
            Group(3).PerformClick();
            Group(4).PerformClick();
            GridRow inconsistent = null, missing = null;
            List<bool> enter = new List<bool>();
            GroupCalcPreProcessResult result = GroupCalcPreProcessResult.Failed;
            int method = -1;
            Answer(f => f is FormDataProcessBeforeGroupCalc, delegate(Form form)
            {
                // E3's loop A > B > C > A gives the only inconsistency row and E2's missing A:C
                // the only missing-data row; E1, with 2 * 2 = 4, is in neither.
                inconsistent = Rows(form, "grid_summary_message").Single();
                missing = Rows(form, "grid_data").Single();
                Button button = Find<Button>(form, "button_enter");
                // Enter is sampled at opening, after ticking the override box, and after also
                // ticking the second box and choosing fill method 1; only the last is expected
                // enabled.
                enter.Add(button.Enabled);
                Find<CheckBox>(form, "cbx_or_override").Checked = true;
                enter.Add(button.Enabled);
                Find<CheckBox>(form, "checkbox_fs").Checked = true;
                Find<ComboBox>(form, "comboBoxEx_gc_select").SelectedIndex = 1;
                enter.Add(button.Enabled);
                button.PerformClick();
                // Read after enter is pressed, so they hold the choices the window returns.
                result = ((FormDataProcessBeforeGroupCalc)form).Result;
                method = ((FormDataProcessBeforeGroupCalc)form).GlobalFillMethod;
            });
            Group(5).PerformClick();
            Assert.Equal(new object[] { "E3", "Goal" }, new[] { 0, 1 }.Select(i => inconsistent.Cells[i].Value));
            Assert.Equal(Color.Red, inconsistent.Cells[3].CellStyles.Default.TextColor);
            Assert.Equal(new object[] { "E2", "Goal", "As40924C", "2" }, new[] { 0, 1, 2, 4 }.Select(i => missing.Cells[i].Value));
            Assert.Equal(new[] { false, false, true }, enter);
            Assert.Equal(GroupCalcPreProcessResult.GlobalFillAndAdjustMatrix, result);
            Assert.Equal(1, method);
        }

        [Theory]
        [InlineData(new[] { 5, -3, 5 }, false)]
        [InlineData(new[] { 9, 9, -9 }, true)]
        public void CheckOnlyLetsOnlyOrderConsistentExpertsThrough(int[] answers, bool enter)
        {
            // Both inconsistent (CR > 0.1): A > B > C > A breaks the order, A > C > B keeps it.
            Three(new[] { 2, 4, 2 }, answers);
            string expert = null;
            // The starting values are the opposite of those expected, so the assertions fail if
            // the window is never answered.
            bool adjust = true, enabled = !enter;
            Answer(f => f is FormDataProcessBeforeGroupCalc, delegate(Form form)
            {
                // E1 (2, 4, 2) is consistent, so E2 is the only expert listed.
                expert = (string)Rows(form, "grid_summary_message").Single().Cells[0].Value;
                // With neither option clicked, the adjusting box is expected to be hidden.
                adjust = Find<CheckBox>(form, "cbx_or_override").Visible;
                enabled = Find<Button>(form, "button_enter").Enabled;
                form.Close();
            });
            Group(5).PerformClick();
            Assert.Equal("E2", expert);
            Assert.False(adjust);
            // 9, 9, -9 makes A:B 9, A:C 9 and C:B 9, an order A > C > B that holds; 5, -3, 5 lets
            // C beat A, so no order holds and enter stays disabled.
            Assert.Equal(enter, enabled);
        }
    }
}
