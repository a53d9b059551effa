/*
 * Computes a level from 0 to 5 from a list of weights that are laid end to end on the unit
 * interval. The interval is cut into WIDTH buckets, and each weight in the caller's array is
 * replaced by the number of buckets its segment spans. The sum of the spans times the total of the
 * original weights gives a scale. The result is the first of up to five running totals of the
 * spans whose product with that scale exceeds 160. CalQuantization passes the array through
 * JNIQuantization into GetQuantizationIndex, which calls MARK_BELONG for each bucket.
 */
using System;
using System.Collections.Generic;
namespace AhpCtrl
{
    class JniQuantization
    {
        /// <summary>
        /// Number of buckets. MARK_BELONG clamps every bucket index into 0..WIDTH-1, and
        /// CalQuantization also passes it as the scale COLEV.
        /// </summary>
        const int WIDTH = 160;

        #region dll迁移功能移除
        /// <summary>
        /// Ignores its arguments and returns 0.
        /// </summary>
        public static int JNIQuantization_C(double[] SvLow,double SvLevel, double SvCOLEV)
        {
            int ret = 0;
            return ret;
        }
        /// <summary>
        /// Ignores its arguments and returns a new array of 100 zeros.
        /// </summary>
        public static int[] JNIGenerateQuantizationAttrAlt_C(double[] SvLow,double SvLevel, double SvCOLEV)
        {
            int[] outSvLevel=new int[100];
            return outSvLevel;
        }

        /// <summary>
        /// The result is 0..5, and 0 for an empty array. COLEV is fixed at WIDTH. The caller's array is
        /// overwritten, since SvLow below is the same array as plvl.
        /// </summary>
        public static int CalQuantization(double[] plvl, int type)
        {
           return JNIQuantization(plvl, type, WIDTH);
        }

        #endregion

        /// <summary>
        /// Only callFrom == 1 sets SvLevel, to the array length but at least 5. plvl is passed
        /// twice, as plvl and as SvLow, so the in-place rewrite in GetQuantizationIndex is seen
        /// through both names.
        /// </summary>
        private static int JNIQuantization(double[] plvl, int callFrom, int COLEV)
        {
            int SvLevel = 0;
            if (callFrom==1)
            {
                if (plvl.Length < 5)
                {
                    SvLevel = 5;
                }
                else
                {
                    SvLevel = plvl.Length;
                }
            }
            if (plvl==null)
            {
                return 0;
            }
            double[] SvLow = plvl;
            return GetQuantizationIndex(plvl,SvLow, SvLevel, COLEV);
        }

        /// <summary>
        /// Makes three passes over one array: it replaces each weight by its bucket span, totals
        /// the spans weighted by the sum of the original weights, and then scans running span
        /// totals against 160.
        /// </summary>
        private static int GetQuantizationIndex(double[] plvl, 
            double[] SvLow, int SvLevel,int COLEV)
        {
            // Keeps the original weights, because the first pass overwrites SvLow and the second
            // pass still needs them.
            double[] SvLowBak = new double[SvLow.Length];
            Array.Copy(SvLow, SvLowBak, SvLow.Length);
            double[] SvLow_TEMP = new double[SvLow.Length+2];
            SortedSet<int> TOTAL_MARK=new SortedSet<int>();

            int TOTAL_MARK_X = 0;
            int TOTAL_MARK_Y = 0;

            // These are partial sums of the weights before each entry. Weights {0.2, 0.3, 0.5} give 0, 0.2,
            // 0.5, and the entry at SvLow.Length is then set to 1.
            SvLow_TEMP[0]=0;
            for (int i = 1; i < SvLow.Length; i++)
			{
			    SvLow_TEMP[i]=SvLow_TEMP[i-1]+SvLow[i-1];
			}
            SvLow_TEMP[SvLow.Length] = 1;

            
            double DISTANCE_TOTAL = 0;

            double TARGET_VALUE_X = 0;
            double TARGET_VALUE_Y = 0;
            double THIS_SVLOW = 0;
            
            // Example with COLEV 160 and weights {0.25, 0.25, 0.5}: the segments start at 0, 0.25
            // and 0.5 and end in buckets 40, 80 and 160, which is clamped to 159, so the spans
            // become 40, 40 and 79.
            for (int k = 0; k < SvLow.Length; k++)
            {
                TARGET_VALUE_X = SvLow_TEMP[k];
                TARGET_VALUE_Y = SvLow_TEMP[k]+SvLow[k];
                THIS_SVLOW = SvLow[k];
                // A fresh set per entry means each span measures only this entry's buckets. The
                // set drops duplicate buckets and exposes Max and Min.
                TOTAL_MARK=new SortedSet<int>();
                TOTAL_MARK.Add(MARK_BELONG(TARGET_VALUE_X, COLEV));
                TOTAL_MARK.Add(MARK_BELONG(TARGET_VALUE_Y, COLEV));
                for (int j = 0; j < 8; j++)
                {
                    TARGET_VALUE_X = SvLow_TEMP[k]+THIS_SVLOW/8*(j+1);
                    if((TARGET_VALUE_X-SvLow_TEMP[k])<=THIS_SVLOW)
                    {
                        TOTAL_MARK.Add(MARK_BELONG(TARGET_VALUE_X, COLEV));
                    }
                }
                for (int j = 0; j < 8; j++)
                {
                    TARGET_VALUE_Y = SvLow_TEMP[k]-THIS_SVLOW/8*(j+1);
                    if((SvLow_TEMP[k]+THIS_SVLOW-TARGET_VALUE_Y)<=THIS_SVLOW)
                    {
                        TOTAL_MARK.Add(MARK_BELONG(TARGET_VALUE_Y, COLEV));
                    }
                }
                // Overwriting in place leaves later entries intact, because they read only their
                // own weight and the prefix sums built above.
                SvLow[k]=TOTAL_MARK.Max - TOTAL_MARK.Min;
            }
            // X + Y is the sum of all original weights for every k, so DISTANCE_TOTAL is the span
            // total times that sum. In the example it is (40 + 40 + 79) * 1.0 = 159.
            for (int k = 0; k < SvLow.Length; k++)
            {
                TARGET_VALUE_X = 0;
                TARGET_VALUE_Y = 0;
                for (int j=0;j<k+1;j++)
                {
                    TARGET_VALUE_X += SvLowBak[j];
                }

                for (int j = k + 1; j < SvLow.Length; j++)
                {
                    TARGET_VALUE_Y += SvLowBak[j];
                }
                DISTANCE_TOTAL = DISTANCE_TOTAL + SvLow[k] * (TARGET_VALUE_X + TARGET_VALUE_Y);
            }

            double targetX = 0;
            int retScale=0;
            // plvl is the same array as SvLow, so this loop sums spans, not weights. In the
            // example, 40 * 159 = 6360 exceeds 160 at i = 0, so the result is 0.
            for (int i = 0; i < 5 && i < plvl.Length; i++)
            {
                targetX += plvl[i];
                if (targetX * DISTANCE_TOTAL > 160)
                {
                    retScale = i;
                    break;
                }
                retScale = 5;
            }
            return retScale;


        }

        /// <summary>
        /// floor(VALUE * COLEV) is clamped to 0..WIDTH-1, so 1.0 with COLEV 160 gives 159 and any
        /// negative value gives 0.
        /// </summary>
        private static int MARK_BELONG(double VALUE, int COLEV)
        {
            int ret = (int)Math.Floor(VALUE * COLEV);
            if (ret >= WIDTH)
            {
                ret = WIDTH - 1;
            }
            else if (ret < 0)
            {
                ret = 0;
            }
            return ret;
        }
    }
}
