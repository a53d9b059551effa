/*
 * A single particle of a swarm search that fills the missing entries, marked -1 above the
 * diagonal, of a square pairwise matrix. Init copies the matrix, lists each missing (row, column)
 * pair and gives it random start values within per-entry bounds. Step moves every value by inertia
 * plus pulls toward this particle's own best and a caller-supplied global best, clamped by speed
 * and bounds. It then writes the values and their reciprocals into the private matrix copy and
 * scores its consistency ratio, lower being better, keeping the best-scoring values. Step returns
 * double.MaxValue until Init has run.
 */
using System;
namespace Common
{
    public partial class FillLackParticle
    {
        private double c1 = 0.9;
        private double c2 = 1.2;
        private double maxSpeed = 2.0;
        private double[][] matrix;
        private ItemLacked[] current;
        private double consistence = double.MaxValue;
        private double[] maxValues;
        private double[] minValues;
        private ItemLacked[] best;
        /// <summary>
        /// double.MaxValue means no score yet, so the first finite score produced by Step becomes
        /// the personal best.
        /// </summary>
        private double bestConsistence = double.MaxValue;
        private uint lackCount = 0u;
        /// <summary>
        /// Returns the internal array itself, so a caller writing into it changes this particle's
        /// best.
        /// </summary>
        public ItemLacked[] BestPos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return best;
            }
        }
        public double BestConsistence
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return bestConsistence;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FillLackParticle()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FillLackParticle(double[] max, double[] min, double c1, double c2, double[][] matrix, double maxSpeed)
        {
            Init(max, min, c1, c2, matrix, maxSpeed);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Init(double[] max, double[] min, double c1, double c2, double[][] originalMatrix, double maxSpeed)
        {
            int i = default(int), j = default(int);
            this.c1 = c1;
            this.c2 = c2;
            this.maxSpeed = maxSpeed;
            maxValues = max;
            minValues = min;
            lackCount = 0u;
            // Counts first so both arrays are sized exactly. Only cells with j > i are scanned, so
            // a -1 below the diagonal is ignored. The row-major order fixes each missing entry's
            // index k, which the bounds arrays and pg must follow.
            for (i = 0; i < originalMatrix.GetLength(0) - 1; i++)
                for (j = i + 1; j < originalMatrix.GetLength(0); j++)
                    if (-1 == originalMatrix[i][j])
                    {
                        lackCount++;
                    }
            current = new ItemLacked[(long)lackCount];
            best = new ItemLacked[(long)lackCount];
            int k = 0;
            for (i = 0; i < originalMatrix.GetLength(0) - 1; i++)
            {
                for (j = i + 1; j < originalMatrix.GetLength(0); j++)
                    if (-1 == originalMatrix[i][j])
                    {
                        current[k] = new ItemLacked(i, j);
                        best[k] = new ItemLacked(i, j);
                        k++;
                    }
            }
            // A row-by-row deep copy, so the writes in ComputeConsistence never reach the caller's
            // matrix. Each row is assumed to have at least as many entries as there are rows.
            matrix = new double[originalMatrix.GetLength(0)][];
            for (i = 0; i < originalMatrix.GetLength(0); i++)
            {
                matrix[i] = new double[originalMatrix.GetLength(0)];
            }
            for (i = 0; i < originalMatrix.GetLength(0); i++)
                for (j = 0; j < originalMatrix.GetLength(0); j++)
                {
                    matrix[i][j] = originalMatrix[i][j];
                }
            // minValues and maxValues are indexed by missing-entry position and need at least
            // lackCount elements. The personal best gets its own random start, independent of
            // current.
            for (i = 0; i < lackCount; i++)
            {
                double val = ZRandom.DoubleRandUniform(minValues[i], maxValues[i], 6);
                current[i].Value = val;
                current[i].Speed = 0.0;
                val = ZRandom.DoubleRandUniform(minValues[i], maxValues[i], 6);
                best[i].Value = val;
            }
            consistence = double.MaxValue;
            bestConsistence = double.MaxValue;
        }
        /// <summary>
        /// w is the inertia weight. pg must list the missing entries in the same order as current.
        /// Returns the new personal best score, or double.MaxValue when the score did not improve
        /// or Init has not run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double Step(ItemLacked[] pg, double w)
        {
            int i = default(int);
            double r1 = default(double), r2 = default(double);
            if (current == null)
                return double.MaxValue;
            for (i = 0; i < lackCount; i++)
            {
                r1 = ZRandom.DoubleRandUniform(0, 1, 6);
                r2 = ZRandom.DoubleRandUniform(0, 1, 6);
                current[i].Speed = w * current[i].Speed +
                    c1 * r1 * (best[i].Value - current[i].Value) +
                    c2 * r2 * (pg[i].Value - current[i].Value);
                // Speed is clamped before it is applied, then the value is clamped to its bounds.
                // For example, with maxSpeed 2 a speed of 3.5 becomes 2, and a value of 8 moves to
                // 10, which becomes 9 if maxValues[i] is 9.
                if (current[i].Speed > maxSpeed)
                    current[i].Speed = maxSpeed;
                if (current[i].Speed < -maxSpeed)
                    current[i].Speed = -maxSpeed;
                current[i].Value = current[i].Value + current[i].Speed;
                if (current[i].Value > maxValues[i])
                    current[i].Value = maxValues[i];
                if (current[i].Value < minValues[i])
                    current[i].Value = minValues[i];
            }
            consistence = ComputeConsistence();
            // The comparison is strict, so an equal score leaves the best unchanged.
            // double.MaxValue serves as the no-improvement result.
            if (!(consistence < bestConsistence))
                return double.MaxValue;
            bestConsistence = consistence;
            // Only Value is copied; Row and Col already match because Init built both arrays in
            // the same order.
            for (i = 0; i < lackCount; i++)
            {
                best[i].Value = current[i].Value;
            }
            return bestConsistence;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double ComputeConsistence()
        {
            int i = default(int);
            for (i = 0; i < lackCount; i++)
            {
                // The mirror cell gets the reciprocal so the matrix stays reciprocal: a value of 3
                // at (0,2) puts 1/3 at (2,0).
                matrix[current[i].Row][current[i].Col] = current[i].Value;
                matrix[current[i].Col][current[i].Row] = 1.0 / current[i].Value;
            }
            return CalWeightiness();
        }
        /// <summary>
        /// Row geometric means serve as weights w. Each row's (A·w)_i / w_i is averaged, and
        /// (average - n)/(n - 1) is divided by AverageRandomIndex(n). For
        /// [[1,2,4],[1/2,1,2],[1/4,1/2,1]] the weights are 2, 1 and 0.5, and every row gives 6/2 =
        /// 3. The average is then 3, so the index is (3-3)/2 = 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double CalWeightiness()
        {
            int i = default(int), j = 0;
            int n = matrix.GetLength(0);
            double[] wi = new double[n], wij = new double[n];
            double wijSum = 0.0, allWiSum = 0.0, r = 0.0, ri = 0.0;
            for (i = 0; i < n; i++)
            {
                wi[i] = GetRowGeometricMean(i);
            }
            for (i = 0; i < n; i++)
            {
                wijSum = 0.0;
                for (j = 0; j < n; j++)
                    wijSum += matrix[i][j] * wi[j];
                wij[i] = wijSum / wi[i];
            }
            for (i = 0; i < n; i++)
            {
                allWiSum += wij[i];
            }
            allWiSum /= n;
            r = (allWiSum - n) / (n - 1);
            ri = AverageRandomIndex(n);
            // A zero index from AverageRandomIndex gives a ratio of 0, and -1 is passed through unchanged
            // to the caller.
            if (ri == 0.0)
                return 0.0;
            if (ri == -1)
                return -1;
            return r / ri;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetRowGeometricMean(int i)
        {
            double res = 1.0;
            for (int j = 0; j < matrix.GetLength(0); j++)
                res *= matrix[i][j];
            return NthRoot(res, matrix.GetLength(0));
        }
        /// <summary>
        /// Math.Pow with exponent 1/n; a negative row product yields NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double NthRoot(double value, int n)
        {
            return Math.Pow(value, 1.0 / n);
        }
    }
}
