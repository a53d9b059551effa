/*
 * Holds an exponential ratio scale: Scale k equals e^(0.2·(k−1)) for k from 1 to 9, and ScaleN k
 * is its reciprocal, so Scale k times ScaleN k is 1.
 */
using System;

namespace AhpCtrl
{
    public class MatrixScaleE0585
    {
        public const double Scale1 = 1.0;
        /// <summary>
        /// Worked values: Scale2 = e^0.2 ≈ 1.2214, and Scale9 = e^1.6 ≈ 4.9530.
        /// </summary>
        public static double Scale2 = Math.Exp(0.2);
        public static double Scale3 = Math.Exp(0.4);
        public static double Scale4 = Math.Exp(0.6);
        public static double Scale5 = Math.Exp(0.8);
        public static double Scale6 = Math.Exp(1.0);
        public static double Scale7 = Math.Exp(1.2);
        public static double Scale8 = Math.Exp(1.4);
        public static double Scale9 = Math.Exp(1.6);

        /// <summary>
        /// Worked value: ScaleN9 = 1/e^1.6 ≈ 0.2019.
        /// </summary>
        static public double ScaleN2 = 1.0 / Math.Exp(0.2);
        static public double ScaleN3 = 1.0 / Math.Exp(0.4);
        static public double ScaleN4 = 1.0 / Math.Exp(0.6);
        static public double ScaleN5 = 1.0 / Math.Exp(0.8);
        static public double ScaleN6 = 1.0 / Math.Exp(1.0);
        static public double ScaleN7 = 1.0 / Math.Exp(1.2);
        static public double ScaleN8 = 1.0 / Math.Exp(1.4);
        static public double ScaleN9 = 1.0 / Math.Exp(1.6);
    }
}
