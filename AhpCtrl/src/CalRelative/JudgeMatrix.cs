using System;
using System.Collections;
using AhpCtrl.Document;
using Common;

namespace AhpCtrl.CalRelative
{
    /// <summary>
    /// The calculation side of a judgement matrix: its upper shape, the lower shapes with their
    /// weights, the pairwise values, λmax, CR and the upper shape's weight to the goal.
    /// </summary>
    public class JudgeMatrix
    {
        private ArrayList lowerShapeIDs = new ArrayList();
        private Hashtable weights = new Hashtable();
        private double[][] values;

        /// <summary>
        /// Reads the pairwise values of source: a typed-in value as written, else the judgement on
        /// the 1-9 scale, -1 where none is given; the lower triangle holds the reciprocals. The
        /// weights, λmax and CR are calculated at once by the eigenvector method. isAdjustMatrix and
        /// isGenLackValue are the source's flags of the same names (the cast passes them); no member
        /// here reads them yet.
        /// </summary>
        public JudgeMatrix(long upperShapeID, JudgementMatrix source, ScaleType scale, bool isAdjustMatrix, bool isGenLackValue)
        {
            UpperShapeID = upperShapeID;
            MatrixScaleType = scale;
            int n = source.LowerShapesCount;
            values = new double[n][];
            for (int i = 0; i < n; i++)
            {
                lowerShapeIDs.Add(source.GetLowerShapeIdByIndex(i));
                values[i] = new double[n];
                values[i][i] = 1;
            }
            foreach (RelativeImportance r in source.RelativeMatrix)
            {
                int i = lowerShapeIDs.IndexOf(r.ShapeID1), j = lowerShapeIDs.IndexOf(r.ShapeID2);
                double v = r.IsDirectValue ? CommonStaticCalc.Str2Double(r.RelativeValueDirect)
                    : r.Relative == -1 ? -1 : CommonStaticCalc.GetDoubleByIntValue(r.Relative);
                values[i][j] = v;
                values[j][i] = v == -1 ? -1 : 1 / v;
            }
            CalWeightiness(false, 2, MatrixCalcMethod.EM, 0.00001);
        }

        public static explicit operator JudgeMatrix(JudgementMatrix source)
        {
            return new JudgeMatrix(source.UpperShpaeid, source, ScaleType.Normal19, source.IsAdjustMatrix, source.IsGenLackValue);
        }

        public long UpperShapeID { get; set; }

        public double WeightinessToGoal { get; set; }

        public ScaleType MatrixScaleType { get; private set; }

        /// <summary>
        /// The largest eigenvalue, from the last CalWeightiness.
        /// </summary>
        public double LambdaMax { get; private set; }

        /// <summary>
        /// The consistency ratio CI / RI, from the last CalWeightiness; 0 where RI is 0 (n ≤ 2).
        /// </summary>
        public double CR { get; private set; }

        /// <summary>
        /// The average random index RI of the matrix's order.
        /// </summary>
        public double AVGRandomityIndex
        {
            get { return FillLackParticle.AverageRandomIndex(values.Length); }
        }

        /// <summary>
        /// MatrixConsistentState.NA where RI is 0 (n ≤ 2), Consistent where CR &lt; 0.1, else
        /// NoConsistent.
        /// </summary>
        public int ConsistentState
        {
            get { return AVGRandomityIndex == 0 ? MatrixConsistentState.NA : CR < 0.1 ? MatrixConsistentState.Consistent : MatrixConsistentState.NoConsistent; }
        }

        public int LowerShapeCount
        {
            get { return lowerShapeIDs.Count; }
        }

        public long GetLowerShapeIDByIndex(int index)
        {
            return (long)lowerShapeIDs[index];
        }

        public double GetMatrixValueByIndex(int row, int col)
        {
            return values[row][col];
        }

        public double GetWeightinessScaleByIndex(int index)
        {
            return GetWeightinessScaleByShapeID(GetLowerShapeIDByIndex(index));
        }

        public double GetWeightinessScaleByShapeID(long shapeID)
        {
            return weights.ContainsKey(shapeID) ? (double)weights[shapeID] : 0;
        }

        public void SetWeightinessScaleByShapeID(long shapeID, double weight)
        {
            weights[shapeID] = weight;
        }

