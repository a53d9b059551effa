/*
 * Fills the cells marked -1 above the diagonal of a square matrix by particle swarm search,
 * keeping each filled cell's mirror as its reciprocal. The constructor copies the matrix, lists
 * the missing cells in row-major order, seeds them with random values within per-cell bounds and
 * builds the particles over the copy. Start runs generations in which every particle steps with a
 * shrinking inertia weight; the lowest fitness returned becomes Consistence, and that particle's
 * best position is copied into the missing-cell list. ResultMatrix writes that list back into the
 * copy.
 */
namespace Common
{
  /// <summary>
  /// 缺失补充粒子群
  /// </summary>
  public class FillLackSwarm
  {
    /// <summary>
    /// Square copy of the input, in which -1 above the diagonal marks a missing cell; ResultMatrix
    /// writes the filled values into it.
    /// </summary>
    private double[][] pf_matrixPorcessed;

    /// <summary>
    /// 最大进化次数
    /// </summary>
    private uint MAX_GENS = 300;

    /// <summary>
    /// 连续没有改进的最大次数，超过则不再进化
    /// </summary>
    private uint SUCC_GENS = 20;

    /// <summary>
    /// 群个体数量
    /// </summary>
    private uint POP_SIZE;

    /// <summary>
    /// 局部贡献系数
    /// </summary>
    private double K1;

    /// <summary>
    /// 全局贡献系数
    /// </summary>
    private double K2;

    /// <summary>
    /// 最大速度
    /// </summary>
    private double MAX_V;

    /// <summary>
    /// 变量上界
    /// </summary>
    private double[] X_MAX;

    /// <summary>
    /// 变量下界
    /// </summary>
    private double[] X_MIN;

    /// <summary>
    /// 缺失项集合
    /// </summary>
    private ItemLacked[] m_itemLackeds = null;

    /// <summary>
    /// 计算精度
    /// </summary>
    private double THRESHOLD = 0.0001;

    /// <summary>
    /// 粒子种群（群个体）
    /// </summary>
    private FillLackParticle[] pf_particles;

    /// <summary>
    /// 当前处理矩阵
    /// </summary>
    public double[][] ResultMatrix
    {
      get
      {
        // Each missing cell was found above the diagonal, so its value goes at (Row, Col) and its
        // reciprocal at (Col, Row); for example, 4 there gives 0.25 here. Before Start runs, these
        // are the random seed values.
        for (int i = 0; i < numberLack; i++)
        {
          pf_matrixPorcessed[m_itemLackeds[i].Row][m_itemLackeds[i].Col] = m_itemLackeds[i].Value;
          pf_matrixPorcessed[m_itemLackeds[i].Col][m_itemLackeds[i].Row] = 1.0 / m_itemLackeds[i].Value;
        }

        return pf_matrixPorcessed;
      }
    }

    /// <summary>
    /// 一致性
    /// </summary>
    public double Consistence
    {
      // Stays double.MaxValue until Start records a particle fitness.
      get { return AcrossFitness; }
    }

