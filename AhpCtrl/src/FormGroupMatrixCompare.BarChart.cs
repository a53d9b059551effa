/*
 * Builds a ZedGraph bar chart that compares how each expert judged one pair of elements under a
 * chosen parent element. CacluateRelativeImportanceOfAp reads the pair from the selected tab's
 * RelativeImportance tag and walks the expert entries in MatrixScale. For each expert it pulls the
 * judgement for that pair and fills three parallel lists: bar height, label text and colour.
 * DrawBarChart turns those lists into one bar per expert. GetImportanceText supplies the scale
 * label shown next to a rating, and Importace2R converts a numeric ratio back to that signed
 * integer scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using ZedGraph;
using AhpCtrl.Document;
using OlVyAav8UAXyst5u8Z;

namespace AhpCtrl
{
    public partial class FormGroupMatrixCompare : MetroForm
    {
        #region 其他对象

        /// <summary>
        /// ap:一个专家对某个准则或者方案的对比矩阵
        /// </summary>
        private void CacluateRelativeImportanceOfAp(long apID)
        {
            Expert expert = null;
            long shapeID1 = 0L;
            long shapeID2 = 0L;
            List<double> doubleValueList = new List<double>();
            List<string> stringValueList = new List<string>();
            List<Color> colorValueList = new List<Color>();
            // Without a selected tab that carries a tag there is no pair to compare, so the chart
            // is left unchanged.
            if (superTabControl1.SelectedTab == null || superTabControl1.SelectedTab.Tag == null)
                return;
            // The tag is expected to be a RelativeImportance. ShapeID1 and ShapeID2 name the pair
            // whose judgement each expert bar shows.
            shapeID1 = (superTabControl1.SelectedTab.Tag as RelativeImportance).ShapeID1;
            shapeID2 = (superTabControl1.SelectedTab.Tag as RelativeImportance).ShapeID2;

            foreach (LabelItem item in MatrixScale.Items)
            {
                // One entry in MatrixScale is skipped by name. Every other item must carry an
                // Expert in its Tag.
                if (item.Name == R6mBuvexa2I4lPHXtU.XHubtwtPYa(44348))
                    continue;
                expert = item.Tag as Expert;
                // Each expert has one judgement matrix per parent shape. apID selects the matrix
                // that compares the children of that parent.
                JudgementMatrix judgeMatrix = expert.Matrixs.GetMatrixByUpperShapeID(apID);

                double importance = 0.0;
                int rValue;
                string title;
                // A pair holds either directly entered numeric text or an index on the integer
                // scale. Both paths end with a bar height in importance and a label in title.
                if (judgeMatrix.GetIsDirectValue(shapeID1, shapeID2))
                {
                    string textImportance = judgeMatrix.GetRelativeValueDirect(shapeID1, shapeID2);
                    // The text is parsed twice: once mapped through GetEvenFrom129Value for the
                    // bar height, and once kept as the raw ratio for the label.
                    importance = GetEvenFrom129Value(Convert.ToDouble(textImportance));
                    double value = Convert.ToDouble(textImportance);
                    // The #.### format drops a leading zero and trailing zeros, so 0.5 shows as .5
                    // and 3.0 shows as 3.
                    title = value.ToString("#.###") + " (" + textImportance + ")";
                }
                else
                {
                    rValue = judgeMatrix.GetRelative(shapeID1, shapeID2);
                    // -1 marks a pair this expert has not judged. The expert still gets a
                    // zero-height bar and a null title, so the lists stay aligned with the order
                    // of MatrixScale.
                    if (rValue == -1)
                    {
                        importance = 0.0;
                        title = null;
                    }
                    else
                    {
                        // GetDoubleByIntValue turns the scale index into its ratio. That ratio is
                        // mapped to a bar height and also printed with GetImportanceText's label
                        // for the same index.
                        importance = GetEvenFrom129Value(GetDoubleByIntValue(rValue));
                        double value = GetDoubleByIntValue(rValue);
                        title = value.ToString("#.###") + " (" + GetImportanceText(rValue) + ")";
                    }
                }

                // The three lists grow together, one entry per expert, so index i in each list
                // describes the same bar.
                doubleValueList.Add(importance);
                stringValueList.Add(expert.ID + R6mBuvexa2I4lPHXtU.XHubtwtPYa(44890) + title);
                colorValueList.Add(item.SymbolColor);
            }

            // The names of the parent and of both compared shapes are looked up from the document
            // by shape ID.
            String strID1 = doc.GetTextByShapeID(apID);
            String strID2 = doc.GetTextByShapeID(shapeID1);
            String strID3 = doc.GetTextByShapeID(shapeID2);

            DrawBarChart(strID1, strID2, strID3, doubleValueList, stringValueList, colorValueList);
        }

        #endregion

        #region 绘图

        private void DrawBarChart(string apID,string ID1,string ID2,List<double> doubleValues, List<string> stringValues, List<Color> colorValues)
        {
            GraphPane myPane = zedGraphControl1.GraphPane;
            
            zedGraphControl1.IsShowPointValues = true;
            // Taken off first, so each redraw leaves the handlers subscribed once.
            zedGraphControl1.PointValueEvent -= new ZedGraphControl.PointValueHandler(zedGraphControl_PointValueEvent);
            zedGraphControl1.ContextMenuBuilder -= new ZedGraphControl.ContextMenuBuilderEventHandler(zedGraphControl_ContextMenuBuilder);
            zedGraphControl1.PointValueEvent += new ZedGraphControl.PointValueHandler(zedGraphControl_PointValueEvent);
            zedGraphControl1.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zedGraphControl_ContextMenuBuilder);

            myPane.Chart.Fill = new Fill(Color.White, Color.LightGray, 45.0f);
            // Zooming out and clearing the curves and graph objects removes the bars of a previous
            // pair, so repeated calls do not stack charts.
            zedGraphControl1.ZoomOutAll(myPane);
            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();
            // The Y range is fixed at -8 to 8 rather than auto-scaled, so bars for different pairs
            // are drawn against the same scale.
            myPane.YAxis.Scale.Max = 8.0;
            myPane.YAxis.Scale.Min = -8.0;
            myPane.YAxis.Scale.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.Title.Text = R6mBuvexa2I4lPHXtU.XHubtwtPYa(44980);
            myPane.XAxis.Title.Text = null; 
            myPane.YAxis.Title.Text = null;

            BarItem barItem = null;
            // Each expert becomes its own BarItem holding a single value, coloured with that
            // expert's symbol colour from MatrixScale.
            for (int i = 0; i < doubleValues.Count; ++i)
            {
                double[] arrDouble = new double[] { doubleValues[i] };
                barItem = myPane.AddBar(null, null, arrDouble, colorValues[i]);
                // AddBar is given no label, so the expert ID and rating text are kept in the bar's
                // Tag.
                barItem.Tag = stringValues[i];
                barItem.Bar.Fill = new Fill(colorValues[i], Color.White, colorValues[i]);
            }
            
            // No X values are supplied, so the text axis places bars by their order.
            myPane.XAxis.Type = ZedGraph.AxisType.Text;
            zedGraphControl1.AxisChange();					// X轴 Y轴 都要刷新图像
            zedGraphControl1.Invalidate();					// 刷新整个容器

        }

        /// <summary>
        /// Maps a numeric ratio onto the signed integer scale. Ratios of about 1 and above become 1
        /// to 9, and smaller ratios become -2 to -9 as reciprocals; no ratio yields -1.
        /// </summary>
        private int Importace2R(string textImportance)
        {
            double importance;
            importance = Convert.ToDouble(textImportance);
            // Thresholds below 1 fall between reciprocals. For example, 0.3 passes 0.29 and gives
            // -3, while 2.7 passes 2.5 and gives 3. Anything from 0.75 up to 1.5 gives 1. The
            // final else is reached only by NaN, since every comparison with NaN is false. A null
            // string converts to 0 and gives -9.
            if (importance >= 8.5)
                return 9;
            else if (importance >= 7.5)
                return 8;
            else if (importance >= 6.5)
                return 7;
            else if (importance >= 5.5)
                return 6;
            else if (importance >= 4.5)
                return 5;
            else if (importance >= 3.5)
                return 4;
            else if (importance >= 2.5)
                return 3;
            else if (importance >= 1.5)
                return 2;
            else if (importance >= 0.75)
                return 1;
            else if (importance >= 0.41)
                return -2;
            else if (importance >= 0.29)
                return -3;
            else if (importance >= 0.225)
                return -4;
            else if (importance >= 0.19)
                return -5;
            else if (importance >= 0.155)
                return -6;
            else if (importance >= 0.133)
                return -7;
            else if (importance >= 0.118)
                return -8;
            else if (importance < 0.118)
                return -9;
            else 
                return 1;
        }

        /// <summary>
        /// Returns the label text for one signed scale value. Each value from 1 to 9 and from -2 to
        /// -9 has its own entry.
        /// </summary>
        private string GetImportanceText(int rValue)
        {
            switch (rValue)
            {
                case 1:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(494);
                case 2:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(304);
                case 3:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(488);
                case 4:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(482);
                case 5:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(476);
                case 6:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(470);
                case 7:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(464);
                case 8:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(458);
                case 9:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(452);
                case -2:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44900);
                case -3:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44910);
                case -4:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44920);
                case -5:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44930);
                case -6:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44940);
                case -7:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44950);
                case -8:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44960);
                case -9:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(44970);
                // Any other value, including 0 and -1, gets this default text.
                default:
                    return R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728);
            }
        }

        #endregion

        /// <summary>
        /// Components are released only on an explicit dispose, and the base MetroForm then runs
        /// its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
