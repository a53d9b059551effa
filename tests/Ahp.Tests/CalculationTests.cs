/*
 * Checks the AHP arithmetic against hand-worked values, both through the main window and on
 * matrices built directly. Model builds a goal over three criteria and two alternatives in a shown
 * form, and writes judgements into the Doc's matrices. The menu and Calculate tests then read the
 * ranked results, CRs and message texts. The later tests skip the form and build Doc matrices over
 * fixed shape IDs, cast them to calculation matrices, and compare eigenvector weights, λmax, CI,
 * CR and consistency states with closed forms. Tolerance lets sequences of doubles be compared
 * within a bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AssistantCtrl;
using MatrixInputCtrls;
using Netron.GraphLib;
using Xunit;
using Kind = FormulationAndSchemeCtrl.TSSchemeFrom;

namespace Ahp.Tests
{
    public class CalculationTests : IDisposable
    {
        MainForm form;
        AhpCtrl.AhpCtrl ahp;
        Shape goal;
        Shape[] c, ab;

        public void Dispose()
        {
            // The Doc-only tests never open a form, so it can still be null here.
            if (form != null)
                form.Dispose();
        }

        // In the main window: a goal over three criteria, each over alternatives A and B, the
        // matrix panel opened and the judgements of the goal's matrix (C1/C2, C1/C3, C2/C3) and of
        // the criteria's (A/B) entered in the Doc's matrices; -1 leaves a pair unjudged.
        void Model(int[] criteria, params int[] alternatives)
        {
            // The free edition (-1), as in AhpCtrlTests.
            form = new MainForm(-1);
            form.Show();
            ahp = form.Controls.OfType<AhpCtrl.AhpCtrl>().Single();
            goal = ahp.AddItem(Kind.TopText, "Goal");
            c = new[] { "C1", "C2", "C3" }.Select(t => ahp.AddItem(Kind.MiddleText, t)).ToArray();
            ab = new[] { "A", "B" }.Select(t => ahp.AddItem(Kind.BottomText, t)).ToArray();
            foreach (Shape criterion in c)
            {
                ahp.Connect(goal, criterion);
                ahp.Connect(criterion, ab[0]);
                ahp.Connect(criterion, ab[1]);
            }
            ahp.ShowMatrixPanel();
            JudgementMatrixs jms = ahp.MainDoc.Matrixs;
            // The matrices exist only after the matrix panel has been shown, which is why
            // ShowMatrixPanel runs first.
            jms.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c[0].ShapeID, c[1].ShapeID, criteria[0]);
            jms.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c[0].ShapeID, c[2].ShapeID, criteria[1]);
            jms.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c[1].ShapeID, c[2].ShapeID, criteria[2]);
            // Each criterion's matrix has the single pair A/B, so one value per criterion is
            // enough.
            for (int i = 0; i < 3; i++)
                jms.GetMatrixByUpperShapeID(c[i].ShapeID).SetRelative(ab[0].ShapeID, ab[1].ShapeID, alternatives[i]);
        }

        [Fact]
        public void TheCalculateMenuRanksTheAlternativesOfTheModelAndShowsEachMatrixCR()
        {
            // The model of the test below: the alternatives' weights are A = 0.75 w1 + w2 / 3 + 0.5 w3, B = 1 - A.
            Model(new[] { 2, 8, 2 }, 3, -2, 1);
            // The row geometric means of the goal matrix with 2, 8, 2: (1 * 2 * 8)^(1/3), (1/2 * 1
            // * 2)^(1/3) = 1 and (1/8 * 1/2 * 1)^(1/3).
            double[] gm = { Math.Pow(16, 1.0 / 3), 1, Math.Pow(1.0 / 16, 1.0 / 3) };
            double[] w = gm.Select(g => g / gm.Sum()).ToArray();
            // t = (a13 / (a12 * a23))^(1/3) = (8 / 4)^(1/3). A's share is 3/4 under C1, 1/3 under
            // C2 (B twice A) and 1/2 under C3.
            double t = Math.Pow(2, 1.0 / 3), a = w[0] * 0.75 + w[1] / 3 + w[2] * 0.5;
            // Clicks the first item of the menu whose text holds "&C". The one result box it shows
            // is captured and closed.
            List<string> messages = AhpCtrlTests.Messages(form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&C")).DropDownItems[0].PerformClick);

            Assert.Equal(new[] { "A", "B" }, ahp.CalcResults.Select(p => p.Text));
            Assert.Equal(new[] { a, 1 - a }, ahp.CalcResults.Select(p => p.Value), new Tolerance(1e-4));
            Assert.Equal(w, ahp.MiddleLayWeightsResult.Single().Select(p => p.Value), new Tolerance(1e-4));
            // λmax - 3 = t + 1/t - 2. Dividing by n - 1 = 2 gives CI, and dividing by 0.58 gives
            // CR.
            Assert.Equal((t + 1 / t - 2) / 2 / 0.58, ahp.CalcJudgeMatrixs.GetMatrixByShapeID(goal.ShapeID).CR, 4);
            // The box lists each alternative with its weight to four places, then a blank line and
            // each matrix's CR, the goal first.
            string shown = "\nA  " + a.ToString("0.0000") + "\nB  " + (1 - a).ToString("0.0000") + "\n\nGoal  CR = " + ahp.CalcJudgeMatrixs[0].CR.ToString("0.0000");
            Assert.Contains(shown + "\nC1  CR = 0.0000\nC2  CR = 0.0000\nC3  CR = 0.0000", messages.Single());
        }

        [Theory]
        [InlineData(5, -3, 5, 2)]
        [InlineData(2, 8, 2, -1)]
        public void AnInconsistentOrIncompleteMatrixStopsTheCalculationWithItsMessage(int c12, int c13, int c23, int ab3)
        {
            Model(new[] { c12, c13, c23 }, 3, -2, ab3);
            bool calculated = true;
            // Calculate returns false, and its one box gives the reason.
            List<string> messages = AhpCtrlTests.Messages(() => calculated = ahp.Calculate());
            Assert.False(calculated);
            // No results are kept from a calculation that failed.
            Assert.Null(ahp.CalcJudgeMatrixs);
            // a12 = 5, a13 = 1/3, a23 = 5: λmax ≈ 5.45, CR = (λmax - 3) / 2 / 0.58 (AnInconsistentMatrixFailsTheTest below).
            Assert.Equal(ab3 == -1 ? MatrixCheckFaildMsg.ScaleOfValueLackNeedAutoFill + "\nC3" : ChangePageFailedMsg.NonConsistentMatrix + "\nGoal: CR = 2.1158", messages.Single());
        }

        [Fact]
        public void TheWeightsOfASubTreeFollowTheSpecialWeightsOfItsMatrix()
        {
            Model(new[] { 2, 8, 2 }, 3, -2, 1);
            // Under C1 alone, A:B = 3 gives 3/4 and 1/4.
            Assert.Equal(new[] { 0.75, 0.25 }, ahp.CalWeighingForSubTree(c[0].ShapeID, false, false, false, -1L, null).FinalResults.Cast<ResultItem>().Select(r => r.Value), new Tolerance(1e-8));
            // All the goal's weight on C2, where B is twice A: B comes first.
            List<ShapeIDWeightPair> pairs = new List<ShapeIDWeightPair> { new ShapeIDWeightPair(c[0].ShapeID, 0), new ShapeIDWeightPair(c[1].ShapeID, 1), new ShapeIDWeightPair(c[2].ShapeID, 0) };
            // With the goal's weight given wholly to C2, the result is C2's own split: 1/3 for A
            // and 2/3 for B.
            ResultItem[] results = ahp.CalWeighingForSubTree(goal.ShapeID, false, false, true, goal.ShapeID, pairs).FinalResults.Cast<ResultItem>().ToArray();
            Assert.Equal(new[] { "A", "B" }, results.Select(r => r.Text));
            Assert.Equal(new[] { 1.0 / 3, 2.0 / 3 }, results.Select(r => r.Value), new Tolerance(1e-8));
        }

        ToolStripItem MatrixMenu(int item)
        {
            // The drop-down of the menu whose text holds "&M". Item 1 fills missing judgements and
            // item 2 adjusts an inconsistent matrix.
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&M")).DropDownItems[item];
        }

        JudgementMatrix GoalMatrix { get { return ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID); } }

        [Fact]
        public void TheMatrixMenuFillsTheMissingJudgementOfTheMatrixShownThenTheModelIsCalculated()
        {
            // C1 = 2 C2 = 4 C3 when consistent; C1/C3 is missing.
            Model(new[] { 2, -1, 2 }, 3, -2, 1);
            // The box asks first, and the Yes answer lets the fill go on.
            Assert.Equal(new[] { MatrixCheckFaildMsg.IfGenerateLackMatrix }, AhpCtrlTests.Messages(MatrixMenu(1).PerformClick, DialogResult.Yes));
            // Index 1 in upper-triangle order is C1/C3.
            RelativeImportance filled = GoalMatrix.GetRelativeByIndex(1);
            Assert.True(filled.IsDirectValue && GoalMatrix.IsGenLackValue);
            // A consistent fill would be 2 * 2 = 4. The filled value is only required to lie
            // between 3 and 5.
            Assert.InRange(double.Parse(filled.RelativeValueDirect), 3, 5);
            MatrixInput panel = ahp.Controls.OfType<Panel>().Single().Controls.OfType<MatrixInput>().Single();
            // The filled value is shown in row C1 under the column of C3.
            Assert.Equal(filled.RelativeValueDirect, panel.Controls.OfType<GlacialComponents.Controls.GlacialList>().Single().Items[0].SubItems[3].Text);
            // With the gap filled, Calculate succeeds and shows nothing.
            Assert.Empty(AhpCtrlTests.Messages(() => Assert.True(ahp.Calculate())));
        }

        [Fact]
        public void TheMatrixMenuAdjustsAnInconsistentMatrixUntilItPassesThenTheModelIsCalculated()
        {
            Model(new[] { 5, -3, 5 }, 3, -2, 1);
            // The adjustment runs without any box.
            Assert.Empty(AhpCtrlTests.Messages(MatrixMenu(2).PerformClick));
            // Every pair is rewritten as a typed value, and CR falls below the 0.1 threshold.
            Assert.True(GoalMatrix.IsAdjustMatrix && GoalMatrix.RelativeMatrix.Cast<RelativeImportance>().All(r => r.IsDirectValue));
            Assert.True(((JudgeMatrix)GoalMatrix).CR < 0.1);
            // The list beside the grid shows the typed-in values, which lie between the scale's grades.
            DetailInput detail = ahp.Controls.OfType<Panel>().Single().Controls.OfType<DetailInput>().Single();
            // Each typed value is shown as CannotConfirm in the detail list.
            Assert.All(detail.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>(), i => Assert.Equal(MatrixScalarDetail.CannotConfirm, i.SubItems[1].Text));
            Assert.Empty(AhpCtrlTests.Messages(() => Assert.True(ahp.Calculate())));
        }

        [Theory]
        [InlineData(-1, -1, 1, 0)]
        [InlineData(-1, 2, 1, 1)]
        [InlineData(-1, 2, 2, 2)]
        [InlineData(8, 2, 2, 3)]
        public void TheMatrixMenuRefusesTooFewJudgementsToFillAnIncompleteOrConsistentMatrixToAdjustAndANoToFill(int c13, int c23, int item, int text)
        {
            Model(new[] { 2, c13, c23 }, 3, -2, 1);
            // The cases, in order: two of three pairs missing, so filling is refused. One missing
            // pair, so the fill question is asked, but Messages closes the box without a Yes.
            // Adjusting an incomplete matrix is refused. A consistent matrix (2 * 2 = 4 against 8)
            // cannot be adjusted.
            string[] texts = { MatrixCheckFaildMsg.ScaleOfValueLackCannotAutoFill, MatrixCheckFaildMsg.IfGenerateLackMatrix, MatrixCheckFaildMsg.ScaleOfValueLackNeedAutoFill, AdjustOrFillFailedMessage.AccpetableMatrixCannotAdjust };
            Assert.Equal(new[] { texts[text] }, AhpCtrlTests.Messages(MatrixMenu(item).PerformClick));
            // In no case has the matrix been filled, adjusted or given a typed value.
            Assert.False(GoalMatrix.IsAdjustMatrix || GoalMatrix.IsGenLackValue || GoalMatrix.RelativeMatrix.Cast<RelativeImportance>().Any(r => r.IsDirectValue));
        }

        [Fact]
        public void ThePsoMethodWeighsCloseToTheEigenvector()
        {
            Model(new[] { 2, 8, 2 }, 3, -2, 1);
            // The first run uses the default method, taken as the eigenvector result that PSO is
            // compared with.
            Assert.True(ahp.Calculate());
            double[] em = ahp.MiddleLayWeightsResult.Single().Select(p => p.Value).ToArray();
            ahp.MatrixCalcMethod = MatrixCalcMethod.PSO;
            Assert.True(ahp.Calculate());
            Assert.Equal(em, ahp.MiddleLayWeightsResult.Single().Select(p => p.Value), new Tolerance(0.01));
        }

        /// <summary>
        /// Shape IDs for the Doc-only matrices, with no shapes behind them. 1 is the goal, 2 to 4
        /// are the criteria and 5 and 6 are the alternatives.
        /// </summary>
        const long Goal = 1, A = 5, B = 6;
        static readonly long[] Criteria = { 2, 3, 4 };

        // A judgement matrix of the Doc over the given lower shapes, with the judgements of the
        // upper triangle row by row (1-9 scale, negative = reciprocal).
        static JudgementMatrix Matrix(long upper, long[] lower, params int[] relatives)
        {
            // relatives must hold n(n-1)/2 values. For three lower shapes they fill (0,1), (0,2)
            // and (1,2) in that order.
            JudgementMatrix jm = new JudgementMatrix(upper, new ArrayList(lower));
            int k = 0;
            for (int i = 0; i < lower.Length; i++)
                for (int j = i + 1; j < lower.Length; j++)
                    jm.SetRelative(lower[i], lower[j], relatives[k++]);
            return jm;
        }

        static double[] Weights(JudgeMatrix jm)
        {
            // The weights in the order of the matrix's lower shapes.
            return Enumerable.Range(0, jm.LowerShapeCount).Select(jm.GetWeightinessScaleByIndex).ToArray();
        }

        [Fact]
        public void AModelOfThreeCriteriaAndTwoAlternativesIsRankedByItsGlobalWeights()
        {
            // Goal: C1 = 2 C2, C1 = 8 C3, C2 = 2 C3; alternatives A:B = 3, 1/2 and 1 under C1..C3.
            JudgeMatrix goal = (JudgeMatrix)Matrix(Goal, Criteria, 2, 8, 2);
            JudgeMatrix[] crit = { (JudgeMatrix)Matrix(2, new[] { A, B }, 3), (JudgeMatrix)Matrix(3, new[] { A, B }, -2), (JudgeMatrix)Matrix(4, new[] { A, B }, 1) };

            // By hand: for a 3x3 reciprocal matrix the eigenvector is the row geometric mean and
            // λmax = 1 + t + 1/t with t = (a13 / (a12 a23))^(1/3) = 2^(1/3).
            double[] gm = { Math.Pow(16, 1.0 / 3), 1, Math.Pow(1.0 / 16, 1.0 / 3) };
            double[] w = gm.Select(g => g / gm.Sum()).ToArray();
            double t = Math.Pow(2, 1.0 / 3), lambda = 1 + t + 1 / t, ci = (lambda - 3) / 2;
            // CalWeightiness returns the matrix's CI, here (λmax - 3) / 2.
            Assert.Equal(ci, goal.CalWeightiness(false, 2, MatrixCalcMethod.EM, 1e-10), 8);
            for (int i = 0; i < 3; i++)
                Assert.Equal(w[i], goal.GetWeightinessScaleByShapeID(Criteria[i]), 8);
            Assert.Equal(lambda, goal.LambdaMax, 8);
            Assert.Equal(ci / 0.58, goal.CR, 8);
            Assert.Equal(MatrixConsistentState.Consistent, goal.ConsistentState);
            Assert.Equal(new[] { 0.75, 0.25 }, Weights(crit[0]), new Tolerance(1e-8));
            Assert.Equal(new[] { 1.0 / 3, 2.0 / 3 }, Weights(crit[1]), new Tolerance(1e-8));
            Assert.Equal(new[] { 0.5, 0.5 }, Weights(crit[2]), new Tolerance(1e-8));

            TreeView tv = new TreeView();
            TreeNode root = tv.Nodes.Add("Goal");
            root.Tag = Goal;
            foreach (long c in Criteria)
            {
                TreeNode node = root.Nodes.Add("C" + c);
                node.Tag = c;
                node.Nodes.Add("A").Tag = A;
                node.Nodes.Add("B").Tag = B;
            }
            // The tree mirrors the model the same way the control's tree does, with each node's
            // Tag holding its shape ID. The four matrices are the goal's and the three criteria's.
            JudgeMatrixs jms = new JudgeMatrixs(4, Goal, tv, new[] { A, B });
            jms.AddMatrix(goal);
            foreach (JudgeMatrix jm in crit)
                jms.AddMatrix(jm);
            // Combines each criterion's local weights by the goal's weights into the global
            // weights of A and B.
            jms.CalculateTheFinalResult();

            ResultItem[] results = jms.FinalResults.Cast<ResultItem>().ToArray();
            // Results come back in the order A, B.
            Assert.Equal(new[] { A, B }, results.Select(r => r.ShapeID));
            Assert.Equal(w[0] * 0.75 + w[1] / 3 + w[2] * 0.5, results[0].Value, 8);
            Assert.Equal(1, results.Sum(r => r.Value), 8);
        }

        [Fact]
        public void AnInconsistentMatrixFailsTheTest()
        {
            // a12 = 5, a13 = 1/3, a23 = 5: t = (1/75)^(1/3), λmax = 1 + t + 1/t ≈ 5.45.
            JudgeMatrix jm = (JudgeMatrix)Matrix(Goal, Criteria, 5, -3, 5);
            double t = Math.Pow(1.0 / 75, 1.0 / 3);
            Assert.Equal(1 + t + 1 / t, jm.LambdaMax, 6);
            Assert.True(jm.CR > 0.1);
            Assert.Equal(MatrixConsistentState.NoConsistent, jm.ConsistentState);
        }

        [Fact]
        public void ValuesAreReciprocalAndTypedValuesAreReadAsWritten()
        {
            JudgementMatrix source = Matrix(Goal, Criteria, -4, 3, 7);
            // Marks 3/4 as a typed value, so the text "5/2" is read in place of the scale value 7.
            source.SetIsIsDirectValue(3, 4, true);
            source.SetRelativeValueDirect(3, 4, "5/2");
            JudgeMatrix jm = (JudgeMatrix)source;
            // A negative scale value means a reciprocal, so -4 gives 1/4.
            Assert.Equal(0.25, jm.GetMatrixValueByIndex(0, 1));
            Assert.Equal(3, jm.GetMatrixValueByIndex(0, 2));
            // 2.5 and not 7: the typed value overrides the scale value.
            Assert.Equal(2.5, jm.GetMatrixValueByIndex(1, 2));
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    Assert.Equal(1, jm.GetMatrixValueByIndex(i, j) * jm.GetMatrixValueByIndex(j, i), 12);
        }

        [Fact]
        public void SmallMatricesAreConsistentAndRandomIndexFollowsTheOrder()
        {
            // A Doc matrix of one lower shape has no pairs (Combination refuses n = 1, so it is set up by hand).
            JudgementMatrix single = new JudgementMatrix { UpperShpaeid = Goal, LowerShapesCount = 1, LowerShapeids = new ArrayList { A } };
            // For two lower shapes, a12 = 9 gives weights 9/10 and 1/10, and λmax is exactly n =
            // 2.
            JudgeMatrix one = (JudgeMatrix)single, two = (JudgeMatrix)Matrix(Goal, new[] { A, B }, 9);
            Assert.Equal(1, one.GetWeightinessScaleByShapeID(A));
            Assert.Equal(new[] { 0.9, 0.1 }, Weights(two), new Tolerance(1e-8));
            Assert.Equal(2, two.LambdaMax, 8);
            foreach (JudgeMatrix jm in new[] { one, two })
            {
                // The random index is 0 for one or two lower shapes, so CR is reported as 0 and
                // the state as not applicable.
                Assert.Equal(0, jm.AVGRandomityIndex);
                Assert.Equal(0, jm.CR);
                Assert.Equal(MatrixConsistentState.NA, jm.ConsistentState);
            }
            // The random index grows with the order: 0.58 for three lower shapes and 0.90 for
            // four.
            Assert.Equal(0.58, ((JudgeMatrix)Matrix(Goal, Criteria, 1, 1, 1)).AVGRandomityIndex);
            Assert.Equal(0.90, ((JudgeMatrix)Matrix(Goal, new long[] { 2, 3, 4, 5 }, 1, 1, 1, 1, 1, 1)).AVGRandomityIndex);
        }

        /// <summary>
        /// Compares doubles within eps so that Assert.Equal can check whole sequences of weights.
        /// </summary>
        class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            readonly double eps;
            public Tolerance(double eps) { this.eps = eps; }
            public bool Equals(double x, double y) { return Math.Abs(x - y) < eps; }
            /// <summary>
            /// A constant hash sends every pair to Equals, which is needed for a tolerance comparer
            /// because nearly equal values would otherwise hash apart.
            /// </summary>
            public int GetHashCode(double x) { return 0; }
        }
    }
}