    private double AcrossFitness = double.MaxValue;
    private int pf_nowGens;
    /// <summary>
    /// Generations since the last gain larger than THRESHOLD.
    /// </summary>
    private int NoChangeTimes;
    private int numberLack;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="originalMatrix">原矩阵</param>
    /// <param name="popSize">群个体数量</param>
    /// <param name="maxGens">最大进化次数</param>
    /// <param name="maxGensNoImprove">连续没有改进的最大次数</param>
    /// <param name="c1">局部贡献系数</param>
    /// <param name="c2">全局贡献系数</param>
    /// <param name="maxSpeed">最大速度</param>
    /// <param name="max">缺失项上界</param>
    /// <param name="min">缺失项下界</param>
    /// <param name="calPrecision">计算精度</param>
    public FillLackSwarm(double[][] originalMatrix, uint popSize, uint maxGens, uint maxGensNoImprove, double c1, double c2, double maxSpeed, double[] max, double[] min, double calPrecision)
    {
      // The row count is used for both dimensions, so the input must be square.
      pf_matrixPorcessed = new double[originalMatrix.Length][];
      for (int i = 0; i < originalMatrix.Length; i++)
      {
        pf_matrixPorcessed[i] = new double[originalMatrix.Length];
      }

      for (int i = 0; i < originalMatrix.Length; i++)
      {
        for (int j = 0; j < originalMatrix.Length; j++)
        {
          pf_matrixPorcessed[i][j] = originalMatrix[i][j];
        }
      }

      X_MAX = max;
      X_MIN = min;
      K1 = c1;
      K2 = c2;
      POP_SIZE = popSize;
      THRESHOLD = calPrecision;
      MAX_V = maxSpeed;
      numberLack = 0;

      //找出缺失项的数量
      for (int i = 0; i < originalMatrix.Length - 1; i++)
      {
        for (int j = i + 1; j < originalMatrix.Length; j++)
        {
          if (originalMatrix[i][j] == -1)
          {
            numberLack++;
          }
        }
      }

      // A zero for maxGens or maxGensNoImprove means the limit is derived from the missing-cell
      // count.
      if (maxGens != 0)
      {
        MAX_GENS = maxGens;
      }
      else
      {
        MAX_GENS = CalcMaxGens(numberLack);
      }

      if (maxGensNoImprove != 0)
      {
        SUCC_GENS = maxGensNoImprove;
      }
      else
      {
        SUCC_GENS = CalcSuccGens(numberLack);
      }

      m_itemLackeds = new ItemLacked[numberLack];


      // Scans in the same order as the count, so index ends at numberLack and the i-th entry pairs
      // with min[i] and max[i].
      int index = 0;
      for (int i = 0; i < originalMatrix.Length - 1; i++)
      {
        for (int j = i + 1; j < originalMatrix.Length; j++)
        {
          if (originalMatrix[i][j] == -1)
          {
            m_itemLackeds[index] = new ItemLacked(i, j);
            index++;
          }
        }
      }

      //缺失项赋初始随机值
      for (int i = 0; i < numberLack; i++)
      {
        // The bounds are per missing cell, so min and max need at least numberLack entries.
        double value = ZRandom.DoubleRandUniform(min[i], max[i], 6);
        m_itemLackeds[i].Value = value;
      }

      pf_particles = new FillLackParticle[POP_SIZE];
      for (int i = 0; i < POP_SIZE; i++)
      {
        // Every particle is given the same bounds arrays and the same processed matrix reference.
        pf_particles[i] = new FillLackParticle(X_MAX, X_MIN, K1, K2, pf_matrixPorcessed, MAX_V);
      }

      AcrossFitness = double.MaxValue;
      pf_nowGens = 0;
      NoChangeTimes = 0;
    }

    /// <summary>
    /// 开始缺失补充粒子群算法
    /// </summary>
    public void Start()
    {
      pf_nowGens = 0;

      //每一次循环
      do
      {
        pf_nowGens++;
        for (int i = 0; i < POP_SIZE; i++)
        {
          // Fitness is minimised. All particles in a generation get the same weight, because it
          // depends only on pf_nowGens.
          double v = pf_particles[i].Step(m_itemLackeds, CalcInertiaWeight());

          // Any strictly lower fitness is kept, but only a gain above THRESHOLD restarts the stall
          // count; for example, going from 0.05 to 0.04995 with THRESHOLD 0.0001 updates the best
          // values while the count keeps growing.
          if (v < AcrossFitness)
          {
            //改进量超过精度时重新计数
            if (AcrossFitness - v > THRESHOLD)
            {
              // This is -1 so that the increment at the end of the generation leaves it at 0.
              NoChangeTimes = -1;
            }

            //最佳适应度改变了
            AcrossFitness = v;

            for (int j = 0; j < numberLack; j++)
            {
              //更新最优解
              m_itemLackeds[j].Value = pf_particles[i].BestPos[j].Value;
            }
          }
        }

        // The loop stops after SUCC_GENS+1 generations in a row without a significant gain, or at
        // MAX_GENS. Start does not reset AcrossFitness or NoChangeTimes, so a second call
        // continues from the first.
        NoChangeTimes++;
      }
      while (NoChangeTimes <= SUCC_GENS && pf_nowGens < MAX_GENS);
    }

    /// <summary>
    /// 连续没有改进的最大次数计算
    /// </summary>
    /// <param name="o">缺失项数量</param>
    /// <returns></returns>
    private uint CalcSuccGens(int o)
    {
      // For example, 3 missing cells give 29.
      return (uint)(o * o + 20);
    }

    /// <summary>
    /// 最大进化次数计算
    /// </summary>
    /// <param name="o">缺失项数量</param>
    /// <returns></returns>
    private uint CalcMaxGens(int o)
    {
      // For example, 3 missing cells give 280 generations.
      return (uint)(o * o * 20 + 100);
    }

    /// <summary>
    /// 惯性权重计算
    /// </summary>
    /// <returns></returns>
    private double CalcInertiaWeight()
    {
      // Falls linearly from 0.9 toward 0.4. With MAX_GENS 300, generation 1 gives about 0.898,
      // generation 150 gives 0.65 and generation 300 gives 0.4.
      return 0.9 - (double)pf_nowGens / (double)MAX_GENS * 0.5;
    }
  }
}
