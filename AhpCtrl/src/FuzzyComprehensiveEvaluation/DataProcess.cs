namespace FuzzyComprehensiveEvaluation
{
    /// <summary>
    /// The program's data: its current solution and that solution's settings (a unit of "A2" asks
    /// the result exports for English texts).
    /// </summary>
    public class DataProcess
    {
        public static readonly DataProcess Instance = new DataProcess();

        public readonly Solution CurrentSolution = new Solution();

        public class Solution
        {
            public readonly SolutionSetting Setting = new SolutionSetting();
        }

        public class SolutionSetting
        {
            public string Unit = "";
        }
    }
}
