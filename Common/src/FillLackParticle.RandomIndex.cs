namespace Common
{
    public partial class FillLackParticle
    {
        private static readonly double[] randomIndexes = { 0, 0, 0.58, 0.90, 1.12, 1.24, 1.32, 1.41, 1.45, 1.49, 1.51, 1.54, 1.56, 1.57, 1.59 };

        /// <summary>
        /// The average random index RI of a matrix of order n; -1 past the table.
        /// </summary>
        public static double AverageRandomIndex(int n)
        {
            if (n < 1 || n > randomIndexes.Length)
                return -1;
            return randomIndexes[n - 1];
        }
    }
}
