/*
 * Drives the main window through its Calculate menu to check the FCE features: saving a model's
 * factors, weights and picture to XML, and the survey-options dialog accepting or refusing its
 * input. A modal window blocks PerformClick, so each test first arms Answer, whose timer ticks
 * inside the modal loop and acts on the dialog, and only then clicks the menu item. Message boxes
 * raised by a refused OK are collected in refusals in the order they appear. Each test gets a
 * fresh window and temporary file, both removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AhpApp;
using AhpCtrl;
using AhpCtrl.Document;
using DevComponents.DotNetBar.SuperGrid;
using Netron.GraphLib;
using Xunit;
using Kind = FormulationAndSchemeCtrl.TSSchemeFrom;

namespace Ahp.Tests
{
    public class FceTests : IDisposable
    {
        readonly MainForm main = new MainForm(-1);
        readonly List<string> refusals = new List<string>();
        /// <summary>
        /// A new name for each test instance, so tests never share or overwrite the saved file.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "fce-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            main.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// Picks the top-level menu whose text holds the C mnemonic, then its one item whose text
        /// contains item; Single throws if none or several match, so the text passed must match
        /// exactly one item.
        /// </summary>
        ToolStripItem Calculate(string item) { return main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains("&C")).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Contains(item)); }

        // Runs act on the next modal window (a dialog or message box) once it is open.
        static void Answer(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Polls every 50 ms for the last open modal form; until one appears the tick does
                // nothing and the timer keeps running.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form == null)
                    return;
                // Disposed before act runs, so the action happens once even if act keeps the modal
                // loop alive for a while.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        // Calculate > FCE survey options, filled by fill once it is open.
        FormFceXlsSurveyOptions SurveyOptions(Action<FormFceXlsSurveyOptions> fill)
        {
            FormFceXlsSurveyOptions options = null;
            main.Show();
            // Armed before the click, because PerformClick returns only after the dialog closes;
            // the captured form is returned so its result and properties can be read after
            // closing.
            Answer(f => fill(options = (FormFceXlsSurveyOptions)f));
            Calculate("FCE survey").PerformClick();
            return options;
        }

        static void Fill(Form form, string sheet, string title, string summary, string path, params string[] levels)
        {
            // Each control is found by name anywhere in the dialog's tree; an empty string leaves
            // the field blank for the refusal checks.
            foreach (var box in new[] { Tuple.Create("textBoxSheetName", sheet), Tuple.Create("textBoxTitleRange", title), Tuple.Create("textBoxSummaryRange", summary), Tuple.Create("textBoxFilePathname", path) })
                form.Controls.Find(box.Item1, true)[0].Text = box.Item2;
            GridPanel grid = ((SuperGridControl)form.Controls.Find("levelsGridControl", true)[0]).PrimaryGrid;
            // Clearing first makes each call replace the levels rather than add to those of an
            // earlier call.
            grid.Rows.Clear();
            foreach (string level in levels)
                grid.Rows.Add(new GridRow(new[] { new GridCell(level) }));
        }

        // Clicks OK; a refusal's message box is read and closed.
        void Ok(Form form)
        {
            // Refusals from successive calls accumulate in click order, which the refusal test
            // compares as one sequence.
            refusals.AddRange(AhpCtrlTests.Messages(((Button)form.Controls.Find("btnOk", true)[0]).PerformClick));
        }

        [Fact]
        public void TheFceFactorsOfTheModelAreSavedWithItsWeightsAndPicture()
        {
            // Goal: Cost = 3 Quality; A = 2 B under Cost, B = 4 A under Quality: A = 0.75 * 2/3 + 0.25 * 1/5 = 0.55.
            main.Show();
            AhpCtrl.AhpCtrl ahp = main.Controls.OfType<AhpCtrl.AhpCtrl>().Single();
            Shape goal = ahp.AddItem(Kind.TopText, "Goal");
            Shape[] c = { ahp.AddItem(Kind.MiddleText, "Cost"), ahp.AddItem(Kind.MiddleText, "Quality") }, ab = { ahp.AddItem(Kind.BottomText, "A"), ahp.AddItem(Kind.BottomText, "B") };
            foreach (Shape criterion in c)
            {
                ahp.Connect(goal, criterion);
                ahp.Connect(criterion, ab[0]);
                ahp.Connect(criterion, ab[1]);
            }
            ahp.ShowMatrixPanel();
            JudgementMatrixs jms = ahp.MainDoc.Matrixs;
            jms.GetMatrixByUpperShapeID(goal.ShapeID).SetRelative(c[0].ShapeID, c[1].ShapeID, 3);
            jms.GetMatrixByUpperShapeID(c[0].ShapeID).SetRelative(ab[0].ShapeID, ab[1].ShapeID, 2);
            jms.GetMatrixByUpperShapeID(c[1].ShapeID).SetRelative(ab[0].ShapeID, ab[1].ShapeID, -4);
            // Calculate > Save FCE factors, the file named in its save dialog.
            Answer(dialog => { dialog.ActiveControl.Text = file; ((Button)dialog.AcceptButton).PerformClick(); });
            // Returns only after the save dialog armed above has closed, so the file exists when
            // loading starts.
            Calculate("&FCE").PerformClick();

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // Turns each matched element into "ID Text Value" from its attributes, so whole lists
            // can be compared in order.
            Func<string, string[]> entries = path => doc.SelectNodes(path).Cast<XmlElement>().Select(e => e.GetAttribute("ID") + " " + e.GetAttribute("Text") + " " + e.GetAttribute("Value")).ToArray();
            // The Count attribute must equal the number of factors, and the factors must follow
            // CalcResults in order with the same ID, text and value.
            Assert.Equal(ahp.CalcResults.Select(p => p.ShapeID + " " + p.Text + " " + p.Value), entries("/FCEFactor/Factors[@Count='2']/Factor"));
            // B takes the rest: 0.75 * 1/3 + 0.25 * 4/5 = 0.45; rounding to six places absorbs
            // floating error.
            Assert.Equal(new[] { 0.55, 0.45 }, ahp.CalcResults.Select(p => Math.Round(p.Value, 6)));
            // One middle layer with two criterion weights: Cost:Quality of 3 gives 3/4 and 1/4.
            Assert.Equal(new[] { c[0].ShapeID + " Cost 0.75", c[1].ShapeID + " Quality 0.25" }, entries("/FCEFactor/MidAHPResults[@Count='1']/Layer[@Count='2']/Weight"));
            byte[] picture = Convert.FromBase64String(doc.SelectSingleNode("/FCEFactor/ModelPic/Data").InnerText);
            // The stored length counts the decoded bytes, not the Base64 characters.
            Assert.Equal(picture.Length.ToString(), doc.SelectSingleNode("/FCEFactor/ModelPic/Length").InnerText);
            // The bytes must decode to a real image with a positive size.
            using (Image image = Image.FromStream(new MemoryStream(picture)))
                Assert.True(image.Width > 0 && image.Height > 0);
        }

        [Fact]
        public void SurveyOptionsGivenInFullCloseWithOkAndReadBack()
        {
            FormFceXlsSurveyOptions options = SurveyOptions(f =>
            {
                // The ranges are plain text and are expected back unchanged after OK.
                Fill(f, "Sheet1", "C3:F1", "H3:H12", "/tmp/survey.xls", "Good", "Fair", "Poor");
                ((CheckBox)f.Controls.Find("checkBoxXOnlyOneTestee", true)[0]).Checked = true;
                ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
            });
            // Read after the dialog has closed, so these are the values it kept.
            Assert.Equal(DialogResult.OK, options.DialogResult);
            Assert.Equal(new object[] { "Sheet1", "C3:F1", "H3:H12", "/tmp/survey.xls", true }, new object[] { options.SheetName, options.TitleName, options.SummaryName, options.FilePathname, options.IsSingleTestee });
            Assert.Equal(new[] { "Good", "Fair", "Poor" }, options.LevelTexts);
        }

        [Fact]
        public void SurveyOptionsRefuseRepeatedOrSingleLevelsAndMissingSheetTitleOrPath()
        {
            bool? singleLevelTexts = null;
            FormFceXlsSurveyOptions options = SurveyOptions(f =>
            {
                // " Good" with a leading space counts as a repeat of "Good", so surrounding spaces
                // are ignored when comparing levels. The summary range is left empty in every case
                // and never appears among the refusals.
                Fill(f, "Sheet1", "C3:F1", "", "/tmp/survey.xls", "Good", "Fair", " Good");
                Ok(f);
                // A blank level does not count, so this and the single "Good" below draw the same
                // refusal about the number of levels; LevelTexts, read before OK, is expected to
                // be null.
                Fill(f, "Sheet1", "C3:F1", "", "/tmp/survey.xls", "Good", " ");
                singleLevelTexts = ((FormFceXlsSurveyOptions)f).LevelTexts == null;
                Ok(f);
                Fill(f, "Sheet1", "C3:F1", "", "/tmp/survey.xls", "Good");
                Ok(f);
                // A sheet name of only a space is refused as missing.
                Fill(f, " ", "C3:F1", "", "/tmp/survey.xls", "Good", "Fair");
                Ok(f);
                Fill(f, "Sheet1", "", "", "/tmp/survey.xls", "Good", "Fair");
                Ok(f);
                Fill(f, "Sheet1", "C3:F1", "", "", "Good", "Fair");
                Ok(f);
                ((Button)f.Controls.Find("btnCancel", true)[0]).PerformClick();
            });
            // Six OK clicks give six refusals in click order; the dialog stays open after each, so
            // the next fill reaches it.
            Assert.Equal(new[] { "为模型所设置的所有层次的名称必须不允许重复，层次名：Good", "请设置模型的层次数量", "请设置模型的层次数量",
                "请输入被打开的EXCEL文件中的工作表名称", "请输入EXCEL文件中的标题区域", "请先设置待打开的EXCEL文件的路径" }, refusals);
            Assert.True(singleLevelTexts);
            // Only Cancel closes the dialog.
            Assert.Equal(DialogResult.Cancel, options.DialogResult);
        }
    }
}
