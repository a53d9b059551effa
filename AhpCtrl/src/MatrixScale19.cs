/*
 * Holds the 1 to 9 comparison scale values and their reciprocals as doubles.
 */
namespace AhpCtrl
{
    /// <summary>
    /// 1-9标度(N为对应倒数)
    /// </summary>
    public class MatrixScale19
    {
        /// <summary>
        /// Only Scale1 is a compile-time constant; the other values are static fields read at run
        /// time.
        /// </summary>
        public const double Scale1 = 1;
        public static double Scale2 = 2;
        public static double Scale3 = 3;
        public static double Scale4 = 4;
        public static double Scale5 = 5;
        public static double Scale6 = 6;
        public static double Scale7 = 7;
        public static double Scale8 = 8;
        public static double Scale9 = 9;

        /// <summary>
        /// The 1.0 numerator forces floating-point division: 1.0 / 2 gives 0.5, whereas 1 / 2 would
        /// be integer division giving 0.
        /// </summary>
        public static double ScaleN2 = 1.0 / 2;
        public static double ScaleN3 = 1.0 / 3;
        public static double ScaleN4 = 1.0 / 4;
        public static double ScaleN5 = 1.0 / 5;
        public static double ScaleN6 = 1.0 / 6;
        public static double ScaleN7 = 1.0 / 7;
        public static double ScaleN8 = 1.0 / 8;
        public static double ScaleN9 = 1.0 / 9;
    }

}
