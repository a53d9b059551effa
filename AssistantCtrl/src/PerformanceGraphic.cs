using System.Collections.Generic;
using ZedGraph;

namespace AssistantCtrl
{
    /// <summary>
    /// The performance chart of one criterion: a column per sub-criterion and a last "overall"
    /// column; each alternative is a line through its weight under each sub-criterion and its
    /// overall weight.
    /// </summary>
    public class PerformanceGraphic : ZedGraphControl
    {
        public PerformanceGraphic()
        {
            GraphPane.XAxis.Type = AxisType.Text;
            GraphPane.XAxis.Title.Text = "";
            GraphPane.YAxis.Title.Text = AssistantCtrlConsts.Pick("权重", "Weight");
        }

        /// <summary>
        /// subResults[i] holds the alternatives' weights under subNames[i]; weightOfGoal their
        /// overall weights and names. The criterion's ID is not drawn.
        /// </summary>
        public void ReDraw(long id, string name, List<string> subNames, List<List<ResultItem>> subResults, List<ResultItem> weightOfGoal)
        {
            System.Drawing.Color[] colors = new AssistantCtrlConsts().ColorList;
            List<string> labels = new List<string>(subNames);
            labels.Add(AssistantCtrlConsts.Pick("总体", "Overall"));
            GraphPane.CurveList.Clear();
            GraphPane.Title.Text = name;
            GraphPane.XAxis.Scale.TextLabels = labels.ToArray();
            for (int k = 0; k < weightOfGoal.Count; k++)
            {
                PointPairList points = new PointPairList();
                for (int i = 0; i < subResults.Count; i++)
                    points.Add(i + 1, WeightOf(subResults[i], weightOfGoal[k].ShapeID));
                points.Add(labels.Count, weightOfGoal[k].Value);
                GraphPane.AddCurve(weightOfGoal[k].Text, points, colors[k % colors.Length], SymbolType.Circle).Tag = weightOfGoal[k].ShapeID;
            }
            AxisChange();
            Invalidate();
        }

        /// <summary>Moves each alternative's overall point to its new weight (matched by ShapeID).</summary>
        public void SetWeightOfGoal(List<ResultItem> weightOfGoal)
        {
            foreach (CurveItem curve in GraphPane.CurveList)
                foreach (ResultItem item in weightOfGoal)
                    if (item.ShapeID.Equals(curve.Tag))
                        curve.Points[curve.Points.Count - 1].Y = item.Value;
            AxisChange();
            Invalidate();
        }

        private static double WeightOf(List<ResultItem> items, long shapeID)
        {
            foreach (ResultItem item in items)
                if (item.ShapeID == shapeID)
                    return item.Value;
            return PointPair.Missing;
        }
    }
}
