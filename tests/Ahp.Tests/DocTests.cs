/*
 * Exercises the AHP document behind an AhpCtrl: saving and reopening models in several formats,
 * passwords, experts, JSON, questionnaire and spreadsheet imports, the model picture and undo.
 * BuildModel fills the canvas and the matrices through the shared fields. State flattens what a
 * model file keeps into text, so comparing two strings checks a round trip. Dialogs the code opens
 * modally are answered by a timer armed through Answer before the call that opens them. Each test
 * gets its own temp folder, which Dispose removes together with the control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AhpCtrl.Document;
using FormulationAndSchemeCtrl;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Ahp.Tests
{
    public class DocTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes into its own fresh
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "doctests-" + Guid.NewGuid().ToString("N"));
        readonly AhpCtrl.AhpCtrl ahp = new AhpCtrl.AhpCtrl(-1);
        /// <summary>
        /// Titles of the modal windows that Answer handled, so tests can count the dialogs and
        /// message boxes shown.
        /// </summary>
        readonly List<string> answered = new List<string>();
        /// <summary>
        /// Set by BuildModel and read by both Matrices overloads' callers; Matrices(int) needs them
        /// set first.
        /// </summary>
        Shape goal, c1, c2, a1, a2;

        public DocTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            ahp.Dispose();
            Directory.Delete(dir, true);
        }

        Doc Doc { get { return ahp.MainDoc; } }
        GraphControl Graph { get { return ahp.ModelGraphic; } }

        string File(string name) { return Path.Combine(dir, name); }

        // Goal, two criteria, two alternatives, linked as the canvas holds them, with the goal's and
        // the criteria's judgement matrices (or experts holding them).
        void BuildModel(int experts = 0)
        {
            goal = Add(BasicShapeType.Ellipse, TSSchemeFrom.TopText, "Goal", 150, 20);
            c1 = Add(BasicShapeType.Rectangle, TSSchemeFrom.MiddleText, "Cost", 40, 120);
            c2 = Add(BasicShapeType.Rectangle, TSSchemeFrom.MiddleText, "Quality", 260, 120);
            a1 = Add(BasicShapeType.Diamond, TSSchemeFrom.BottomText, "A", 40, 220);
            a2 = Add(BasicShapeType.Diamond, TSSchemeFrom.BottomText, "B", 260, 220);
            // Each pair joins the upper shape's Bottom connector to the lower shape's Top: the
            // goal to both criteria, and each criterion to both alternatives, six links in all.
            foreach (Shape[] link in new[] { new[] { goal, c1 }, new[] { goal, c2 }, new[] { c1, a1 }, new[] { c1, a2 }, new[] { c2, a1 }, new[] { c2, a2 } })
                Graph.AddConnection(link[0].Connectors["Bottom"], link[1].Connectors["Top"], false);
            // The document's own matrices use value 3 for each pair, so they differ from any
            // expert's.
            Doc.Matrixs = Matrices(3);
            // Expert i gets value i in every matrix and weight i: with 2 experts, E1 holds 1s at
            // weight 1 and E2 holds 2s at weight 2.
            for (int i = 1; i <= experts; i++)
                Doc.Experts.Add(new Expert("E" + i) { Matrixs = Matrices(i), Weight = i });
            Doc.IsGroupDecision = experts > 0;
        }

        Shape Add(BasicShapeType type, string kind, string text, float x, float y)
        {
            Shape shape = Graph.AddBasicShape(type, text, new PointF(x, y));
            shape.Tag = kind;
            return shape;
        }

        /// <summary>
        /// Builds three matrices, the goal's over the two criteria and each criterion's over the
        /// two alternatives, each holding one judgement of its first lower shape against its
        /// second.
        /// </summary>
        JudgementMatrixs Matrices(int value)
        {
            JudgementMatrixs jms = new JudgementMatrixs();
            foreach (Shape upper in new[] { goal, c1, c2 })
            {
                Shape[] lower = upper == goal ? new[] { c1, c2 } : new[] { a1, a2 };
                JudgementMatrix jm = new JudgementMatrix(upper.ShapeID, new ArrayList { lower[0].ShapeID, lower[1].ShapeID });
                jm.SetRelative(lower[0].ShapeID, lower[1].ShapeID, value);
                jms.AddMatrix(jm);
            }
            return jms;
        }

        // Everything a model file keeps: shapes, links, matrices and experts.
        string State()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Shape s in Graph.Shapes)
                sb.AppendFormat("{0} {1} {2} {3} {4} {5} {6} {7}\n", s.GetType().FullName, s.Tag, s.Text, s.Location, s.Width, s.Height, s.ShapeID, s.ShapeComment ?? "");
            foreach (Connection c in Graph.Connections)
                sb.AppendFormat("{0}.{1}->{2}.{3}\n", c.From.BelongsTo.ShapeID, c.From.Name, c.To.BelongsTo.ShapeID, c.To.Name);
            // For a group decision only the experts' matrices count; a null set of matrices adds
            // nothing.
            sb.Append(Doc.IsGroupDecision || Doc.Matrixs == null ? "" : Matrices(Doc.Matrixs));
            foreach (Expert e in Doc.Experts)
                sb.AppendFormat("{0} {1} {2} {3}\n", e.ID, e.Weight, e.Enable, Matrices(e.Matrixs));
            return sb.ToString();
        }

        static string Matrices(JudgementMatrixs jms)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < jms.MatrixsCount; i++)
            {
                // Each matrix becomes "upper:lower,lower" followed by every stored judgement as "
                // id1/id2=value" and a closing ";".
                sb.Append(jms[i].UpperShpaeid + ":" + string.Join(",", jms[i].LowerShapeids.Cast<long>()));
                foreach (RelativeImportance r in jms[i].RelativeMatrix)
                    sb.AppendFormat(" {0}/{1}={2}", r.ShapeID1, r.ShapeID2, r.Relative);
                sb.Append(";");
            }
            return sb.ToString();
        }

        // Runs act on the next modal window (a dialog or message box) once it is open.
        void Answer(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        // Disposed on the first modal window found, so each Answer acts exactly
                        // once.
                        timer.Dispose();
                        answered.Add(form.Text);
                        act(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        static void Close(Form form) { form.Close(); }

        static void Fill(Form form, string name, string text)
        {
            // Searches child controls too and takes the first match; a missing name throws.
            form.Controls.Find(name, true)[0].Text = text;
        }

        static void Click(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        [Fact]
        public void NewEmptiesTheModel()
        {
            BuildModel(2);
            Doc.SetPassword("secret1");
            // Run after a group model with a password, so each cleared part and flag is checked.
            ahp.NewFile();
            Assert.Empty(Graph.Shapes);
            Assert.Null(Doc.Matrixs);
            Assert.Empty(Doc.Experts);
            Assert.False(Doc.Encrypted || Doc.Saved || Doc.IsGroupDecision);
        }

        [Theory]
        [InlineData("m.ahp", 0)]
        [InlineData("m.ahpx", 0)]
        [InlineData("m.xml", 2)]
        [InlineData("g.ahp", 2)]
        public void ASavedModelOpensAgainTheSame(string name, int experts)
        {
            BuildModel(experts);
            // The comment is set only for names not ending in .ahp, so the round trip checks it on
            // .ahpx and .xml. On .ahp it stays null and State writes it as empty.
            Graph.Shapes[1].ShapeComment = name.EndsWith(".ahp") ? null : "cheap";
            string before = State();
            ahp.SaveFileAs(File(name));
            ahp.NewFile();
            ahp.OpenFile(File(name));
            Assert.Equal(before, State());
            Assert.Equal(File(name), Doc.FilePathname);
            // Saving over the opened file, then opening it again, must also keep the model
            // unchanged.
            Doc.SaveFile(Graph);
            ahp.OpenFile(File(name));
            Assert.Equal(before, State());
        }

        [Theory]
        [InlineData("V10.0.0.0", true)]
        [InlineData("", true)]
        [InlineData("#VER_1.2.10#", true)]
        [InlineData("V9.0.0.0", false)]
        public void TheBinaryReaderAcceptsItsHeaders(string header, bool accepted)
        {
            BuildModel();
            // With no matrices, State holds only shapes and links, which the header change must
            // not disturb.
            Doc.Matrixs = null;
            Doc.SaveFileV2(File("m.ahp"), Graph);
            string before = State();
            byte[] body;
            using (BinaryReader r = new BinaryReader(System.IO.File.OpenRead(File("m.ahp"))))
            {
                // Reads the leading string the way BinaryWriter writes it, length first, so what
                // remains is the body. ReadBytes takes up to 100000 bytes of it.
                r.ReadString();
                body = r.ReadBytes(100000);
            }
            using (BinaryWriter w = new BinaryWriter(System.IO.File.Create(File("h.ahp"))))
            {
                // BinaryWriter writes the new header length-prefixed, so only the header differs
                // from the saved file.
                w.Write(header);
                w.Write(body);
            }
            Exception e = Record.Exception(() => Doc.OpenFile(File("h.ahp"), Graph));
            Assert.Equal(accepted, e == null);
            if (accepted)
                Assert.Equal(before, State());
        }

        [Theory]
        [InlineData("10.0.0", true)]
        [InlineData("7.2.5", true)]
        [InlineData("10.0.1", false)]
        public void TheXmlReaderAcceptsItsVersions(string version, bool accepted)
        {
            BuildModel();
            ahp.SaveFileAs(File("m.ahpx"));
            // The replacement only takes effect if the saved file holds version 10.0.0. Otherwise
            // the 10.0.1 case would open, and the test would fail.
            System.IO.File.WriteAllText(File("v.ahpx"), System.IO.File.ReadAllText(File("m.ahpx")).Replace("<version>10.0.0<", "<version>" + version + "<"));
            Exception e = Record.Exception(() => Doc.OpenFile(File("v.ahpx"), Graph));
            Assert.Equal(accepted, e == null);
            // A rejected version leaves no shapes on the canvas.
            Assert.Equal(accepted ? 5 : 0, Graph.Shapes.Count);
        }

        [Fact]
        public void OnlyModelFileTypesOpen()
        {
            System.IO.File.WriteAllText(File("m.txt"), "");
            // Assert.Throws wants exactly Exception, not a subclass of it.
            Assert.Throws<Exception>(() => Doc.OpenFile(File("m.txt"), Graph));
        }

        [Theory]
        [InlineData("g.ahp")]
        [InlineData("g.ahpx")]
        public void ExpertsPastTheLimitAreCutWithAWarning(string name)
        {
            BuildModel(7);
            ahp.SaveFileAs(File(name));
            // Closes the one warning that opening seven experts raises.
            Answer(Close);
            ahp.OpenFile(File(name));
            Assert.Single(answered);
            Assert.Equal(Doc.MaxExpertNumber, Doc.Experts.Count);
            // The fifth kept expert is E5, so the first experts are kept in their order.
            Assert.Equal("E5", ((Expert)Doc.Experts[4]).ID);
        }

        [Fact]
        public void APasswordIsSetChangedAndRemovedAndGuardsTheOpen()
        {
            BuildModel();
            // The model has no password yet, so the dialog only asks for the new one twice.
            Answer(f => { Fill(f, "txtConfirmPwd", "secret1"); Fill(f, "txtReconfirmPwd", "secret1"); Click(f, "btnOk"); });
            ahp.ModifyPassword();
            Assert.True(Doc.Encrypted && Doc.VerifyPassword("secret1"));
            ahp.SaveFileAs(File("p.ahpx"));

            // Setting DialogResult closes the modal prompt. The wrong password then brings a
            // message box, closed by the second Answer armed here, and the canvas, which held five
            // shapes, is left empty.
            Answer(f => { f.Controls[0].Text = "wrong"; f.DialogResult = DialogResult.OK; Answer(Close); });
            ahp.OpenFile(File("p.ahpx"));
            Assert.Empty(Graph.Shapes);
            Answer(f => { f.Controls[0].Text = "secret1"; f.DialogResult = DialogResult.OK; });
            ahp.OpenFile(File("p.ahpx"));
            Assert.Equal(5, Graph.Shapes.Count);

            Answer(f => { Fill(f, "txtPwd", "secret1"); Fill(f, "txtConfirmPwd", "secret2"); Fill(f, "txtReconfirmPwd", "secret2"); Click(f, "btnOk"); });
            ahp.ModifyPassword();
            Assert.True(Doc.VerifyPassword("secret2"));
            // The old password with the box ticked and no new one removes the password.
            Answer(f => { Fill(f, "txtPwd", "secret2"); ((CheckBox)f.Controls.Find("ChkShowPwd", true)[0]).Checked = true; Click(f, "btnOk"); });
            ahp.ModifyPassword();
            Assert.False(Doc.Encrypted);
        }

        [Fact]
        public void AModelWithAPasswordShowsNothingBeforeIt()
        {
            BuildModel();
            Doc.SetPassword("secret1");
            ahp.SaveFileAs(File("p.ahpx"));
            ahp.NewFile();
            int nodes = -1;
            // Counted while the password prompt is still open, before the model is read.
            Answer(f => { nodes = ahp.hierarchyModelCtrl.GlacialTreeView.Nodes.Count; f.Controls[0].Text = "secret1"; f.DialogResult = DialogResult.OK; });
            ahp.OpenFile(File("p.ahpx"));
            Assert.Equal(0, nodes);
            Assert.NotEmpty(ahp.hierarchyModelCtrl.GlacialTreeView.Nodes);
        }

        [Theory]
        [InlineData("secret1", "secret2", false)]
        [InlineData("short", "short", false)]
        [InlineData("sixsix", "sixsix", true)]
        public void ANewPasswordNeedsSixCharactersTwice(string first, string second, bool accepted)
        {
            // Shown modeless, so Fill and Click run directly. Only a rejected password opens a
            // message box, which Answer closes.
            using (AhpCtrl.FormModifyPwd form = new AhpCtrl.FormModifyPwd(true))
            {
                form.Show();
                Fill(form, "txtConfirmPwd", first);
                Fill(form, "txtReconfirmPwd", second);
                if (!accepted)
                    Answer(Close);
                Click(form, "btnOk");
                Assert.Equal(accepted ? DialogResult.OK : DialogResult.None, form.DialogResult);
                // "secret1" and "secret2" differ and "short" has five characters; only "sixsix" is
                // accepted, and the dialog result stays None otherwise.
                Assert.Equal(accepted ? first : null, form.NewPwd);
            }
        }

        [Fact]
        public void TheChangeOfAPasswordNeedsTheOldOne()
        {
            Doc.SetPassword("secret1");
            // A wrong old password brings a message box after the dialog, so two windows are
            // answered.
            Answer(f => { Fill(f, "txtPwd", "wrong"); f.Controls.Find("ChkShowPwd", true).Cast<CheckBox>().First().Checked = true; Click(f, "btnOk"); Answer(Close); });
            ahp.ModifyPassword();
            Assert.True(Doc.Encrypted && Doc.VerifyPassword("secret1"));
            Assert.Equal(2, answered.Count);
        }

        [Fact]
        public void ModelAndJudgementsExportAsJson()
        {
            BuildModel();
            Doc.SaveJsonToFile(Graph, false, File("m.json"), File("d.json"));
            JObject model = JObject.Parse(System.IO.File.ReadAllText(File("m.json")));
            JObject data = JObject.Parse(System.IO.File.ReadAllText(File("d.json")));
            Assert.Equal(5, model["Elements"].Count());
            // The first saved connection runs from the goal to Cost, the first link BuildModel
            // made.
            Assert.Equal(c1.ShapeID, (long)model["Connections"][0]["To"]);
            JToken matrix = data["experts"][0]["matrixes"][0];
            Assert.Equal(goal.ShapeID, (long)matrix["upper_id"]);
            // With no experts, the document's own matrices, valued 3, come out as the first
            // expert's, the goal's matrix first.
            Assert.Equal(3, (double)matrix["relatives"][0]["value"]);
        }

        [Fact]
        public void ReturnedQuestionnairesComeInAsAGroupDecision()
        {
            BuildModel();
            string before = State();
            Doc.SaveEMEModel(File("q.eme"), Graph);
            List<string> returned = new List<string>();
            for (int i = 1; i <= 3; i++)
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(File("q.eme"));
                // Each returned copy adds a name and three answered sheets to the questionnaire;
                // the answers of copy i are all i.
                XmlElement name = xml.CreateElement(Names.EME.NAME);
                name.InnerText = "Expert " + i;
                XmlElement sheets = xml.CreateElement(Names.EME.SHEETS);
                sheets.SetAttribute("No_Of_Sheet", "3");
                JudgementMatrixs answers = Matrices(i);
                for (int j = 0; j < 3; j++)
                    answers[j].WriteXml(xml, sheets);
                xml.DocumentElement.AppendChild(name);
                xml.DocumentElement.AppendChild(sheets);
                xml.Save(File(i + ".eme"));
                returned.Add(File(i + ".eme"));
            }
            ahp.NewFile();
            Doc.ImportEME(returned, Graph);
            Assert.True(Doc.IsGroupDecision);
            // The first 11 lines are the 5 shapes and 6 links, so the import must rebuild the
            // model itself.
            Assert.Equal(before.Split('\n').Take(11), State().Split('\n').Take(11));
            Assert.Equal(new[] { "Expert 1", "Expert 2", "Expert 3" }, Doc.Experts.Cast<Expert>().Select(e => e.ID));
            // Experts[1] is Expert 2, whose answers are all 2; Matrixs[2] is Quality's matrix,
            // third after the goal's and Cost's.
            Assert.Equal(2, ((Expert)Doc.Experts[1]).Matrixs[2].GetRelative(a1.ShapeID, a2.ShapeID));
        }

        // An AHP survey sheet: row 6 heads it, the answer rows follow, the end mark closes them.
        string Survey(string name, string head, int leftColumn, string id = "E9")
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("AHP");
            IRow row = sheet.CreateRow(6);
            row.CreateCell(0).SetCellValue(head);
            row.CreateCell(4).SetCellValue(id);
            row.CreateCell(6).SetCellValue("Wang");
            ICellStyle left = book.CreateCellStyle();
            left.FillForegroundColor = (short)AhpCtrl.AhpSurveyColorIndexNumber.Left;
            int r = 7;
            foreach (Shape upper in new[] { goal, c1, c2 })
            {
                Shape[] lower = upper == goal ? new[] { c1, c2 } : new[] { a1, a2 };
                row = sheet.CreateRow(r++);
                row.CreateCell(0).SetCellValue(upper.ShapeID.ToString());
                row.CreateCell(1).SetCellValue(lower[0].ShapeID.ToString());
                row.CreateCell(2).SetCellValue(lower[1].ShapeID.ToString());
                for (int c = 5; c <= 21; c++)
                    row.CreateCell(c).CellStyle = c == leftColumn ? left : book.CreateCellStyle();
            }
            // Row 10, right after the three answer rows.
            sheet.CreateRow(r).CreateCell(0).SetCellValue(AhpCtrl.AhpSurvey.JSON_CONFIG);
            using (FileStream fs = System.IO.File.Create(File(name)))
                book.Write(fs);
            return File(name);
        }

        [Theory]
        [InlineData("e.xls", "E9", "E9(Wang")]
        [InlineData("kim.xls", "", "kim(Wang")]
        public void AnExpertsSurveyAnswersComeIn(string name, string id, string expertId)
        {
            BuildModel();
            // The fill in column 11 reads as 3 for every pair, checked on Quality's matrix.
            ahp.ImportSurveyXls(Survey(name, "", 11, id));
            Expert expert = (Expert)Doc.Experts.Cast<Expert>().Single();
            // With an id the expert is named from it; with an empty id, from the file name "kim",
            // each followed by "(" and the name in cell 6.
            Assert.Equal(expertId, expert.ID);
            Assert.True(Doc.IsGroupDecision);
            Assert.Equal(3, expert.Matrixs.GetMatrixByUpperShapeID(c2.ShapeID).GetRelative(a1.ShapeID, a2.ShapeID));
        }

        [Fact]
        public void TheSurveyOfTheModelIsRefused()
        {
            BuildModel();
            Answer(Close);
            // A sheet headed with the model code brings one message and adds no expert.
            ahp.ImportSurveyXls(Survey("m.xls", AhpCtrl.AhpSurvey.SIGN_MODEL_CODE, 11));
            Assert.Single(answered);
            Assert.Empty(Doc.Experts);
        }

        [Fact]
        public void TheModelPictureIsSavedAndReadBackFromTheFile()
        {
            BuildModel();
            long size;
            byte[] png = Doc.ModelPic(out size, Graph);
            Assert.Equal(png.Length, size);
            ahp.SaveFileAs(File("m.ahpx"));
            // Reads the picture back out of the saved file into the pics folder and returns its
            // path.
            string back = Doc.GetModelPic(File("m.ahpx"), File("pics"));
            using (Bitmap saved = new Bitmap(new MemoryStream(png)))
            using (Bitmap read = new Bitmap(back))
            {
                Assert.Equal(saved.Size, read.Size);
                Assert.True(saved.Width > 300 && saved.Height > 240);
            }
        }

        // The copy of the model that the results are drawn on holds its label (the rectangle-ellipse
        // union) too, so each copy takes its own shape's id.
        [Fact]
        public void TheResultCopyOfTheModelHoldsEveryShape()
        {
            BuildModel();
            Add(BasicShapeType.Label, TSSchemeFrom.LabelText, "Note", 400, 20);
            GraphControl copy = new GraphControl();
            // A label is added beside the model, so the copy must carry it with its own id as
            // well.
            Doc.DrawGraphs(Graph, copy);
            Assert.Equal(Graph.Shapes.Cast<Shape>().Select(s => s.ShapeID), copy.Shapes.Cast<Shape>().Select(s => s.ShapeID));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void UndoRestoresTheMatricesAndExperts(int experts)
        {
            BuildModel(experts);
            string before = State();
            // Snapshot taken before any change.
            Doc.SaveMatrixAndExperts();
            // With experts present State omits the document's matrices, so this change shows only
            // when there are no experts; with experts, the change to them shows.
            Doc.Matrixs[0].SetRelative(c1.ShapeID, c2.ShapeID, -5);
            foreach (Expert e in Doc.Experts)
                e.Matrixs[1].SetRelative(a1.ShapeID, a2.ShapeID, 7);
            Assert.NotEqual(before, State());
            Doc.RestoreMatrixAndExperts();
            Assert.Equal(before, State());
        }
    }
}
