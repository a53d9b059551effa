/*
 * Bundles the inputs and output of one sensitivity analysis: a step count, the upper element's ID,
 * nested lists of shape-ID/weight pairs, and the resulting curves as lists of points. The
 * constructor stores the given list references as they are, without copying or validating them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ZedGraph;

namespace AhpCtrl
{
    /// <summary>
    /// 敏感度分析计算对象
    /// </summary>
    public class SensitivityCalcObject
    {
        /// <summary>
        /// 步数
        /// </summary>
        public int Step { get; set; }

        /// <summary>
        /// 上层要素编号
        /// </summary>
        /// <remarks>如果为-1时，表示指标层</remarks>
        public long UpperID { get; set; }

        /// <summary>
        /// 编号-权重对
        /// </summary>
        public List<List<CalRelative.ShapeIDWeightPair>> IDWeightPairs { get; set; }

        /// <summary>
        /// 敏感度分析曲线
        /// </summary>
        public List<List<PointD>> Curves { get; set; }

        /// <summary>
        /// Null lists are accepted and stored as null, so readers of IDWeightPairs or Curves must
        /// allow for that.
        /// </summary>
        public SensitivityCalcObject(int step, long upperID, List<List<CalRelative.ShapeIDWeightPair>> idWeightPairs,
            List<List<PointD>> curves)
        {
            this.Step = step;
            this.UpperID = upperID;
            this.IDWeightPairs = idWeightPairs;
            this.Curves = curves;
        }
    }
}
