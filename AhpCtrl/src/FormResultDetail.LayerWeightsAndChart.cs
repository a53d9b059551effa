/*
 * Fills the result window's list view and bar chart from AHP judgement matrices.
 * GetJudgeMatrixsColNumber adds rows to a list group for one middle layer: element names with
 * their weights toward the goal, sorted from largest to smallest. Those weights are either
 * averaged over the enabled experts or read from the combined matrices in calculatedMatrixs.
 * CreateJudgeMatrixsColNumber shows a single matrix, taken from one expert or from the combined
 * set, as a grid under a title line. It then passes that matrix's row weights, names and colours
 * to ShowData. ShowData hands the same three lists to the ZedGraph renderer and to ShowChart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using Netron.GraphLib;
using ZedGraph;
using AssistantCtrl;
using System.Xml.Serialization;
using Common;
using AhpCtrl;

namespace AhpCtrl
{
    /// <summary>
    /// 得到各专家判断矩阵数据及判断矩阵集合整理数据窗口
    /// </summary>
    public partial class FormResultDetail : MetroForm
    {
        /// <summary>
        /// 得到判断矩阵集合指定元素的排序数据
        /// </summary>
        private void GetJudgeMatrixsColNumber(int layerIndex, System.Collections.ArrayList rowItems, System.Windows.Forms.ListViewGroup group)
        {
            JudgeMatrix matrix = null;
            TextValuePair pair;
            List<TextValuePair> pairs;
            Expert firstExpert;

            rowItems.Clear();
            rowItems.Add("");
            rowItems.Add("");
            // Adds a header row whose two cells are blank, so the group starts with a separator
            // before its sorted rows.
            InsertListRow(rowItems, group, true, ListRowDataType.MiddleItem);
            pair = null;
            // Holds one pair per layer shape whose ID matches a matrix's upper shape ID, so a
            // shape with no matching matrix gets no row.
            pairs = new List<TextValuePair>(calculatedMatrixs.Count);
            // Expert weights are averaged only when this flag is set and the aggregate type is
            // neither arithmetic nor geometric matrix aggregation. Otherwise the weights come
            // straight from the combined matrices in calculatedMatrixs.
            if (showGroupDecision && aggregateType != AggregateType.MatrixAggregateAri && aggregateType != AggregateType.MatrixAggregateGeo)
            {
                firstExpert = null;
                // The first enabled expert's matrix list sets how many matrices are walked.
                // Without any enabled expert there is nothing to average, so the method reports
                // the error and returns.
                foreach (Expert expert in mainDoc.Experts)
                {
                    if (expert.Enable)
                    {
                        firstExpert = expert;
                        break;
                    }
                }
                if (firstExpert == null)
                {
                    MessageBox.Show(this, "缺少判断矩阵集合数据", "得到判断矩阵集合的计算数据失败。",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }
                // Every enabled expert's MatrixCalculate is read at the same matrixIndex. This
                // relies on all experts keeping their matrices in the same order and count as the
                // first enabled expert.
                for (int matrixIndex = 0; matrixIndex < firstExpert.MatrixCalculate.Count; matrixIndex++)
                {
                    matrix = firstExpert.MatrixCalculate[matrixIndex];
                    foreach (Shape shape in (ArrayList)mainDoc.MiddleLay[layerIndex])
                    {
                        if (shape.GetID() != matrix.UpperShapeID)
                            continue;
                        // 平均值方式计算
                        double sum = 0;
                        int expertCount = 0;
                        foreach (Expert expert in mainDoc.Experts)
                        {
                            if (!(expert.Enable))
                                continue;
                            expertCount++;
                            sum += expert.MatrixCalculate[matrixIndex].WeightinessToGoal;
                        }
                        // expertCount is at least one here, because firstExpert is itself enabled.
                        // Example: two enabled experts with weights 0.3 and 0.5 give 0.8 / 2 =
                        // 0.4, which is displayed as "0.4".
                        double average = sum / expertCount;
                        pair = new TextValuePair(shape.GetID(), shape.Text, average);
                        pairs.Add(pair);
                    }
                }
                // 对数据重新排序
                Comparison<TextValuePair> expertComparison = new Comparison<TextValuePair>(CompareByValueDescending);
                // Sorting puts the heaviest element first, so the list reads from the most to the
                // least important.
                pairs.Sort(expertComparison);
                for (int index = 0; index < pairs.Count; index++)
                {
                    rowItems.Clear();
                    rowItems.Add(pairs[index].Text);
                    // A value of -1, within 0.00001, marks a missing weight and is shown as an
                    // empty cell. Any other value is formatted with up to three decimals, so
                    // 0.12345 becomes "0.123".
                    if (Math.Abs(pairs[index].Value + 1) < 0.00001)
                        rowItems.Add("");
                    else
                        rowItems.Add(pairs[index].Value.ToString("#0.###"));
                    InsertListRow(rowItems, group, false, ListRowDataType.MiddleItem);
                }
            }
            else
            {
                // Here every combined matrix whose upper shape lies in the chosen layer
                // contributes that shape's WeightinessToGoal directly, with no averaging.
                for (int matrixIndex = 0; matrixIndex < calculatedMatrixs.Count; matrixIndex++)
                {
                    matrix = calculatedMatrixs[matrixIndex];
                    foreach (Shape shape in (ArrayList)mainDoc.MiddleLay[layerIndex])
                    {
                        if (shape.GetID() != matrix.UpperShapeID)
                            continue;
                        pair = new TextValuePair(shape.GetID(), shape.Text, matrix.WeightinessToGoal);
                        pairs.Add(pair);
                    }
                }
                // 对数据重新排序
                Comparison<TextValuePair> resultComparison = new Comparison<TextValuePair>(CompareByValueDescending);
                pairs.Sort(resultComparison);
                for (int index = 0; index < pairs.Count; index++)
                {
                    rowItems.Clear();
                    rowItems.Add(pairs[index].Text);
                    if (Math.Abs(pairs[index].Value + 1) < 0.00001)
                        rowItems.Add("");
                    else
                        rowItems.Add(pairs[index].Value.ToString("#0.###"));
                    InsertListRow(rowItems, group, false, ListRowDataType.MiddleItem);
                }
            }
        }

        /// <summary>
        /// 在ListView对象中创建判断矩阵集合指定元素的排序数据
        /// </summary>
        private void CreateJudgeMatrixsColNumber(Expert expert, long matrixId)
        {
            JudgeMatrixs matrixs = null;
            JudgeMatrix matrix = null;
            string sortValueText = "";
            System.Collections.ArrayList rowItems;
            // A null expert selects the combined matrices, so the same grid and chart code serves
            // both the group result and a single expert's view.
            if (expert != null)
                matrixs = expert.MatrixCalculate;
            else
                matrixs = calculatedMatrixs;
            matrix = matrixs.GetMatrixByShapeID(matrixId);
            // The title has the upper element's name, a consistency value from CalWeightiness with
            // the form's current settings, and the weight to the goal. The diagnostic sum is
            // appended only when usingPso is off.
            sortValueText = null;
            // When usingPso is set, the diagnostic sum is left out of the title. The same flag
            // is also passed to CalWeightiness.
            if (usingPso)
                sortValueText = "";
            else
                sortValueText = "；诊断判断==" + matrix.SortValueSum.ToString("#0.###");

            labelMatrixTitle.Text = mainDoc.GetTextByShapeID(matrix.UpperShapeID).ToString() + "" + "基本相容性==" +
                matrix.CalWeightiness(usingPso, psoPrecision, calcMethod, emPrecision).ToString("#0.###") +
                "；" + "" + goalText + "权重==" + matrix.WeightinessToGoal.ToString("#0.###") + sortValueText + "";

            listViewMatrix.Items.Clear();
            // The header row is the upper element's name, then one column per lower element, then
            // an empty cell over the weight column.
            rowItems = new System.Collections.ArrayList(16);
            rowItems.Add(mainDoc.GetTextByShapeID(matrix.UpperShapeID).ToString());
            for (int col = 0; col < matrix.LowerShapeCount; col++)
            {
                rowItems.Add(mainDoc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(col)).ToString());
            }
            rowItems.Add("");
            InsertAMatrixListRow(rowItems, true, ListRowDataType.Matrix);

            // 确定数据序列
            List<double> values = new List<double>();
            List<string> titles = new List<string>();
            // Each grid row starts with a lower element's name, then its comparison values, then
            // its weight. In the same pass, the weight and name are collected for the chart so the
            // bars follow the row order.
            for (int row = 0; row < matrix.LowerShapeCount; row++)
            {
                rowItems.Clear();
                rowItems.Add(mainDoc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(row)).ToString());
                for (int col = 0; col < matrix.LowerShapeCount; col++)
                {
                    if (Math.Abs(matrix.GetMatrixValueByIndex(row, col) + 1) < 0.00001)
                        rowItems.Add("");
                    else
                        rowItems.Add(matrix.GetMatrixValueByIndex(row, col).ToString("#0.###"));
                }
                rowItems.Add(matrix.GetWeightinessScaleByIndex(row).ToString("#0.###"));
                InsertAMatrixListRow(rowItems, false, ListRowDataType.Matrix);
                values.Add(matrix.GetWeightinessScaleByIndex(row));
                titles.Add(mainDoc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(row)));
            }
            List<Color> colors = new List<Color>(values.Count);
            AssistantCtrlConsts consts = new AssistantCtrlConsts();
            // Colours repeat through ColorList by index modulo its length. With eight colours, for
            // example, the ninth bar reuses the first colour.
            for (int index = 0; index < values.Count; index++)
            {
                colors.Add(consts.ColorList[index % consts.ColorList.Length]);
            }
            ShowData(values, titles, colors);
        }

        private void ShowData(List<double> doubleValues, List<string> stringValues, List<Color> colorValues)
        {
            ShowZedGraph(doubleValues, stringValues, colorValues);
            ShowChart(doubleValues, stringValues, colorValues);
        }

        /// <summary>
        /// 用ZedGraph表达数据
        /// </summary>
        private void ShowZedGraph(List<double> doubleValues, List<string> stringValues, List<Color> colorValues)
        {
            // Rebuilds the chart from scratch on every call, clearing curves and graph objects so
            // bars from the previously shown matrix do not remain.
            ZedGraph.GraphPane myPane = zedGraphMatrix.GraphPane;
            zedGraphMatrix.IsShowPointValues = true;
            // Taken off first, so each redraw leaves the handlers subscribed once.
            zedGraphMatrix.PointValueEvent -= new ZedGraphControl.PointValueHandler(ZedGraph_PointValueEvent);
            zedGraphMatrix.ContextMenuBuilder -= new ZedGraphControl.ContextMenuBuilderEventHandler(ZedGraph_ContextMenuBuilder);
            zedGraphMatrix.PointValueEvent += new ZedGraphControl.PointValueHandler(ZedGraph_PointValueEvent);
            zedGraphMatrix.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(ZedGraph_ContextMenuBuilder);

            // The plot area gets a white-to-light-grey fill at 45 degrees. ZoomOutAll undoes any
            // zoom the user left, so the fixed 0 to 1 Y scale set below takes effect.
            myPane.Chart.Fill = new Fill(Color.White, Color.LightGray, 45.0f);
            //调整ZedGraph的RESET按钮回到正确的位置
            zedGraphMatrix.ZoomOutAll(myPane);
            // 设置图形类型
            myPane.CurveList.Clear();
            zedGraphMatrix.GraphPane.GraphObjList.Clear();
            myPane.YAxis.Scale.Max = 1;
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.Title.Text = "";
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = null;
            myPane.YAxis.Title.Text = null;
            BarItem curItem1 = null;
            // Each value becomes its own BarItem with a single point, which lets every bar carry
            // its own colour. The element name is stored in Tag for the point-value and
            // context-menu handlers.
            for (int iLoop = 0; iLoop < doubleValues.Count; iLoop++)
            {
                double[] dSingleLine = new double[] { doubleValues[iLoop] };
                curItem1 = myPane.AddBar(null, null, dSingleLine, colorValues[iLoop]);
                curItem1.Tag = stringValues[iLoop];
                // The bar fill is a three-colour gradient from the bar colour through white and
                // back to the bar colour.
                curItem1.Bar.Fill = new Fill(colorValues[iLoop], System.Drawing.Color.White,
                    colorValues[iLoop]);
            }
            myPane.XAxis.Type = AxisType.Text;
            // AxisChange recalculates the axis layout before CreateBarLabels, which places the
            // value labels, formatted "#0.###", against that layout. Invalidate then repaints the
            // control.
            zedGraphMatrix.AxisChange();
            BarItem.CreateBarLabels(myPane, false, "#0.###");
            zedGraphMatrix.Invalidate();
        }

        /// <summary>
        /// 用图表表达数据
        /// </summary>
        private void ShowChart(List<double> doubleValues, List<string> stringValues, List<Color> colorValues)
        {
        }
    }

}
