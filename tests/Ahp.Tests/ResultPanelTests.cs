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
using DevComponents.DotNetBar;
using FormulationAndSchemeCtrl;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using ZedGraph;

namespace Ahp.Tests
{
    public class ResultPanelTests : IDisposable
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string dir = Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid().ToString("N"));
        readonly MainForm main = new MainForm(-1);
        readonly List<string> shown = new List<string>();
        ResultDetailCtrl panel;
        Shape goal, cost, quality, a, b;

        public ResultPanelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(dir, true);
        }

        AhpCtrl.AhpCtrl Ahp { get { return main.Controls.OfType<AhpCtrl.AhpCtrl>().Single(); } }

        // Goal over Cost and Quality (Cost 3 times Quality), A and B under both (A twice B under Cost, B
        // 3 times A under Quality): A 0.5625, B 0.4375. In group mode E1 judges so, E2 the other way
        // round (Quality 3 times Cost). Saved and opened in the main window, (the group) calculated and
        // the result panel opened.
        ResultDetailCtrl Open(bool group = false)
        {
            goal = Add(BasicShapeType.Ellipse, TSSchemeFrom.TopText, "Goal", 150, 20);
            cost = Add(BasicShapeType.Rectangle, TSSchemeFrom.MiddleText, "Cost", 40, 120);
            quality = Add(BasicShapeType.Rectangle, TSSchemeFrom.MiddleText, "Quality", 260, 120);
            a = Add(BasicShapeType.Diamond, TSSchemeFrom.BottomText, "A", 40, 220);
            b = Add(BasicShapeType.Diamond, TSSchemeFrom.BottomText, "B", 260, 220);
            foreach (Shape[] link in new[] { new[] { goal, cost }, new[] { goal, quality }, new[] { cost, a }, new[] { cost, b }, new[] { quality, a }, new[] { quality, b } })
                Ahp.ModelGraphic.AddConnection(link[0].Connectors["Bottom"], link[1].Connectors["Top"], false);
            Ahp.MainDoc.Matrixs = Matrices(3);
            if (group)
            {
                Ahp.MainDoc.Experts.Add(new Expert("E1") { Matrixs = Matrices(3), Weight = 0.5 });
                Ahp.MainDoc.Experts.Add(new Expert("E2") { Matrixs = Matrices(-3), Weight = 0.5 });
                Ahp.MainDoc.IsGroupDecision = true;
            }
            string file = Path.Combine(dir, "model.ahpx");
            Ahp.SaveFileAs(file);
            main.Show();
            Ahp.OpenFile(file);
            // Group > Calculate the group > the matrices' geometric mean, then Calculate > Result panel.
            if (group)
                Answering(((ToolStripMenuItem)Menu("&G").DropDownItems[6]).DropDownItems[0].PerformClick);
            Menu("&C").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Contains("&R")).PerformClick();
            panel = main.Controls.OfType<ResultControl>().Single().Controls.OfType<ResultDetailCtrl>().Single();
            return panel;
        }

        ToolStripMenuItem Menu(string key)
        {
            return main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text.Contains(key));
        }

        Shape Add(BasicShapeType type, string kind, string text, float x, float y)
        {
            Shape shape = Ahp.ModelGraphic.AddBasicShape(type, text, new PointF(x, y));
            shape.Tag = kind;
            return shape;
        }

        JudgementMatrixs Matrices(int goalJudgement)
        {
            JudgementMatrixs matrices = new JudgementMatrixs();
            matrices.AddMatrix(Matrix(goal, cost, quality, goalJudgement));
            matrices.AddMatrix(Matrix(cost, a, b, 2));
            matrices.AddMatrix(Matrix(quality, a, b, -3));
            return matrices;
        }

        static JudgementMatrix Matrix(Shape upper, Shape first, Shape second, int relative)
        {
            JudgementMatrix jm = new JudgementMatrix(upper.ShapeID, new ArrayList { first.ShapeID, second.ShapeID });
            jm.SetRelative(first.ShapeID, second.ShapeID, relative);
            return jm;
        }

        T Find<T>(string name) where T : System.Windows.Forms.Control
        {
            return (T)panel.Controls.Find(name, true).Single();
        }

        T Item<T>(string name) where T : BaseItem
        {
            return Find<DevComponents.DotNetBar.Bar>("bar1").Items.OfType<T>().Single(i => i.Name == name);
        }

        static void Click(BaseItem item)
        {
            typeof(BaseItem).GetMethod("PerformClick", Hidden).Invoke(item, null);
        }

        static string[][] Rows(IEnumerable items)
        {
            return items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        string[][] Group(string header)
        {
            return Rows(Find<ListView>("DuARipKVkC").Groups.Cast<ListViewGroup>().Single(g => g.Header == header).Items);
        }

        // Runs act answering its dialogs as a person would: OK in the export settings, path (or cancel
        // for null) in the save dialog; message boxes are closed and their texts kept in shown.
        void Answering(Action act, string path = null)
        {
            HashSet<Form> done = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != main && !f.InvokeRequired && done.Add(f)).ToList())
                {
                    if (form is FormExportParameters)
                        ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                    else if (form.GetType().Name == "DialogForm")
                    {
                        FileDialog save = (FileDialog)typeof(ResultDetailCtrl).GetField("saveFileDialog", Hidden).GetValue(panel);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(save)).Text = path;
                        ((Button)typeof(FileDialog).GetField(path == null ? "cancelButton" : "openSaveButton", Hidden).GetValue(save)).PerformClick();
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        shown.Add((string)form.GetType().GetField("msgbox_text", Hidden).GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
            act();
            timer.Dispose();
        }

        // Exports in the given format to the file name (or cancels for null).
        string Export(int format, string name)
        {
            string path = name == null ? null : Path.Combine(dir, name);
            Item<ComboBoxItem>("GFVJRfDgEP").SelectedIndex = format;
            Answering(panel.ExportMatrix, path);
            return path;
        }

        [Fact]
        public void ThePanelShowsTheRankingTheLayersTheMatricesAndTheModelWithItsWeights()
        {
            Open();
            Assert.Equal(new[] { ResultDetail.TotalGroupHeader, ResultDetail.MiddleGroupHeaderPre + "1" + ResultDetail.MiddleGroupHeaderPost, "1s47412Goals47386", "2s47412Costs47386", "3s47412Qualitys47386" },
                Find<ListView>("DuARipKVkC").Groups.Cast<ListViewGroup>().Select(g => g.Header.Split(new[] { ResultDetail.Consistence }, StringSplitOptions.None)[0]));
            // The ranking takes a hidden number format (its placeholder), the layers four decimals.
            Assert.Equal(new[] { new[] { ResultDetail.FirstLine1, ResultDetail.FirstLine2 }, new[] { "A", "s8922" }, new[] { "B", "s8922" } }, Group(ResultDetail.TotalGroupHeader));
            Assert.Equal(new[] { new[] { ResultDetail.MiddleFirstLine1, ResultDetail.MiddleFirstLine2 }, new[] { "Cost", "0.7500" }, new[] { "Quality", "0.2500" } },
                Group(ResultDetail.MiddleGroupHeaderPre + "1" + ResultDetail.MiddleGroupHeaderPost));
            GraphControl copy = Find<GraphControl>("dArJBaLTij");
            Assert.Equal(Ahp.ModelGraphic.Shapes.Cast<Shape>().Select(s => s.ShapeID), copy.Shapes.Cast<Shape>().Select(s => s.ShapeID));
            Assert.Equal(new[] { "1.0000", "0.7500", "0.2500", "0.5625", "0.4375" }, copy.Shapes.Cast<Shape>().Select(s => s.Text));
            Assert.Equal("s47288", Find<Control>("sFWRjfEbOF").Text);
            Assert.True(Item<LabelItem>("hZ7Jgia2WZ").Visible);
            Assert.False(Item<LabelItem>("KQ9JwWpiNR").Visible);
            // The first matrix is shown on the matrices' tab: its values and weights.
            Assert.Equal(new[] { "Goal", "Cost", "Quality" }, Find<ItemPanel>("ruM6XBhfmh").Items.Cast<ButtonItem>().Select(i => i.Text));
            Assert.Equal(new[] { new[] { "Goal", "Cost", "Quality", "权重" }, new[] { "Cost", "1.000", "3.000", "0.750" }, new[] { "Quality", "0.333", "1.000", "0.250" } },
                Rows(Find<ListView>("mL06ePFZUA").Items));
        }

        [Fact]
        public void ReturnClosesThePanel()
        {
            ResultControl shell = (ResultControl)Open().Parent;
            Assert.True(shell.Visible);
            ((Button)shell.Controls.Find("btnReturn", false).Single()).PerformClick();
            Assert.False(shell.IsOpen);
            Assert.False(shell.Visible);
            Assert.True(Ahp.Visible);
            // Opened again, the panel shows a new view of the calculation.
            Menu("&C").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Contains("&R")).PerformClick();
            Assert.True(shell.Visible);
            Assert.NotSame(panel, shell.Controls.OfType<ResultDetailCtrl>().Single());
        }

        [Fact]
        public void InGroupModeAMatrixButtonAndAnExpertButtonShowThatExpertsMatrix()
        {
            Open(true);
            ItemPanel experts = Find<ItemPanel>("j6O6pwPVmA");
            Assert.Equal(200, Find<Control>("y7m60eLCxO").Width);
            Assert.Equal(new[] { "聚合排序", "E1(0.5000)", "E2(0.5000)" }, experts.Items.Cast<ButtonItem>().Select(i => i.Text));
            Assert.True(Item<LabelItem>("KQ9JwWpiNR").Visible);
            // Each shown expert's matrices, then the merged ones, are groups of the results.
            Assert.Equal(6, Find<ListView>("DuARipKVkC").Groups.Cast<ListViewGroup>().Count(g => g.Header.StartsWith("1-") || g.Header.StartsWith("2-")));
            // The merged matrices' button is chosen first; an expert's button shows that expert's matrix
            // of the chosen matrix button (the goal's), a matrix button that matrix of the chosen expert.
            Click(experts.Items[2]);
            ListView matrix = Find<ListView>("mL06ePFZUA");
            Assert.Equal(new[] { new[] { "Goal", "Cost", "Quality", "权重" }, new[] { "Cost", "1.000", "0.333", "0.250" }, new[] { "Quality", "3.000", "1.000", "0.750" } }, Rows(matrix.Items));
            GraphPane bars = Find<ZedGraphControl>("UYEJxrZSmD").GraphPane;
            Assert.Equal(new[] { "Cost", "Quality" }, bars.CurveList.Select(c => (string)c.Tag));
            Assert.Equal(new[] { 0.25, 0.75 }, bars.CurveList.Select(c => Math.Round(c.Points[0].Y, 4)));
            Click(Find<ItemPanel>("ruM6XBhfmh").Items[1]);
            Assert.Equal(new[] { new[] { "Cost", "A", "B", "权重" }, new[] { "A", "1.000", "2.000", "0.667" }, new[] { "B", "0.500", "1.000", "0.333" } }, Rows(matrix.Items));
            Assert.StartsWith("E2 Cost", matrix.Groups[0].Header);
            Assert.Single(((Delegate)typeof(ZedGraphControl).GetField("ContextMenuBuilder", Hidden).GetValue(Find<ZedGraphControl>("UYEJxrZSmD"))).GetInvocationList());
        }

        [Fact]
        public void ClickingAShapeOfTheModelShowsItsMatrix()
        {
            Open();
            GraphControl copy = Find<GraphControl>("dArJBaLTij");
            Shape shape = copy.Shapes.Cast<Shape>().Single(s => s.ShapeID == quality.ShapeID);
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, (int)shape.Location.X + 10, (int)shape.Location.Y + 10, 0);
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp", "OnClick" })
                typeof(GraphControl).GetMethod(raise, Hidden).Invoke(copy, new object[] { at });
            Assert.Equal(1, Find<DevComponents.DotNetBar.TabControl>("RdW6GIUOnA").SelectedTabIndex);
            Assert.Equal(new[] { "A", "1.000", "0.333", "0.250" }, Rows(Find<ListView>("mL06ePFZUA").Items)[1]);
        }

        [Fact]
        public void TheReportExportsToExcelWithThePictureAndTheCheckedGroups()
        {
            Open();
            string path = Export(3, "report.xls");
            Assert.Equal(new[] { "系统已经导出成功！" }, shown);
            HSSFWorkbook book;
            using (FileStream file = File.OpenRead(path))
                book = new HSSFWorkbook(file);
            ISheet sheet = book.GetSheetAt(0);
            Assert.StartsWith("Goal_", sheet.SheetName);
            Assert.Equal("Goal", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Single(book.GetAllPictures());
            List<string> column = Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r) == null ? null : sheet.GetRow(r).GetCell(0)?.ToString()).ToList();
            int ranking = column.IndexOf(ResultDetail.TotalGroupHeader), layer = column.IndexOf("Cost");
            string scale = Find<Control>("n7WRqfDiQ0").Text + "s47288 导出时间: ";
            Assert.Equal(scale, column[ranking - 2]);
            Assert.Equal("A", column[ranking + 2]);
            Assert.Equal("s8922", sheet.GetRow(ranking + 2).GetCell(1).StringCellValue);
            Assert.Equal(0.75, sheet.GetRow(layer).GetCell(1).NumericCellValue);

            // Without the picture and the ranking: the title line at row 9, no ranking group.
            Item<CheckBoxItem>("F6HJ6NpspP").Checked = false;
            Item<CheckBoxItem>("TbuQi6o0x9").Checked = false;
            using (FileStream file = File.OpenRead(Export(3, "plain.xls")))
                book = new HSSFWorkbook(file);
            sheet = book.GetSheetAt(0);
            Assert.Empty(book.GetAllPictures());
            Assert.Equal(scale, sheet.GetRow(9).GetCell(0).StringCellValue);
            Assert.Equal(ResultDetail.MiddleGroupHeaderPre + "1" + ResultDetail.MiddleGroupHeaderPost, sheet.GetRow(11).GetCell(0).StringCellValue);
        }

        // The document exports (PDF, RTF, HTML) take their font from a hidden file name in the system
        // folder (empty under Mono).
        const string FontFailure = "Font 's13322' with 's13366' is not recognized.";

        [Fact]
        public void TheHtmlExportKeepsThePictureInItsFilesFolderButStopsAtTheHiddenFontFile()
        {
            Open();
            string path = Export(2, "report.html");
            string[] files = Directory.GetFiles(Path.Combine(dir, "report_files"));
            Assert.Single(files);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(files[0]).Take(2));
            Assert.Equal(new[] { "一级指标层s13454" + FontFailure }, shown);
            // The failure closes the document before it was opened: an empty page.
            Assert.Equal("<html>\n\t<head>\n\t</body>\n</html>", File.ReadAllText(path));
        }

        [Fact]
        public void TheRtfAndPdfExportsStopAtTheHiddenFontFile()
        {
            Open();
            string rtf = Export(1, "report.rtf"), pdf = Export(0, "report.pdf");
            // The PDF writer, unlike the RTF one, refuses to close the document the failure leaves unopened.
            Assert.Equal(new[] { "一级指标层s13454" + FontFailure, "一级指标层The document is not open." }, shown);
            Assert.Equal(0, new FileInfo(rtf).Length);
            Assert.Equal(0, new FileInfo(pdf).Length);
        }

        [Fact]
        public void TheGraphExportsAsAPictureOnlyWhenTheModelPictureIsChecked()
        {
            Open();
            using (Image image = Image.FromFile(Export(4, "graph.png")))
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
            Item<CheckBoxItem>("F6HJ6NpspP").Checked = false;
            Assert.False(File.Exists(Export(4, "none.png")));
            Assert.Equal(new[] { "系统已经导出成功！", "系统已经导出成功！" }, shown);
        }
    }
}
