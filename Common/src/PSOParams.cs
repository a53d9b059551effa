/*
 * Holds tuning settings for three optimisation runs as plain mutable objects. Each public property
 * reads and writes its own private backing field without validation, so any assigned value is kept
 * as given, zero included. The constructors set nothing, so every count starts at 0 and every
 * double at 0.0 until a caller assigns it. The three classes share no base type. PSOFillLackParams
 * repeats seven property names of PSOParams, but values must still be copied between them one
 * property at a time.
 */
namespace Common
{
    /// <summary>
    /// 粒子群算法PSO参数类
    /// </summary>
    public class PSOParams
    {
        /// <summary>
        /// Counts in these classes are uint, so a negative value cannot be stored, and assigning
        /// from an int needs an explicit cast.
        /// </summary>
        private uint PopulationSizeLocal;
        /// <summary>
        /// 种群大小
        /// </summary>
        public uint PopulationSize { get => PopulationSizeLocal; set => PopulationSizeLocal = value; }
        private uint MaxGenerationsLocal;
        /// <summary>
        /// 最大世代数
        /// </summary>
        public uint MaxGenerations { get => MaxGenerationsLocal; set => MaxGenerationsLocal = value; }
        /// <summary>
        /// Stored apart from MaxGenerations, and nothing here checks that it stays below that
        /// limit.
        /// </summary>
        private uint MaxGensNoImproveLocal;
        /// <summary>
        /// 最大无开优世代数
        /// </summary>
        public uint MaxGensNoImprove { get => MaxGensNoImproveLocal; set => MaxGensNoImproveLocal = value; }
        /// <summary>
        /// Stored exactly as assigned, and no range is enforced on this or any other double
        /// setting.
        /// </summary>
        private double C1Local;
        /// <summary>
        /// 系数1
        /// </summary>
        public double C1 { get => C1Local; set => C1Local = value; }
        private double C2Local;
        /// <summary>
        /// 系数2
        /// </summary>
        public double C2 { get => C2Local; set => C2Local = value; }
        private double MaxSpeedLocal;
        /// <summary>
        /// 最大速度
        /// </summary>
        public double MaxSpeed { get => MaxSpeedLocal; set => MaxSpeedLocal = value; }
        /// <summary>
        /// AdjustRange, AdjustStepLength, WeightForConsistence, MaxAdjustTimes and
        /// MaxConsistenceScale exist only in PSOParams, not in PSOFillLackParams.
        /// </summary>
        private double AdjustRangeLocal;
        /// <summary>
        /// 调整范围
        /// </summary>
        public double AdjustRange { get => AdjustRangeLocal; set => AdjustRangeLocal = value; }
        private double AdjustStepLengthLocal;
        /// <summary>
        /// 调整步长
        /// </summary>
        public double AdjustStepLength { get => AdjustStepLengthLocal; set => AdjustStepLengthLocal = value; }
        /// <summary>
        /// Stays 0.0 unless a caller sets it, because the constructor assigns nothing.
        /// </summary>
        private double PrecisionForCalculateLocal;
        /// <summary>
        /// 精度值
        /// </summary>
        public double PrecisionForCalculate { get => PrecisionForCalculateLocal; set => PrecisionForCalculateLocal = value; }
        private double WeightForConsistenceLocal;
        /// <summary>
        /// 一致性比重
        /// </summary>
        public double WeightForConsistence { get => WeightForConsistenceLocal; set => WeightForConsistenceLocal = value; }
        private uint MaxAdjustTimesLocal;
        /// <summary>
        /// 最大调整次数
        /// </summary>
        public uint MaxAdjustTimes { get => MaxAdjustTimesLocal; set => MaxAdjustTimesLocal = value; }
        private double MaxConsistenceScaleLocal;
        /// <summary>
        /// 最大一致性比例
        /// </summary>
        public double MaxConsistenceScale { get => MaxConsistenceScaleLocal; set => MaxConsistenceScaleLocal = value; }

        /// <summary>
        /// Leaves all twelve settings at their type defaults.
        /// </summary>
        public PSOParams()
        {
        }
    }

    /// <summary>
    /// EDAS参数类
    /// </summary>
    public class EdasParams
    {
        /// <summary>
        /// EdasParams carries just the population size and the generation limit, under the same
        /// names and types as the PSO classes.
        /// </summary>
        private uint PopulationSizeLocal;
        /// <summary>
        /// 种群大小
        /// </summary>
        public uint PopulationSize { get => PopulationSizeLocal; set => PopulationSizeLocal = value; }
        private uint MaxGenerationsLocal;
        /// <summary>
        /// 最大世代数
        /// </summary>
        public uint MaxGenerations { get => MaxGenerationsLocal; set => MaxGenerationsLocal = value; }

        public EdasParams()
        { 
        }
    }

    /// <summary>
    /// PSO方案补正参数类
    /// </summary>
    public class PSOFillLackParams
    {
        /// <summary>
        /// These seven properties match PSOParams in name and type, so copying one across is a
        /// direct assignment.
        /// </summary>
        private uint PopulationSizeLocal;
        /// <summary>
        /// 种群大小
        /// </summary>
        public uint PopulationSize { get => PopulationSizeLocal; set => PopulationSizeLocal = value; }
        private uint MaxGenerationsLocal;
        /// <summary>
        /// 最大世代数
        /// </summary>
        public uint MaxGenerations { get => MaxGenerationsLocal; set => MaxGenerationsLocal = value; }
        private uint MaxGensNoImproveLocal;
        /// <summary>
        /// 最大无效世代数
        /// </summary>
        public uint MaxGensNoImprove { get => MaxGensNoImproveLocal; set => MaxGensNoImproveLocal = value; }
        private double C1Local;
        /// <summary>
        /// 系数1
        /// </summary>
        public double C1 { get => C1Local; set => C1Local = value; }
        private double C2Local;
        /// <summary>
        /// 系数2
        /// </summary>
        public double C2 { get => C2Local; set => C2Local = value; }
        private double MaxSpeedLocal;
        /// <summary>
        /// 最大速度
        /// </summary>
        public double MaxSpeed { get => MaxSpeedLocal; set => MaxSpeedLocal = value; }
        /// <summary>
        /// Has the same name and double type as in PSOParams, so its value can be copied over
        /// unchanged.
        /// </summary>
        private double PrecisionForCalculateLocal;
        /// <summary>
        /// 精确值
        /// </summary>
        public double PrecisionForCalculate { get => PrecisionForCalculateLocal; set => PrecisionForCalculateLocal = value; }

        public PSOFillLackParams()
        {
        }


    }
}
