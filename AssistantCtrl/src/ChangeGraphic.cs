using System.Collections.Generic;
using System.Drawing;
using ZedGraph;

namespace AssistantCtrl
{
    /// <summary>
    /// The sensitivity curves: the weight of each alternative (y) as the weight of one criterion
    /// sweeps from 0 to 1 (x), and a vertical line at that criterion's current weight.
    /// </summary>
    public class ChangeGraphic : ZedGraphControl
    {
        private LineObj changedLine;

        public ChangeGraphic()
        {
            GraphPane.Title.Text = "";
            GraphPane.YAxis.Title.Text = AssistantCtrlConsts.Pick("权重", "Weight");
            GraphPane.XAxis.Title.Text = "";
            GraphPane.XAxis.Scale.Min = 0;
            GraphPane.XAxis.Scale.Max = 1;
        }

        public bool IsShowLegend
        {
            get { return GraphPane.Legend.IsVisible; }
            set { GraphPane.Legend.IsVisible = value; Invalidate(); }
        }

        /// <summary>One curve per name; criterion names the swept criterion, weight its current weight.</summary>
        public void ReDraw(string criterion, List<string> names, List<List<PointD>> curves, double weight)
        {
            Color[] colors = new AssistantCtrlConsts().ColorList;
            GraphPane.CurveList.Clear();
            GraphPane.XAxis.Title.Text = AssistantCtrlConsts.Pick(criterion + " 的权重", "Weight of " + criterion);
            for (int i = 0; i < curves.Count; i++)
            {
                PointPairList points = new PointPairList();
                foreach (PointD point in curves[i])
                    points.Add(point.X, point.Y);
                GraphPane.AddCurve(i < names.Count ? names[i] : "", points, colors[i % colors.Length], SymbolType.None);
            }
            AxisChange();
            MoveChangedLine(weight);
        }

        /// <summary>Moves the vertical line to weight; a negative weight hides it.</summary>
        public void MoveChangedLine(double weight)
        {
            GraphPane.GraphObjList.Remove(changedLine);
            changedLine = null;
            if (weight >= 0)
            {
                changedLine = new LineObj(Color.Red, weight, 0, weight, 1);
                changedLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                changedLine.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                GraphPane.GraphObjList.Add(changedLine);
            }
            Invalidate();
        }
    }
}
