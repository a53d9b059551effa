using System.Collections;

namespace AhpCtrl.CalRelative
{
    /// <summary>
    /// The calculation side of a judgement matrix: its upper shape, the lower shapes with their
    /// weights, and the upper shape's weight to the goal. Only the members JudgeMatrixs reads are
    /// here; the construction from a Document.JudgementMatrix and the calculation come with the
    /// calculation part.
    /// </summary>
    public class JudgeMatrix
    {
        private ArrayList lowerShapeIDs = new ArrayList();
        private Hashtable weights = new Hashtable();

        public long UpperShapeID { get; set; }

        public double WeightinessToGoal { get; set; }

        public int LowerShapeCount
        {
            get { return lowerShapeIDs.Count; }
        }

        public long GetLowerShapeIDByIndex(int index)
        {
            return (long)lowerShapeIDs[index];
        }

        public double GetWeightinessScaleByShapeID(long shapeID)
        {
            return weights.ContainsKey(shapeID) ? (double)weights[shapeID] : 0;
        }

        public void SetWeightinessScaleByShapeID(long shapeID, double weight)
        {
            weights[shapeID] = weight;
        }
    }
}
