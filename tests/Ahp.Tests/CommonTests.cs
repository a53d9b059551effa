/*
 * Checks the two particle swarms that complete or adjust pairwise comparison matrices, and the
 * consistency ratio they are judged by. Cr wraps one particle built on a given matrix, so the
 * consistence each swarm reports can be recomputed from its result matrix and compared.
 */
using System;
using Common;
using Xunit;

namespace Ahp.Tests
{
    public class CommonTests
    {
        static double Cr(double[][] m)
        {
            return new FillLackParticle(null, null, 1, 1, m, 1).CalWeightiness();
        }

        [Fact]
        public void FillLackSwarmCompletesAReciprocalMatrix()
        {
            // Entries of -1 mark the unanswered pair, row 0 column 2 and its mirror, which the
            // swarm must fill.
            double[][] m = {
                new double[] { 1, 2, -1, 4 },
                new double[] { 0.5, 1, 2, 2 },
                new double[] { -1, 0.5, 1, 1 },
                new double[] { 0.25, 0.5, 1, 1 } };
            // The filled value is kept between 1/9 and 9, which the range assertion below relies
            // on.
            double[] max = { 9 }, min = { 1.0 / 9 };
            FillLackSwarm swarm = new FillLackSwarm(m, 20, 0, 0, 1.2, 1.2, 1, max, min, 0.0001);
            swarm.Start();
            double[][] r = swarm.ResultMatrix;
            Assert.InRange(r[0][2], 1.0 / 9, 9);
            Assert.Equal(1, r[0][2] * r[2][0], 9);
            // A judgement that was given, such as 4 here, must come through unchanged.
            Assert.Equal(4, r[0][3]);
            Assert.InRange(swarm.Consistence, 0, 0.1);
            Assert.Equal(swarm.Consistence, Cr(r), 9);
        }

        [Fact]
        public void AdjustSwarmLowersTheConsistencyRatio()
        {
            // A over B is 5 and B over C is 5, yet C over A is 3, so the judgements form a loop
            // and the ratio starts above 0.5.
            double[][] m = {
                new double[] { 1, 5, 1.0 / 3 },
                new double[] { 0.2, 1, 5 },
                new double[] { 3, 0.2, 1 } };
            double before = Cr(m);
            AdjustSwarm swarm = new AdjustSwarm(m, 30, 200, 40, 1.2, 1.2, 1, 4, 0.0001, 10, 0.1);
            swarm.Start();
            double[][] r = swarm.ResultMatrix;
            Assert.True(before > 0.5);
            Assert.InRange(swarm.Consistence, 0, 0.1);
            Assert.Equal(swarm.Consistence, Cr(r), 9);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    Assert.Equal(1, r[i][j] * r[j][i], 9);
        }

        [Fact]
        public void ConsistencyRatioUsesTheRandomIndexOfTheOrder()
        {
            double[][] two = { new double[] { 1, 3 }, new double[] { 1.0 / 3, 1 } };
            Assert.Equal(0, Cr(two));
            double[][] three = { new double[] { 1, 2, 8 }, new double[] { 0.5, 1, 2 }, new double[] { 0.125, 0.5, 1 } };
            double lambda = 0;
            double[] w = new double[3];
            // Geometric-mean weights: row 0 gives the cube root of 16, about 2.52, row 1 gives 1
            // and row 2 about 0.397. Lambda averages (Aw)i / wi, about 3.054, so the expected
            // ratio is (3.054 - 3) / 2 / 0.58, about 0.046.
            for (int i = 0; i < 3; i++)
                w[i] = Math.Pow(three[i][0] * three[i][1] * three[i][2], 1.0 / 3);
            for (int i = 0; i < 3; i++)
                lambda += (three[i][0] * w[0] + three[i][1] * w[1] + three[i][2] * w[2]) / w[i] / 3;
            Assert.Equal((lambda - 3) / 2 / 0.58, Cr(three), 9);
            // An all-ones matrix is fully consistent, yet for order 16 Cr is expected to give -1.
            double[][] big = new double[16][];
            for (int i = 0; i < 16; i++)
            {
                big[i] = new double[16];
                for (int j = 0; j < 16; j++)
                    big[i][j] = 1;
            }
            Assert.Equal(-1, Cr(big));
        }
    }
}
