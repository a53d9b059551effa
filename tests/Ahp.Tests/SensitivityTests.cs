/*
 * Builds a goal over three criteria over two alternatives in a fresh main window, then opens the
 * sensitivity window from the Calculate menu. It reads that window's private controls by
 * reflection to check the weight sliders, the ranking, the step curves, the progress display and
 * the stopping of the analysis thread on close. Sensitivity drives the window, Wait lets its
 * background thread finish, and Field reads the window's members. xUnit makes one instance per
 * test, so each test gets its own MainForm and Dispose closes it. The last test instead calls the
 * weight-splitting method on a bare window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AhpApp;
using AhpCtrl;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AssistantCtrl;
using Netron.GraphLib;
using Xunit;
using ZedGraph;
using Kind = FormulationAndSchemeCtrl.TSSchemeFrom;
using Timer = System.Windows.Forms.Timer;

namespace Ahp.Tests
{
    public class SensitivityTests : IDisposable
    {
        /// <summary>
        /// Reflection flags for the private instance fields and methods read below.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// -1 is passed where StartTests passes Program.DecideLicenseType().
        /// </summary>
        readonly MainForm main = new MainForm(-1);
        /// <summary>
        /// The open sensitivity window; the timer tick in Sensitivity or the using block of the
        /// last test sets it, and Field reads from it.
        /// </summary>
        FormSensitivityAnalyse form;

        public void Dispose()
        {
            main.Dispose();
        }

        // A goal over three criteria over the alternatives A and B (under C1 B is 4 times A: A 0.2,
        // B 0.8), then Calculate > Sensitivity; body runs in the window, which is closed after it.
        void Sensitivity(Action body)
        {
            AhpCtrl.AhpCtrl ahp = main.Controls.OfType<AhpCtrl.AhpCtrl>().Single();
            main.Show();
            Shape goal = ahp.AddItem(Kind.TopText, "Car"), a = ahp.AddItem(Kind.BottomText, "A"), b = ahp.AddItem(Kind.BottomText, "B");
            Shape[] c = Enumerable.Range(1, 3).Select(i => ahp.AddItem(Kind.MiddleText, "C" + i)).ToArray();
            foreach (Shape criterion in c)
            {
                ahp.Connect(goal, criterion);
                ahp.Connect(criterion, a);
                ahp.Connect(criterion, b);
            }
            ahp.ShowMatrixPanel();
            JudgementMatrix jm = ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(goal.ShapeID);
            // Goal matrix: C1 is 2 times C2 and 4 times C3, and C2 is 2 times C3.
            jm.SetRelative(c[0].ShapeID, c[1].ShapeID, 2);
            jm.SetRelative(c[0].ShapeID, c[2].ShapeID, 4);
            jm.SetRelative(c[1].ShapeID, c[2].ShapeID, 2);
            // A against B under C1, C2 and C3 in turn.
            int[] ab = { -4, 3, 1 };
            for (int i = 0; i < 3; i++)
                ahp.MainDoc.Matrixs.GetMatrixByUpperShapeID(c[i].ShapeID).SetRelative(a.ShapeID, b.ShapeID, ab[i]);
            ExceptionDispatchInfo failed = null;
            // The body runs from this timer's tick, which the message loop delivers once the click
            // below has opened the window; stopping the timer first keeps the tick from running
            // twice.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                timer.Stop();
                form = Application.OpenForms.OfType<FormSensitivityAnalyse>().Single();
                try
                {
                    Wait();
                    body();
                }
                catch (Exception e)
                {
                    // The failure is captured rather than thrown, so the window still closes and
                    // the click can return; it is rethrown below with its original stack trace.
                    failed = ExceptionDispatchInfo.Capture(e);
                }
                form.Close();
            };
            timer.Start();
            // Menu items are found by the mnemonic markers in their text, and Single throws if
            // none or several match.
            ToolStripMenuItem calculate = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&C"));
            calculate.DropDownItems.Cast<ToolStripItem>().Single(m => m.Text.Contains("&S")).PerformClick();
            timer.Dispose();
            if (failed != null)
                failed.Throw();
        }

        /// <summary>
        /// Reads a private instance field of the current window by name; with a wrong name GetField
        /// returns null and the call throws.
        /// </summary>
        T Field<T>(string name)
        {
            return (T)typeof(FormSensitivityAnalyse).GetField(name, Hidden).GetValue(form);
        }

        /// <summary>
        /// The slider's private list of thumbs, each with its text and value.
        /// </summary>
        static List<ZSliderItem2> Items(MultiSlider2 slider)
        {
            return (List<ZSliderItem2>)typeof(MultiSlider2).GetField("items", Hidden).GetValue(slider);
        }

        // Lets the analysis thread run to its end, the window's queue answered meanwhile.
        void Wait()
        {
            Thread thread = Field<Thread>("m_thread");
            while (thread != null && thread.IsAlive)
                Application.DoEvents();
            Application.DoEvents();
        }

        [Fact]
        public void MovingAWeightChangesTheRanking()
        {
            Sensitivity(delegate
            {
                ListView list = Field<ListView>("listViewItems");
                // The criteria are listed in the order they were added.
                Assert.Equal(new[] { "C1", "C2", "C3" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Selection changes twice before the sliders are read, and Wait lets any run this
                // started finish first.
                list.Items[1].Selected = true;
                list.Items[0].Selected = true;
                Wait();
                MultiSlider2 weights = Field<MultiSlider2>("multiSliderCenter"), ranking = Field<MultiSlider2>("multiSliderRight");
                // A and B under C1 as set up in Sensitivity, rounded to 6 places to absorb
                // floating error.
                Assert.Equal(new[] { 0.2, 0.8 }, Items(weights).Select(i => Math.Round(i.Value, 6)));
                Assert.Equal(new[] { 0.2, 0.8 }, Items(ranking).Select(i => Math.Round(i.Value, 6)));
                // A's thumb dragged to 0.6 of its bar.
                Rectangle bar = (Rectangle)typeof(MultiSlider2).GetMethod("BarRect", Hidden).Invoke(weights, new object[] { 0 });
                MatrixInputTests.Mouse(weights, "OnMouseDown", bar.X + bar.Width * 0.2, bar.Y + 1);
                MatrixInputTests.Mouse(weights, "OnMouseMove", bar.X + bar.Width * 0.6, bar.Y + 1);
                MatrixInputTests.Mouse(weights, "OnMouseUp", bar.X + bar.Width * 0.6, bar.Y + 1);
                // A stays first, and B takes the rest: 1 - 0.6 = 0.4.
                Assert.Equal(new[] { "A", "B" }, Items(ranking).Select(i => i.Text));
                Assert.Equal(new[] { 0.6, 0.4 }, Items(ranking).Select(i => Math.Round(i.Value, 2)));
            });
        }

        [Fact]
        public void AnAnalyseOfTenStepsDrawsTheCurvesAndClosingTheWindowStopsARun()
        {
            Thread thread = null;
            Sensitivity(delegate
            {
                ComboBox steps = Field<ComboBox>("comboBoxStep");
                // Index 2 of the step list is the ten-step setting the test name gives, and the
                // change starts a run.
                steps.SelectedIndex = 2;
                Wait();
                CurveList curves = Field<ChangeGraphic>("changeGraphic").GraphPane.CurveList;
                Assert.Equal(new[] { "A", "B" }, curves.Select(c => c.Label.Text));
                // Ten steps give 11 points from 0 to 1, a tenth apart, so every second point lies
                // on 0, 0.2, …, 1.
                Assert.Equal(new[] { 0, 0.2, 0.4, 0.6, 0.8, 1 }, Enumerable.Range(0, 6).Select(i => Math.Round(curves[0].Points[2 * i].X, 6)));
                // A finished run leaves the bar full and the progress panel hidden.
                Assert.Equal(100, Field<ProgressBar>("progressBar2").Value);
                Assert.False(Field<Control>("panelProgress").Visible);

                // Index 0 starts a new run that is still going when the body returns; Sensitivity
                // then closes the window.
                steps.SelectedIndex = 0;
                thread = Field<Thread>("m_thread");
                Assert.True(thread.IsAlive);
            });
            // Closing the window ended that run's thread.
            Assert.False(thread.IsAlive);
        }

        [Fact]
        public void TheOtherWeightsShareTheRestInProportion()
        {
            // The field form is set here so the using block disposes the bare window.
            using (form = new FormSensitivityAnalyse())
            {
                List<ZSliderItem2> items = new List<ZSliderItem2> { new ZSliderItem2(1, 0.5, "S"), new ZSliderItem2(2, 0.3, "T"), new ZSliderItem2(3, 0.2, "U") };
                // Four steps over the weights 0.5, 0.3 and 0.2 give five sets, one per step point,
                // with the first weight stepped from 0 to 1.
                List<List<ShapeIDWeightPair>> sets = (List<List<ShapeIDWeightPair>>)typeof(FormSensitivityAnalyse).GetMethod("BuildIDWeightPairs", Hidden).Invoke(form, new object[] { 4, 1L, items });
                Assert.Equal(new[] { 0, 0.25, 0.5, 0.75, 1 }, sets.Select(set => set[0].Weight));
                Assert.All(sets, set => Assert.Equal(1, set.Sum(p => p.Weight), 12));
                // At 0.25 the other two split the remaining 0.75 as 0.3 : 0.2, so T gets 0.75 ×
                // 0.6 = 0.45 and U gets 0.75 × 0.4 = 0.3.
                Assert.Equal(new[] { 0.45, 0.3 }, sets[1].Skip(1).Select(p => Math.Round(p.Weight, 12)));
                // Each set but the last keeps T to U at 0.3 / 0.2 = 1.5; in the last set both are
                // 0, so the ratio is left out.
                Assert.All(sets.Take(4), set => Assert.Equal(1.5, set[1].Weight / set[2].Weight, 12));
            }
        }
    }
}
