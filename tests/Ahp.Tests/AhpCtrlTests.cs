/*
 * Drives the main window's central hierarchy control the way a user would, and checks what it
 * keeps in its Doc, tree, matrices and message boxes. Each test opens a fresh shown MainForm
 * through Open, usually builds a goal-criteria-alternatives model with Build, and then acts on it.
 * Acts are either direct calls on the control or simulated mouse clicks on its grid, scale and
 * graph. Messages runs any act that may raise a modal box and returns the box texts, so refusals
 * can be asserted without blocking the test. Dispose closes the form and deletes the temporary
 * file that the save test writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using AhpCtrl.Document;
using AssistantCtrl;
using GlacialComponents.Controls;
using MatrixInputCtrls;
using Netron.GraphLib;
using Xunit;
using Kind = FormulationAndSchemeCtrl.TSSchemeFrom;

namespace Ahp.Tests
{
    public class AhpCtrlTests : IDisposable
    {
        /// <summary>
        /// Reaches the private instance field that holds a message box's text.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A unique temporary path per test instance, so tests running in parallel never share a
        /// saved model.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "ahpctrl-" + Guid.NewGuid().ToString("N") + ".ahpx");
        MainForm form;
        AhpCtrl.AhpCtrl ahp;
        Shape goal, a, b;
        Shape[] c;

        /// <summary>
        /// Called by xUnit after each test. Only the save test creates the file, and File.Delete
        /// does nothing when it is missing.
        /// </summary>
        public void Dispose()
        {
            form.Dispose();
            File.Delete(file);
        }

        // The main window of the given edition, shown, and its central control.
        void Open(int licenseType)
        {
            form = new MainForm(licenseType);
            form.Show();
            ahp = form.Controls.OfType<AhpCtrl.AhpCtrl>().Single();
        }

        // Goal, criteria and two alternatives, each criterion linked under the goal and over both alternatives.
        void Build(int criteria = 3)
        {
            // -1 opens the edition whose middle layer is capped, as the item-limit theory shows.
            // With three criteria, Build makes 3 links from the goal plus 6 links to the
            // alternatives, which is the 9 the save test counts.
            Open(-1);
            goal = ahp.AddItem(Kind.TopText, "Car");
            c = Enumerable.Range(1, criteria).Select(i => ahp.AddItem(Kind.MiddleText, "C" + i)).ToArray();
            a = ahp.AddItem(Kind.BottomText, "A");
            b = ahp.AddItem(Kind.BottomText, "B");
            foreach (Shape criterion in c)
            {
                ahp.Connect(goal, criterion);
                ahp.Connect(criterion, a);
                ahp.Connect(criterion, b);
            }
        }

        /// <summary>
        /// The model as a tree view, kept in step with the graph. Each node's Tag holds its shape's
        /// ShapeID as a long.
        /// </summary>
        TreeView Tree { get { return ahp.hierarchyModelCtrl.GlacialTreeView; } }

        // The tree as text: each node's shape text, colour name and lower nodes.
        static string Nodes(TreeNodeCollection nodes)
        {
            // Recurses into child nodes, so one level of A and B under C1 reads
            // "C1:Blue(A:Red,B:Red)".
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ForeColor.Name + (n.Nodes.Count > 0 ? "(" + Nodes(n.Nodes) + ")" : "")));
        }

        // The texts of the message boxes shown while act runs; each is closed at once (or given answer).
        internal static List<string> Messages(Action act, DialogResult answer = DialogResult.None)
        {
            List<string> texts = new List<string>();
            // A modal box runs its own message loop, so these ticks still fire every 50 ms while
            // act is blocked inside it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Matched by the type name of the framework's message box form, because only open
                // modal forms of that type are message boxes here.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                // The text is read before closing, so a box is counted once. Closing it ends the
                // modal loop, and act then goes on.
                texts.Add((string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box));
                // Closing gives the box no chosen answer. Setting DialogResult ends the modal loop
                // and makes the box return that answer to its caller.
                if (answer == DialogResult.None)
                    box.Close();
                else
                    box.DialogResult = answer;
            };
            timer.Start();
            act();
            // The timer is stopped after act returns, so a box shown later is not seen and would
            // block.
            timer.Dispose();
            return texts;
        }

        static void Click(Control control, float x, float y)
        {
            // Calls the protected mouse handlers directly, so no real cursor or focus is needed.
            MatrixInputTests.Mouse(control, "OnMouseDown", x, y);
            MatrixInputTests.Mouse(control, "OnMouseUp", x, y);
        }

        void Select(Shape shape)
        {
            // Clicks the centre of the shape on the model graph, which selects it.
            Click(ahp.ModelGraphic, shape.Location.X + shape.Width / 2, shape.Location.Y + shape.Height / 2);
        }

        T Part<T>() where T : Control
        {
            // The matrix parts sit in the control's single Panel. Single throws if a part is
            // missing or duplicated.
            return ahp.Controls.OfType<Panel>().Single().Controls.OfType<T>().Single();
        }

        [Fact]
        public void AHierarchyIsBuiltSavedAndOpenedAgain()
        {
            Build();
            // Criteria are blue and alternatives red, and each alternative appears once under
            // every criterion.
            string tree = "Car:Blue(C1:Blue(A:Red,B:Red),C2:Blue(A:Red,B:Red),C3:Blue(A:Red,B:Red))";
            Assert.Equal(tree, Nodes(Tree.Nodes));
            // The root node is tied back to the goal shape through its Tag.
            Assert.Equal(goal.ShapeID, (long)Tree.Nodes[0].Tag);
            Assert.Equal(new Color[] { ahp.MainDoc.TopColor, ahp.MainDoc.MidColor, ahp.MainDoc.BottomColor }, new[] { goal, c[0], a }.Select(s => s.ShapeColor));
            Assert.Equal(new[] { "FuzzyComprehensiveEvaluation.Ellipse", "FuzzyComprehensiveEvaluation.Rectangle", "FuzzyComprehensiveEvaluation.Diamond" }, new[] { goal, c[0], a }.Select(s => s.GetType().FullName));
            ahp.SaveFileAs(file);
            // NewFile must empty the tree, or the reopened tree could come from memory and not
            // from the file.
            ahp.NewFile();
            Assert.Empty(Tree.Nodes);
            ahp.OpenFile(file);
            Assert.Equal(tree, Nodes(Tree.Nodes));
            Assert.Equal(9, ahp.ModelGraphic.Connections.Count);
        }

        [Fact]
        public void ALinkIntoTheGoalAndAModelOfTooFewElementsAreRefused()
        {
            Open(-1);
            goal = ahp.AddItem(Kind.TopText, "Car");
            Shape criterion = ahp.AddItem(Kind.MiddleText, "C1");
            // A criterion may not be the upper end of a link into the goal. The link is refused
            // with a box and nothing is added.
            Assert.Equal(new[] { ConnectionFailedMsg.TopAsFrom }, Messages(() => ahp.Connect(criterion, goal)));
            Assert.Empty(ahp.ModelGraphic.Connections);
            // Two shapes are too few for a model, so the matrix panel stays hidden.
            Assert.Equal(new[] { ModelCheckFailedMsg.LessShapes }, Messages(ahp.ShowMatrixPanel));
            Assert.False(Part<MatrixInput>().Visible);
        }

        [Fact]
        public void JudgementsEnteredInTheMatrixAreStoredWithTheConsistencyAndTheWorstPair()
        {
            Build();
            ahp.ShowMatrixPanel();
            MatrixInput matrix = Part<MatrixInput>();
            GlacialList grid = matrix.Controls.OfType<GlacialList>().Single();
            CompareScaleCtrl scale = matrix.Controls.OfType<CompareScaleCtrl>().Single();
            // Cell (row, column) of the grid, then the level on the scale: 9 at its left end, 1 in the middle.
            foreach (int[] judgement in new[] { new[] { 0, 2, 3 }, new[] { 0, 3, 5 }, new[] { 1, 3, 2 } })
            {
                // For judgement {0, 2, 3}, the click lands at x = 199 + 66 + 33 = 298 and y = 19 +
                // 0 + 9 = 28.
                Click(grid, 199 + (judgement[1] - 1) * 66 + 33, 19 + judgement[0] * 19 + 9);
                // For level 3, x = 14 + 6 * (Width - 28) / 16, the sixth of the 16 equal steps
                // from the left end.
                Click(scale, 14 + (9 - judgement[2]) * (scale.Width - 28) / 16, 50);
            }
            JudgementMatrix jm = ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID);
            // The pairs are stored in upper-triangle order C1/C2, C1/C3, C2/C3. Judgements 3, 5
            // and 2 are nearly consistent (3 * 2 = 6 against 5), so CR starts with 0.00.
            Assert.Equal(new[] { 3, 5, 2 }, jm.RelativeMatrix.Cast<RelativeImportance>().Select(r => r.Relative));
            Assert.StartsWith("CR = 0.00", Part<Label>().Text);
            Assert.EndsWith(MatrixConsistent.Consistence, Part<Label>().Text);

            // C2 over C3 turned to 1/5: C1 > C2 > C3 > C1 is no longer consistent.
            Click(grid, 199 + 2 * 66 + 33, 19 + 19 + 9);
            // Step 12 is four steps past the middle 1. Step 9 would be 1/2, so step 12 is 1/5,
            // stored as -5.
            Click(scale, 14 + 12 * (scale.Width - 28) / 16, 50);
            Assert.Equal(-5, jm.GetRelative(c[1].ShapeID, c[2].ShapeID));
            Assert.EndsWith(MatrixConsistent.NotConsistence, Part<Label>().Text);
            // Exactly one cell of the grid is tinted this red once the matrix is inconsistent.
            Assert.Single(grid.Items.Cast<GLItem>().SelectMany(i => i.SubItems.Cast<GLSubItem>()), s => s.BackColor == Color.FromArgb(255, 166, 166));
        }

        [Fact]
        public void AGridDrawnAnewTakesAJudgementOnlyInACellClickedOnIt()
        {
            Build();
            ahp.ShowMatrixPanel();
            MatrixInput matrix = Part<MatrixInput>();
            GlacialList grid = matrix.Controls.OfType<GlacialList>().Single();
            CompareScaleCtrl scale = matrix.Controls.OfType<CompareScaleCtrl>().Single();
            // Row 0, second judgement column: the goal's C1/C2 cell. Step 6 then stores 3.
            Click(grid, 199 + 66 + 33, 19 + 9);
            Click(scale, 14 + 6 * (scale.Width - 28) / 16, 50);
            // Showing the panel again redraws the grid with no cell chosen, so the click at step 1
            // (level 8) is not stored.
            ahp.ShowMatrixPanel();
            Click(scale, 14 + 1 * (scale.Width - 28) / 16, 50);
            // Selecting C1 on the graph switches the grid to C1's matrix over A and B.
            Select(c[0]);
            Assert.Equal("A", grid.Columns[1].Text);
            Click(scale, 14 + 2 * (scale.Width - 28) / 16, 50);
            // With no cell chosen the scale is disabled, so the click at step 2 changes nothing.
            // The goal's C1/C2 keeps the 3 entered before the redraw.
            Assert.False(scale.Enabled);
            Assert.Equal(3, ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID).GetRelative(c[0].ShapeID, c[1].ShapeID));
            Click(grid, 199 + 66 + 33, 19 + 9);
            // Once a cell in C1's grid is clicked, step 4 (level 5) is stored as A over B.
            Click(scale, 14 + 4 * (scale.Width - 28) / 16, 50);
            Assert.Equal(5, ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(c[0].ShapeID).GetRelative(a.ShapeID, b.ShapeID));
        }

        [Theory]
        [InlineData(-1, false)]
        [InlineData(1, true)]
        public void TheItemsOfALayerStopAtTheLimitOfTheFreeEdition(int licenseType, bool accepted)
        {
            Open(licenseType);
            // Fills the middle layer exactly to the free limit, so the next item is the first one
            // over it.
            for (int i = 0; i < AmountRestrict.FreeMaxItemsNumberOfMidLay; i++)
                ahp.AddItem(Kind.MiddleText, "C" + i);
            Shape shape = null;
            // The added item is captured from inside the act. It stays null when the free edition
            // refuses it with a box.
            List<string> messages = Messages(() => shape = ahp.AddItem(Kind.MiddleText, "One more"));
            Assert.Equal(accepted, shape != null);
            Assert.Equal(accepted ? new string[0] : new[] { ModelCheckFailedMsg.TooManyMidLayItems }, messages);
            Assert.Equal(AmountRestrict.FreeMaxItemsNumberOfMidLay + (accepted ? 1 : 0), ahp.ModelGraphic.Shapes.Count);
        }

        [Fact]
        public void ALinkOutOfAnAlternativeOrBetweenLinkedElementsIsRefused()
        {
            Build(2);
            // An alternative may not be the upper end of a link.
            Assert.Equal(new[] { ConnectionFailedMsg.BottomAsTo }, Messages(() => ahp.Connect(a, c[0])));
            // Build(2) already linked the goal to C1, and C1 to C2 is new. C2 to C1 reverses that
            // new link, which is also refused as a duplicate.
            Assert.Equal(new[] { ConnectionFailedMsg.DuplicatedConnection, ConnectionFailedMsg.DuplicatedConnection },
                Messages(() => { ahp.Connect(goal, c[0]); ahp.Connect(c[0], c[1]); ahp.Connect(c[1], c[0]); }));
            // Six links from Build(2) plus the one accepted C1 to C2 link.
            Assert.Equal(7, ahp.ModelGraphic.Connections.Count);
        }

        // Each case edits the model of Build(2) and names the message of its check.
        public static IEnumerable<object[]> Models()
        {
            Func<AhpCtrlTests, string> ok = t => ModelCheckFailedMsg.ModelOk;
            // After NewFile the three items are unlinked, and the check first reports the missing
            // links.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.ahp.NewFile(); t.ahp.AddItem(Kind.TopText, "G"); t.ahp.AddItem(Kind.MiddleText, "C"); t.ahp.AddItem(Kind.BottomText, "A"); return ModelCheckFailedMsg.LessConnections; }) };
            // Each case returns the message expected from CheckModel after its edit.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => t.Delete(t.goal, ModelCheckFailedMsg.TopItemLessThan1)) };
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => t.Delete(t.c[1], ModelCheckFailedMsg.MidItemLessThan2)) };
            // Deleting A alone leaves B, so the first deletion's message is discarded. Only
            // deleting B as well empties the bottom layer.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.Delete(t.a, null); return t.Delete(t.b, ModelCheckFailedMsg.BottomItemLessThan1); }) };
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.ahp.AddItem(Kind.TopText, "G2"); return ModelCheckFailedMsg.NotAllTopItemConnected; }) };
            // The new criterion sits over A but under nothing.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.ahp.Connect(t.ahp.AddItem(Kind.MiddleText, "C3"), t.a); return ModelCheckFailedMsg.NotAllMidItemConnectedTop; }) };
            // The new criterion hangs under the goal with nothing below it.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.ahp.Connect(t.goal, t.ahp.AddItem(Kind.MiddleText, "C3")); return ModelCheckFailedMsg.NotAllMidItemConnectedBottom; }) };
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.ahp.AddItem(Kind.BottomText, "D"); return ModelCheckFailedMsg.NotAllBottomItemConnected; }) };
            // A criterion under the goal and under another criterion hangs in two layers.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => { t.ahp.Connect(t.c[0], t.c[1]); return ModelCheckFailedMsg.DisorderedLay; }) };
            // Exactly the free number of criteria layers passes the check, and one more is
            // refused.
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => t.Layers(AmountRestrict.FreeMaxNumberOfMidLay, ok(t))) };
            yield return new object[] { (Func<AhpCtrlTests, string>)(t => t.Layers(AmountRestrict.FreeMaxNumberOfMidLay + 1, ModelCheckFailedMsg.TooManyMidLay)) };
        }

        string Delete(Shape shape, string message)
        {
            // Deletion acts on the selection, so the shape is first selected by a click on its
            // centre.
            Select(shape);
            ahp.DeleteSelectedItems();
            return message;
        }

        // Sub-criteria under C1 and C2 down to the given number of criteria layers, over both alternatives.
        string Layers(int count, string message)
        {
            Shape[] upper = c;
            // Adds count - 1 layers of two sub-criteria each, every one linked under both members
            // of the layer above. For count 3, the layers are C, S1/T1 and S2/T2.
            for (int i = 1; i < count; i++)
            {
                Shape[] lower = { ahp.AddItem(Kind.MiddleText, "S" + i), ahp.AddItem(Kind.MiddleText, "T" + i) };
                foreach (Shape u in upper)
                {
                    ahp.Connect(u, lower[0]);
                    ahp.Connect(u, lower[1]);
                }
                upper = lower;
            }
            // Only the lowest layer is then linked over A and B.
            foreach (Shape u in upper)
            {
                ahp.Connect(u, a);
                ahp.Connect(u, b);
            }
            return message;
        }

        [Theory]
        [MemberData(nameof(Models))]
        public void TheModelCheckNamesWhatTheModelLacks(Func<AhpCtrlTests, string> edit)
        {
            Build(2);
            // The edit runs on this instance after Build(2), so it can reach goal, c, a and b.
            string expected = edit(this);
            Assert.Equal(expected, ahp.CheckModel().Message);
        }

        [Fact]
        public void TheMatricesFollowTheModelAndKeepTheirJudgements()
        {
            Build(2);
            ahp.ShowMatrixPanel();
            // The judgement is written straight into the Doc's matrix, bypassing the grid.
            ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c[0].ShapeID, c[1].ShapeID, 4);
            Shape c3 = ahp.AddItem(Kind.MiddleText, "C3");
            // Adding an item hides the matrix panel, because the model it showed has changed.
            Assert.False(Part<MatrixInput>().Visible);
            ahp.Connect(goal, c3);
            ahp.Connect(c3, a);
            ahp.Connect(c3, b);
            ahp.ShowMatrixPanel();
            JudgementMatrix jm = ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID);
            // C3 adds the pairs C1/C3 and C2/C3 as unjudged (-1), while C1/C2 keeps its 4.
            Assert.Equal(new[] { 4, -1, -1 }, jm.RelativeMatrix.Cast<RelativeImportance>().Select(r => r.Relative));
            // One matrix for the goal and one for each of the three criteria.
            Assert.Equal(4, ahp.MainDoc.Matrixs.MatrixsCount);

            // An element with one lower element has no pair to judge: its matrix cannot be made.
            Delete(b, null);
            Assert.Equal(new[] { ChangePageFailedMsg.InvalidateModel }, Messages(ahp.ShowMatrixPanel));
        }

        [Fact]
        public void RepeatedCriteriaAreGreyInTheTree()
        {
            Build(2);
            Shape sub = ahp.AddItem(Kind.MiddleText, "S");
            ahp.Connect(c[0], sub);
            ahp.Connect(c[1], sub);
            // S is listed under both criteria, and its second appearance is grey.
            Assert.Equal("Car:Blue(C1:Blue(A:Red,B:Red,S:Blue),C2:Blue(A:Red,B:Red,S:Gray))", Nodes(Tree.Nodes));
            // Only the goal is a root of the tree. S is not, although it has two parents.
            Assert.True(ahp.IsRootNode(goal.ShapeID) && !ahp.IsRootNode(sub.ShapeID));
        }

        [Theory]
        [InlineData(3, 5, 2, true)]
        [InlineData(3, -2, 3, false)]
        [InlineData(1, 3, 1, false)]
        [InlineData(3, -1, -2, true)]
        public void TheOrderOfTheJudgementsMustNotContradictItself(int ab, int ac, int bc, bool consistent)
        {
            Open(-1);
            // A matrix not tied to any shape on the graph: upper ID 1 over lower IDs 2, 3 and 4.
            // The form is opened only because the check is a method of the control.
            JudgementMatrix jm = new JudgementMatrix(1, new ArrayList { 2L, 3L, 4L });
            jm.SetRelative(2, 3, ab);
            jm.SetRelative(2, 4, ac);
            jm.SetRelative(3, 4, bc);
            // (3, 5, 2) ranks 2 > 3 > 4 throughout. (3, -2, 3) makes a cycle: 2 > 3, 4 > 2 and 3 >
            // 4. (1, 3, 1) makes 2 = 3 = 4 but 2 > 4. In (3, -1, -2) the 2/4 pair is unjudged, so
            // 2 > 3 and 4 > 3 contradict nothing.
            Assert.Equal(consistent, ahp.CheckMatrixOrderConsistency(jm));
        }
    }
}
