using System;

namespace Common
{
    /// <summary>
    /// Particle of AdjustSwarm: its position is a reciprocal matrix whose upper triangle stays within
    /// adjRange of the original judgements (and inside 1/9..9). It looks first for a consistency ratio
    /// within maxConsistenceScale, then for the least value: the squared change from the original plus
    /// weightForConsistence times the consistency ratio above maxConsistenceScale.
    /// </summary>
    public class AdjustParticle
    {
        private double adjRange;
        private double weightForConsistence;
        private double c1;
        private double c2;
        private double maxSpeed;
        private double maxConsistenceScale;
        private double[][] original;
        private double[][] current;
        private double[][] speed;
        private double[][] best;
        private double bestValue = double.MaxValue;
        private double bestConsistence = double.MaxValue;

        public double[][] BestPos
        {
            get { return best; }
        }

        public double BestConsistence
        {
            get { return bestConsistence; }
        }

        public AdjustParticle(double adjRange, double weightForConsistence, double c1, double c2, double[][] matrix, double maxSpeed, double maxConsistenceScale)
        {
            int n = matrix.Length;
            this.adjRange = adjRange;
            this.weightForConsistence = weightForConsistence;
            this.c1 = c1;
            this.c2 = c2;
            this.maxSpeed = maxSpeed;
            this.maxConsistenceScale = maxConsistenceScale;
            original = matrix;
            current = new double[n][];
            speed = new double[n][];
            best = new double[n][];
            for (int i = 0; i < n; i++)
            {
                current[i] = new double[n];
                speed[i] = new double[n];
                best[i] = new double[n];
                current[i][i] = 1;
                for (int j = i + 1; j < n; j++)
                    current[i][j] = Limit(i, j, ZRandom.DoubleRandUniform(matrix[i][j] - adjRange, matrix[i][j] + adjRange, 6));
            }
            Reciprocal(current);
        }

        public double Step(double[][] pg, double w)
        {
            int n = current.Length;
            double change = 0;
            for (int i = 0; i < n - 1; i++)
                for (int j = i + 1; j < n; j++)
                {
                    double r1 = ZRandom.DoubleRandUniform(0, 1, 6), r2 = ZRandom.DoubleRandUniform(0, 1, 6);
                    double bestHere = bestValue == double.MaxValue ? current[i][j] : best[i][j];
                    speed[i][j] = w * speed[i][j] + c1 * r1 * (bestHere - current[i][j]) + c2 * r2 * (pg[i][j] - current[i][j]);
                    speed[i][j] = Math.Max(-maxSpeed, Math.Min(maxSpeed, speed[i][j]));
                    current[i][j] = Limit(i, j, current[i][j] + speed[i][j]);
                    change += (current[i][j] - original[i][j]) * (current[i][j] - original[i][j]);
                }
            Reciprocal(current);
            double consistence = new FillLackParticle(null, null, c1, c2, current, maxSpeed).CalWeightiness();
            double value = change + weightForConsistence * Math.Max(0, consistence - maxConsistenceScale);
            // As AdjustSwarm judges, a lower consistency ratio counts first while it is above
            // maxConsistenceScale, then the lower value; MaxValue tells the swarm that the personal
            // best did not improve, as in FillLackParticle.
            if (!(bestConsistence > maxConsistenceScale ? consistence < bestConsistence : consistence <= maxConsistenceScale && value < bestValue))
                return double.MaxValue;
            bestValue = value;
            bestConsistence = consistence;
            for (int i = 0; i < n; i++)
                Array.Copy(current[i], best[i], n);
            return bestValue;
        }

        private double Limit(int i, int j, double value)
        {
            double low = Math.Max(1.0 / 9, original[i][j] - adjRange), high = Math.Min(9, original[i][j] + adjRange);
            return Math.Max(low, Math.Min(high, value));
        }

        private static void Reciprocal(double[][] m)
        {
            for (int i = 1; i < m.Length; i++)
                for (int j = 0; j < i; j++)
                    m[i][j] = 1 / m[j][i];
        }
    }
}
