/*
 * Produces random integers and doubles. Each call builds a fresh Random seeded with the current
 * tick count times the shared counter plus one, then bumps that counter, so two calls in the same
 * tick still get different seeds. Doubles are drawn as integers on a grid of 10^precision steps
 * and then divided back down.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class ZRandom
    {
        static int ZRandomIndex = 0;

        public static int Int32Rand(int min, int max)
        {
            int nRand = 0;
            Random objRandom;

            objRandom = new Random((ZRandomIndex + 1) * (int)System.DateTime.Now.Ticks);
            // Next excludes max, so results run from min to max-1. If min equals max it returns
            // min, and if min is above max it throws.
            nRand = objRandom.Next(min, max);
            ZRandomIndex++;
            return nRand;
        }

        public static List<int> Int32RandMulti(int min, int max, int count)
        {
            int iRand = 0;
            List<int> randnums = new List<int>(count);
            Random seed = new Random((ZRandomIndex + 1) * (int)System.DateTime.Now.Ticks);
            for (int i = 0; i < count; i++)
            {
                iRand = seed.Next(min, max);
                randnums.Add(iRand);
            }
            ZRandomIndex++;
            return randnums;
        }

        public static double DoubleRandUniform(double min, double max, short precision)
        {
            int iRand = 0;
            int lmin, lmax;
            Random objRandom;

            // Example: min 1.5, max 2.5 and precision 1 give 15 and 25, so results run from 1.5 to
            // 2.4 in steps of 0.1.
            lmin = (int)(min * Math.Pow(10, (double)precision));
            lmax = (int)(max * Math.Pow(10, (double)precision));
            objRandom = new Random((ZRandomIndex + 1) * (int)System.DateTime.Now.Ticks);
            iRand = objRandom.Next(lmin, lmax);
            ZRandomIndex++;
            return (double)iRand / Math.Pow(10, (double)precision);
        }

        public static double DoubleRandGauss(double mu, double delta, short precision, GaussType gaussType)
        {
            int i = 0;
            int n = 0;
            int nMin = 0, nMax = 0;
            double f1 = 0, f2 = 0;
            double result = 0;

            Random objRandom;

            nMax = (int)Math.Pow(10, (double)precision);
            objRandom = new Random((ZRandomIndex + 1) * (int)System.DateTime.Now.Ticks);
            ZRandomIndex++;

            if (gaussType == GaussType.StatSample)
            {
                result = 0;
                for (i = 0; i < 12; i++)
                {
                    n = objRandom.Next(nMin, nMax);
                    f1 = (double)n / Math.Pow(10, (double)precision);
                    result += f1;
                }
                // Twelve uniforms on [0,1) sum to a mean of about 6 with variance 1, so
                // subtracting 6 gives a roughly standard normal value.
                result = mu + delta * (result - 6);
            }
            else if (gaussType == GaussType.BoxMuller)
            {
                // Drawing from 1 to nMax keeps f1 in (0,1], so Math.Log never gets zero.
                n = objRandom.Next(nMin + 1, nMax + 1);
                f1 = (double)n / Math.Pow(10, (double)precision);

                n = objRandom.Next(nMin, nMax);
                f2 = (double)n / Math.Pow(10, (double)precision);

                result = mu + delta * (Math.Sqrt(-2 * Math.Log(f1)) * Math.Cos(2 * Math.PI * f2));
            }
            // Any other gaussType returns 0.
            return result;
        }
    }
}
