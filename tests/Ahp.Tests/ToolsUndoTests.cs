/*
 * Drives the main window's model canvas with simulated mouse events and uses the tool panel's
 * radial menu, reached by reflection. It checks linking, deleting, copying, cutting and pasting of
 * a selection, and that each kind of edit is undone and redone. The constructor builds a small
 * model in a fresh window for each test, and Dispose closes it. Drag feeds press, move and release
 * to the canvas; SelectCriteria and OpenPanel build on it, and Entry picks an entry of the opened
 * panel. Canvas turns the model into a string, so the states before and after an edit, an undo and
 * a redo can be compared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using AhpCtrl.Document;
using AhpCtrl.UndoRedo;
using DevComponents.DotNetBar;
using Netron.GraphLib;
using Xunit;
using Kind = FormulationAndSchemeCtrl.TSSchemeFrom;

namespace Ahp.Tests
{
    public class ToolsUndoTests : IDisposable
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly MainForm form = new MainForm(-1);
        /// <summary>
        /// The canvas control inside the main window, found once by type.
        /// </summary>
        readonly AhpCtrl.AhpCtrl ahp;
        readonly Shape goal, c1, c2, a;

        // The main window with a goal, C1 and C2 over the alternative A, and the goal not linked yet.
        public ToolsUndoTests()
        {
            form.Show();
            ahp = form.Controls.OfType<AhpCtrl.AhpCtrl>().Single();
            goal = ahp.AddItem(Kind.TopText, "Car");
            c1 = ahp.AddItem(Kind.MiddleText, "C1");
            c2 = ahp.AddItem(Kind.MiddleText, "C2");
            a = ahp.AddItem(Kind.BottomText, "A");
            // These links are steps of their own, so each test starts with an undo history that is
            // not empty.
            ahp.Connect(c1, a);
            ahp.Connect(c2, a);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        // Presses a mouse button at one place of the canvas and lets it go at another.
        void Drag(MouseButtons button, float x, float y, float toX, float toY)
        {
            // A press, one move and a release; with the same start and end point this acts as a
            // click.
            MatrixInputTests.Mouse(ahp.ModelGraphic, "OnMouseDown", x, y, button);
            MatrixInputTests.Mouse(ahp.ModelGraphic, "OnMouseMove", toX, toY, button);
            MatrixInputTests.Mouse(ahp.ModelGraphic, "OnMouseUp", toX, toY, button);
        }

        static PointF Center(Shape shape)
        {
            // Middle of the shape, from its top-left location and its size.
            return new PointF(shape.Location.X + shape.Width / 2, shape.Location.Y + shape.Height / 2);
        }

        // Both criteria in a box dragged around them.
        void SelectCriteria()
        {
            Drag(MouseButtons.Left, c1.Location.X - 5, c1.Location.Y - 5, c2.Location.X + 5, c2.Location.Y + 5);
        }

        // A right click over the shape (or on the bare canvas) opens the tool panel there.
        FormToolsPanel2 OpenPanel(Shape over)
        {
            PointF p = over == null ? new PointF(600, 400) : Center(over);
            Drag(MouseButtons.Right, p.X, p.Y, p.X, p.Y);
            // Throws unless exactly one tool panel is open.
            return Application.OpenForms.OfType<FormToolsPanel2>().Single();
        }

        static RadialMenu Menu(FormToolsPanel2 panel)
        {
            return (RadialMenu)typeof(FormToolsPanel2).GetField("radialMenu_Tools", Hidden).GetValue(panel);
        }

        // The entries of the panel's open menu: Connect, Delete, Copy, Cut.
        static ToolStripItem Entry(FormToolsPanel2 panel, int index)
        {
            // The radial menu keeps its entries in a private context menu strip.
            return ((ContextMenuStrip)typeof(RadialMenu).GetField("menu", Hidden).GetValue(Menu(panel))).Items[index];
        }

        static IEnumerable<string> Lowers(Shape shape)
        {
            // Texts of the shapes at the far end of each link that leaves this shape's Bottom
            // connector, in link order.
            return shape.Connectors["Bottom"].Connections.Cast<Connection>().Select(c => c.To.BelongsTo.Text);
        }

        // The canvas as text: each shape's id, text, comment, place and size, and the links.
        string Canvas()
        {
            // Shapes are sorted by id and links sorted as text, so the string does not depend on
            // collection order; two canvases match only if every listed value matches.
            return string.Join(";", ahp.ModelGraphic.Shapes.Cast<Shape>().OrderBy(s => s.ShapeID).Select(s => s.ShapeID + s.Text + s.ShapeComment + s.Rectangle + s.Tag))
                + "|" + string.Join(";", ahp.ModelGraphic.Connections.Cast<Connection>().Select(c => c.From.BelongsTo.ShapeID + ">" + c.To.BelongsTo.ShapeID).OrderBy(s => s));
        }

        [Fact]
        public void TheSelectedElementsAreLinkedUnderTheElementThePanelIsOpenedOver()
        {
            SelectCriteria();
            FormToolsPanel2 panel = OpenPanel(goal);
            // Connect is enabled because elements other than the goal are selected.
            Assert.True(Entry(panel, 0).Enabled);
            Entry(panel, 0).PerformClick();
            Assert.Equal(new[] { "C1", "C2" }, Lowers(goal));
            // Running the entry also hides the panel and closes its menu.
            Assert.False(panel.Visible || Menu(panel).IsOpen);
        }

        [Fact]
        public void TheToolPanelDeletesTheSelectionWithItsLinks()
        {
            SelectCriteria();
            Entry(OpenPanel(null), 1).PerformClick();
            // C1 and C2 are gone, and their links to A went with them, so no links are left.
            Assert.Equal(new[] { "Car", "A" }, ahp.ModelGraphic.Shapes.Cast<Shape>().Select(s => s.Text));
            Assert.Empty(ahp.ModelGraphic.Connections);
        }

        [Fact]
        public void CopyAndCutPutTheSelectionOnTheClipboardAndPasteAddsItBeside()
        {
            SelectCriteria();
            Entry(OpenPanel(null), 2).PerformClick();
            // ClipboardItems is static; copying leaves all four shapes on the canvas.
            Assert.Equal(new[] { "C1", "C2" }, AhpCtrl.AhpCtrl.ClipboardItems.Cast<DataItemForClipboard>().Select(d => d.Text));
            Assert.Equal(4, ahp.ModelGraphic.Shapes.Count);
            // Cut puts the same two criteria on the clipboard as middle elements and removes them
            // from the canvas.
            Entry(OpenPanel(null), 3).PerformClick();
            Assert.Equal(new[] { Kind.MiddleText, Kind.MiddleText }, AhpCtrl.AhpCtrl.ClipboardItems.Cast<DataItemForClipboard>().Select(d => d.Type));
            Assert.Equal(new[] { "Car", "A" }, ahp.ModelGraphic.Shapes.Cast<Shape>().Select(s => s.Text));

            ahp.Paste();
            // Pasted shapes come after the two that are left, so index 2 holds the first of them.
            Shape pasted = ahp.ModelGraphic.Shapes[2];
            Assert.Equal("C1", pasted.Text);
            // The shape is pasted 20 right and 20 down from where C1 stood; c1 keeps its old
            // location after the cut.
            Assert.Equal(new PointF(c1.Location.X + 20, c1.Location.Y + 20), pasted.Location);
        }

        [Fact]
        public void AMoveAndARenameAreUndoneAndRedoneFromTheEditMenu()
        {
            // Edit is the second menu, and its first two entries are undo and redo.
            ToolStripMenuItem edit = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
            PointF from = c2.Location, p = Center(c2);
            Drag(MouseButtons.Left, p.X, p.Y, p.X + 200, p.Y + 100);
            ahp.SetItemText(c2, "Comfort", false);
            PointF to = c2.Location;
            Assert.Equal(new PointF(from.X + 200, from.Y + 100), to);

            // Undo takes the latest step first, the rename and then the move; redo replays them in
            // the order they were made.
            edit.DropDownItems[0].PerformClick();
            Assert.Equal("C2", c2.Text);
            edit.DropDownItems[0].PerformClick();
            Assert.Equal(from, c2.Location);

            edit.DropDownItems[1].PerformClick();
            Assert.Equal(to, c2.Location);
            edit.DropDownItems[1].PerformClick();
            Assert.Equal("Comfort", c2.Text);
        }

        // Each case makes one edit of the model of the constructor and names the kind of its step.
        public static IEnumerable<object[]> Edits()
        {
            yield return new object[] { UndoRedoType.AddItem, (Action<ToolsUndoTests>)(t => t.ahp.AddItem(Kind.BottomText, "B")) };
            // The goal has no links yet, so this adds a new one.
            yield return new object[] { UndoRedoType.AddConn, (Action<ToolsUndoTests>)(t => t.ahp.Connect(t.goal, t.c2)) };
            // A paste after a copy adds shapes and their links as one step.
            yield return new object[] { UndoRedoType.AddItemsAndConns, (Action<ToolsUndoTests>)(t => { t.SelectCriteria(); t.ahp.CopySelectedItems(); t.ahp.Paste(); }) };
            yield return new object[] { UndoRedoType.DelItemsAndConns, (Action<ToolsUndoTests>)(t => { t.SelectCriteria(); t.ahp.DeleteSelectedItems(); }) };
            // Selected, C1 is resized by the grip at its lower right corner.
            yield return new object[] { UndoRedoType.MoveResizeItems, (Action<ToolsUndoTests>)(t => { PointF p = Center(t.c1); t.Drag(MouseButtons.Left, p.X, p.Y, p.X, p.Y); t.Drag(MouseButtons.Left, t.c1.Rectangle.Right, t.c1.Rectangle.Bottom, 300, 300); }) };
            // The last argument of SetItemText chooses the comment (true) over the shown text
            // (false).
            yield return new object[] { UndoRedoType.ChangeItemText, (Action<ToolsUndoTests>)(t => t.ahp.SetItemText(t.c1, "Price", false)) };
            yield return new object[] { UndoRedoType.ChangeItemCommentText, (Action<ToolsUndoTests>)(t => t.ahp.SetItemText(t.c1, "what it costs", true)) };
        }

        [Theory]
        [MemberData(nameof(Edits))]
        public void EachKindOfStepIsUndoneAndRedone(UndoRedoType type, Action<ToolsUndoTests> edit)
        {
            string before = Canvas();
            edit(this);
            string after = Canvas();
            Assert.NotEqual(before, after);
            // The kind is compared in the form UndoRedoEntity gives it, as UndoOperateType reports
            // it.
            Assert.Equal(new UndoRedoEntity(type, 0).OperateType, ahp.UndoOperateType);
            ahp.Undo();
            // Undo must restore every shape's id, text, comment, place, size and tag, and every
            // link, exactly; redo must give the edited state back.
            Assert.Equal(before, Canvas());
            ahp.Redo();
            Assert.Equal(after, Canvas());
        }

        [Fact]
        public void UndoGivesTheJudgementsBackAsTheyWereBeforeTheEdit()
        {
            Shape b = ahp.AddItem(Kind.BottomText, "B");
            ahp.Connect(goal, c1);
            ahp.Connect(goal, c2);
            ahp.Connect(c1, b);
            ahp.Connect(c2, b);
            // The matrix panel is shown before the matrices are read or set, as in each test here
            // that sets judgements.
            ahp.ShowMatrixPanel();
            JudgementMatrix jm = ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID);
            jm.SetRelative(c1.ShapeID, c2.ShapeID, 3);
            ahp.SetItemText(c1, "Price", false);
            jm.SetRelative(c1.ShapeID, c2.ShapeID, 5);
            // Undoing the rename puts the judgement back to 3, the value it had when the rename
            // was made.
            ahp.Undo();
            Assert.Equal(3, jm.GetRelative(c1.ShapeID, c2.ShapeID));
        }

        [Fact]
        public void UndoOfADeleteGivesTheElementItsJudgementsBack()
        {
            Shape b = ahp.AddItem(Kind.BottomText, "B"), c3 = ahp.AddItem(Kind.MiddleText, "Garden");
            foreach (Shape c in new[] { c1, c2, c3 })
            {
                ahp.Connect(goal, c);
                ahp.Connect(c, b);
            }
            ahp.Connect(c3, a);
            ahp.ShowMatrixPanel();
            ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c1.ShapeID, c3.ShapeID, 4);
            ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(c3.ShapeID).SetRelative(b.ShapeID, a.ShapeID, -5);
            // Pass 0 deletes C3, and pass 1 redoes that delete after pass 0's undo; each pass then
            // changes another judgement and undoes the delete.
            for (int redo = 0; redo < 2; redo++)
            {
                PointF p = Center(c3);
                // A click on C3 selects it alone.
                Drag(MouseButtons.Left, p.X, p.Y, p.X, p.Y);
                if (redo == 0)
                    ahp.DeleteSelectedItems();
                else
                    ahp.Redo();
                ahp.ShowMatrixPanel();
                ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c1.ShapeID, c2.ShapeID, 2);
                ahp.Undo();
                ahp.ShowMatrixPanel();
                // C1 over C3 and B against A under C3 come back as set before the delete, in both
                // passes.
                Assert.Equal(4, ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID).GetRelative(c1.ShapeID, c3.ShapeID));
                Assert.Equal(-5, ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(c3.ShapeID).GetRelative(b.ShapeID, a.ShapeID));
            }
        }

        [Fact]
        public void ANewEditEndsTheRedosAndANewModelForgetsTheSteps()
        {
            // The constructor's links give an undo step to take, which makes a redo available.
            ahp.Undo();
            Assert.NotNull(ahp.RedoOperateType);
            ahp.SetItemText(c1, "Price", false);
            Assert.Null(ahp.RedoOperateType);
            // A new model clears the undo history.
            ahp.NewFile();
            Assert.Null(ahp.UndoOperateType);
        }

        [Fact]
        public void ConnectNeedsOtherSelectedElementsAndThePanelGoesWhenThePointerMovesFarFromIt()
        {
            FormToolsPanel2 panel = OpenPanel(goal);
            // Disabled, because nothing other than the element under the panel is selected.
            Assert.False(Entry(panel, 0).Enabled);
            PointF p = Center(goal);
            // A move 200 away keeps the panel, and one 400 away hides it and closes its menu.
            MatrixInputTests.Mouse(ahp.ModelGraphic, "OnMouseMove", p.X + 200, p.Y, MouseButtons.None);
            Assert.True(panel.Visible);
            MatrixInputTests.Mouse(ahp.ModelGraphic, "OnMouseMove", p.X + 400, p.Y, MouseButtons.None);
            Assert.False(panel.Visible || Menu(panel).IsOpen);

            // Only the page whose panel is open carries the messages out.
            SelectCriteria();
            EventAgency.DoSendMessage(ToolPanelMessage.DeleteAllSelectedItems);
            // With no panel open, the delete message removes nothing and all four shapes stay.
            Assert.Equal(4, ahp.ModelGraphic.Shapes.Count);
            // Reopened over the goal with both criteria selected, Connect is enabled.
            Assert.True(Entry(OpenPanel(goal), 0).Enabled);
        }
    }
}
