/*
 * Searches by particle swarm for a reciprocal matrix close to the given one, keeping the best
 * candidate in ResultMatrix_ and its score in Consistence. The constructor fixes the generation
 * limits, seeds ResultMatrix_ with a randomly perturbed reciprocal copy of the input and builds
 * the particles; Start must then be called to run the search. Each generation steps every particle
 * against the current ResultMatrix_, and an accepted particle's best position is copied into it,
 * so later particles in the same generation step against the updated matrix.
 */
namespace Common
{
    /// <summary>
    /// Matrix swarm for each adjusting matrices parameters
    /// </summary>
    public class AdjustSwarm
    {
        private double[][] matrix_;
        private uint maxGens_ = 300;
        private uint maxGensNoImprove_ = 20;
        private uint numParticles_;
        private double c1_;
        private double c2_;
        private double maxSpeed_;
        private double adjRange_;
        private double weightForConsistence_ = 10;
        private double[][] ResultMatrix_;
        private double precision_ = 0.0001;
        private double maxConsistenceScale_ = 0.1;
        private AdjustParticle[] particles_;
        /// <summary>
        /// Both bests start at double.MaxValue, so the first particle with a finite BestConsistence
        /// is accepted by the first rule in Start.
        /// </summary>
        private double gBestValue_ = double.MaxValue;
        private double gBestConsistence_ = double.MaxValue;
        private int gen_;
        private int gensNoImprove_;

        public double[][] ResultMatrix => ResultMatrix_;
        public double Consistence => gBestConsistence_;

        // constructor saves passed parameters
        public AdjustSwarm(double[][] matrix, uint popSize, uint maxGens, uint maxGensNoImprove,
            double c1, double c2, double maxSpeed, 
            double adjRange, double calPrecision, double weightForConsistence,
            double maxConsistenceScale
            )
        {
            matrix_ = matrix;
            numParticles_ = popSize;
            c1_ = c1;
            c2_ = c2;
            maxSpeed_ = maxSpeed;
            adjRange_ = adjRange;
            precision_ = calPrecision;
            weightForConsistence_ = weightForConsistence;
            maxConsistenceScale_ = maxConsistenceScale;

            // A zero limit means derive it from the matrix size; for a 5x5 matrix SetMaxgens gives
            // 75 generations and SetMaxIgens gives 10.
            if (maxGens != 0)
                maxGens_ = maxGens;
            else
                maxGens_ = SetMaxgens(matrix.Length);

            if (maxGensNoImprove != 0)
                maxGensNoImprove_ = maxGensNoImprove;
            else
                maxGensNoImprove_ = SetMaxIgens(matrix.Length);

            // make initial result matrix from the passed matrix
            ResultMatrix_ = new double[matrix.Length][];

            for (int i = 0; i < matrix.Length; i++)
            {
                ResultMatrix_[i] = new double[matrix.Length];
            }

            // Only the upper triangle is randomized, each entry within plus or minus adjRange_ of
            // the input; the diagonal is then set to 1 and the lower triangle to reciprocals, so
            // an upper entry of 2 yields 0.5 below it.
            for (int i = 0; i < matrix.Length - 1; i++)
            {
                for (int j = i + 1; j < matrix.Length; j++)
                {
                    ResultMatrix_[i][j] = ZRandom.DoubleRandUniform(matrix[i][j] - adjRange_, matrix[i][j] + adjRange_, 6);
                }
            }

            for (int i = 0; i < matrix.Length; i++)
            {
                ResultMatrix_[i][i] = 1;
            }

            for (int i = 1; i < matrix.Length; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    ResultMatrix_[i][j] = 1 / ResultMatrix_[j][i];
                }
            }

            // ok, here's the heart of particle swarm alg
            // create particles + allocate memory for best soln/s
            particles_ = new AdjustParticle[numParticles_];

            for (int i = 0; i < numParticles_; i++)
            {
                particles_[i] = new AdjustParticle(adjRange_, weightForConsistence_, c1_, c2_, matrix_, maxSpeed_, maxConsistenceScale_);
            }

            gBestConsistence_ = double.MaxValue; // best position (minimized Consistence)
            gBestValue_ = double.MaxValue;
            gen_ = 0;
            gensNoImprove_ = 0;
        }


        public void Start()
        {
            gen_ = 0;
            do
            {
                gen_++;

                foreach (var par in particles_)
                {
                    double stepValue = par.Step(ResultMatrix_, Between0p1());
                    // A step value of double.MaxValue means that particle's result is ignored this
                    // generation.
                    if (stepValue == double.MaxValue)
                    {
                        continue;
                    }

                    // While the global best is still above the consistence threshold, any lower
                    // particle consistence wins, whatever its step value.
                    if (par.BestConsistence < gBestConsistence_ && gBestConsistence_ > maxConsistenceScale_)
                    {
                        // Setting -1 lets the increment at the end of the generation bring the
                        // counter back to 0.
                        gensNoImprove_ = -1;
                    }
                    else if (par.BestConsistence < maxConsistenceScale_ && stepValue < gBestValue_)
                    {
                        // Within the threshold a lower step value is always taken, but only a gain
                        // larger than precision_ resets the stall counter; with gBestValue_ 0.5,
                        // precision_ 0.0001 and stepValue 0.49995 the best changes yet the count
                        // still grows.
                        if (gBestValue_ - stepValue > precision_)
                        {
                            gensNoImprove_ = -1;
                        }
                    }
                    else
                    {
                        continue;
                    }

                    // new best found
                    gBestConsistence_ = par.BestConsistence;
                    gBestValue_ = stepValue;

                    // Values are copied element by element, so ResultMatrix_ keeps its own arrays
                    // rather than sharing the particle's.
                    for (int i = 0; i < par.BestPos.Length; i++)
                    {
                        for (int j = 0; j < par.BestPos.Length; j++)
                        {
                            ResultMatrix_[i][j] = par.BestPos[i][j];
                        }
                    }
                }//each Particle

                // The run stops once more than maxGensNoImprove_ generations pass without a reset,
                // or after maxGens_ generations.
                gensNoImprove_++;
            } while (gensNoImprove_ <= maxGensNoImprove_ && gen_ < maxGens_);//each Time-Step
        }//Start



        private double Between0p1()
        {
            // Falls linearly with the generation, from about 0.898 at generation 1 of 300 to 0.4
            // at the last.
            return  0.9 - (double)gen_ / maxGens_ * 0.5;
        }

        private uint SetMaxgens(int size)
        {
            return (uint)(size * size * 3);
        }

        private uint SetMaxIgens(int size)
        {
            return (uint)(size * size - 15);
        }

    }//AdjustSwarm
}