        /// <summary>
        /// Calculates the weights (the principal eigenvector by the power method, until no weight
        /// changes by more than emPrecise; with method MatrixCalcMethod.PSO, PsoWeights to
        /// precision), λmax and CR, and returns CI = (λmax - n) / (n - 1). usingPSO is not read.
        /// </summary>
        public double CalWeightiness(bool usingPSO, int precision, int method, double emPrecise)
        {
            int n = values.Length;
            double[] w = new double[n], aw = new double[n];
            double diff = 1, sum;
            for (int i = 0; i < n; i++)
            {
                w[i] = 1.0 / n;
            }
            if (method == MatrixCalcMethod.PSO)
            {
                w = PsoWeights(precision);
                diff = 0;
            }
            // A matrix with missing (-1) values may not converge, so the iterations are bounded.
            for (int k = 0; k < 1000 && diff > emPrecise; k++)
            {
                sum = 0;
                for (int i = 0; i < n; i++)
                {
                    aw[i] = 0;
                    for (int j = 0; j < n; j++)
                    {
                        aw[i] += values[i][j] * w[j];
                    }
                    sum += aw[i];
                }
                diff = 0;
                for (int i = 0; i < n; i++)
                {
                    diff = Math.Max(diff, Math.Abs(aw[i] / sum - w[i]));
                    w[i] = aw[i] / sum;
                }
            }
            LambdaMax = 0;
            for (int i = 0; i < n; i++)
            {
                sum = 0;
                for (int j = 0; j < n; j++)
                {
                    sum += values[i][j] * w[j];
                }
                LambdaMax += sum / w[i] / n;
                SetWeightinessScaleByShapeID(GetLowerShapeIDByIndex(i), w[i]);
            }
            double ci = n > 1 ? (LambdaMax - n) / (n - 1) : 0;
            CR = AVGRandomityIndex > 0 ? ci / AVGRandomityIndex : 0;
            return ci;
        }

        // The PSO method's swarm: FillLackParticle's c1 and c2, FillLackSwarm's generations; the
        // speed is on the weights' logarithms, and the population has no default in the code.
        private static readonly PSOParams Pso = new PSOParams { PopulationSize = 30, MaxGenerations = 300, MaxGensNoImprove = 20, C1 = 0.9, C2 = 1.2, MaxSpeed = 0.5 };

        /// <summary>
        /// The PSO method: a swarm over the logarithms of the weights (the first held at 0) looks for
        /// the weights whose ratios deviate least from the judged values, Σ (ln a_ij - ln w_i / w_j)²,
        /// until for MaxGensNoImprove generations its best has not improved by more than 10^-2·precision
        /// (about 10^-precision in the weights), as FillLackSwarm stops.
        /// </summary>
        private double[] PsoWeights(int precision)
        {
            int n = values.Length, size = (int)Pso.PopulationSize, still = 0;
            double[][] x = new double[size][], v = new double[size][], best = new double[size][];
            double[] bestValue = new double[size], g = null;
            double gValue = double.MaxValue, sum = 0;
            for (int k = 0; k < size; k++)
            {
                x[k] = new double[n];
                v[k] = new double[n];
                bestValue[k] = double.MaxValue;
                for (int i = 1; i < n; i++)
                    x[k][i] = ZRandom.DoubleRandUniform(-Math.Log(9), Math.Log(9), 6);
            }
            for (int gen = 0; still <= Pso.MaxGensNoImprove && gen < Pso.MaxGenerations; gen++, still++)
            {
                double inertia = 0.9 - (double)gen / Pso.MaxGenerations * 0.5, d;
                for (int k = 0; k < size; k++)
                {
                    for (int i = 1; gen > 0 && i < n; i++)
                    {
                        v[k][i] = inertia * v[k][i] + Pso.C1 * ZRandom.DoubleRandUniform(0, 1, 6) * (best[k][i] - x[k][i]) + Pso.C2 * ZRandom.DoubleRandUniform(0, 1, 6) * (g[i] - x[k][i]);
                        v[k][i] = Math.Max(-Pso.MaxSpeed, Math.Min(Pso.MaxSpeed, v[k][i]));
                        x[k][i] += v[k][i];
                    }
                    d = 0;
                    for (int i = 0; i < n; i++)
                        for (int j = 0; j < n; j++)
                            d += values[i][j] > 0 ? Math.Pow(Math.Log(values[i][j]) + x[k][j] - x[k][i], 2) : 0;
                    if (d < bestValue[k])
                    {
                        bestValue[k] = d;
                        best[k] = (double[])x[k].Clone();
                    }
                    if (d < gValue)
                    {
                        still = gValue - d > Math.Pow(10, -2 * precision) ? -1 : still;
                        gValue = d;
                        g = best[k];
                    }
                }
            }
            foreach (double y in g)
                sum += Math.Exp(y);
            return Array.ConvertAll(g, y => Math.Exp(y) / sum);
        }

        /// <summary>
        /// The sum of the lower shapes' weights.
        /// </summary>
        public double SortValueSum
        {
            get
            {
                double sum = 0;
                foreach (double weight in weights.Values)
                {
                    sum += weight;
                }
                return sum;
            }
        }

        /// <summary>
        /// How the values were adjusted: nothing here adjusts them.
        /// </summary>
        public MatrixAdjustAlgorithm AdjustAlgorithm { get; set; }

        /// <summary>
        /// The value before any adjustment, which is the value itself since none is made here.
        /// </summary>
        public double GetNoAdjustedMatrixValueByIndex(int row, int col)
        {
            return values[row][col];
        }
    }
}
