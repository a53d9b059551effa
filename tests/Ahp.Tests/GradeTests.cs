using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AhpCtrl;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using GlacialComponents.Controls;
using Xunit;

namespace Ahp.Tests
{
    public class GradeTests
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly List<string> messages = new List<string>();

        // A goal over A and B with A:B typed as 2/3: weights 0.4 and 0.6.
        static JudgeMatrixs Weights()
        {
            TreeView tv = new TreeView();
            TreeNode root = tv.Nodes.Add("Goal");
            root.Tag = 1L;
            root.Nodes.Add("A").Tag = 2L;
            root.Nodes.Add("B").Tag = 3L;
            JudgementMatrix m = new JudgementMatrix(1, new ArrayList { 2L, 3L });
            m.SetIsIsDirectValue(2, 3, true);
            m.SetRelativeValueDirect(2, 3, "2/3");
            JudgeMatrixs jms = new JudgeMatrixs(1, 1, tv, new long[] { 2, 3 });
            jms.AddMatrix((JudgeMatrix)m);
            jms.CalculateTheFinalResult();
            return jms;
        }

        // Types a score in row r as a person: clicks the score cell (columns 188 + 91 + 88 px, rows
        // 19 px under a 22 px header), types and presses Enter.
        static void Score(Control owner, int row, string text)
        {
            GlacialList list = owner.Controls.OfType<GlacialList>().Single();
            typeof(Control).GetMethod("OnMouseDown", Hidden).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 320, 22 + row * 19 + 9, 0) });
            TextBox editor = list.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            typeof(Control).GetMethod("OnKeyDown", Hidden).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        static string Total(Control owner)
        {
            return owner.Controls.OfType<GroupBox>().Single().Controls[0].Text;
        }

        // Closes the next message box, keeping its text (Mono's message box holds it in msgbox_text).
        void Answer()
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                timer.Dispose();
                messages.Add((string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box));
                box.Close();
            };
            timer.Start();
        }

        [Fact]
        public void ScoresAreWeightedAndSummed()
        {
            using (FormGradeAndCal form = new FormGradeAndCal(null, null, Weights(), false, Color.DodgerBlue))
            {
                form.Show();
                Score(form, 0, "5");
                Score(form, 1, "10");
                Assert.Equal("8.0000", Total(form));
            }
        }

        [Fact]
        public void AFractionIsReadAndAnEmptyScoreCountsZero()
        {
            using (Form host = new Form { Width = 500, Height = 400 })
            {
                GradeAndCalCtrl panel = new GradeAndCalCtrl(null, null, Weights(), false, Color.DodgerBlue) { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                host.Show();
                Score(panel, 0, "15/2");
                Assert.Equal("3.0000", Total(panel));
                Score(panel, 1, "10");
                Score(panel, 0, " ");
                Assert.Equal("6.0000", Total(panel));
                Assert.Equal("0", panel.Controls.OfType<GlacialList>().Single().Items[0].SubItems[2].Text);
            }
        }

        [Fact]
        public void ANonNumberIsRefusedAndTheTotalKept()
        {
            using (FormGradeAndCal form = new FormGradeAndCal(null, null, Weights(), false, Color.DodgerBlue))
            {
                form.Show();
                Score(form, 1, "10");
                Answer();
                Score(form, 0, "five");
                Assert.Equal(new[] { GradeCalFailedMsg.InvalidateValueInputed }, messages);
                Assert.Equal("6.0000", Total(form));
            }
        }
    }
}
