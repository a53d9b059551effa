/*
 * Converts values in both directions between the ratio scale running from 1/9 to 9 and the even
 * scale running from -8 to 8. Inputs outside each range are clamped to that range's end value.
 * Above 1 the mapping is a plain shift: the ratio minus one, or the even value plus one. Below 1
 * it works on the reciprocal grid 1/2 … 1/9. An input on that grid is looked up in a table, and
 * any other input is interpolated linearly between its two neighbouring grid points. Every grid
 * match uses GroupMatrixItemValue.DoubleMinToIgnore as its tolerance, and within range
 * Get129FromEven undoes GetEvenFrom129 apart from that tolerance snapping.
 */
using System;
using Common;
namespace AhpCtrl.CalRelative
{
    /// <summary>
    /// Holds only static methods and no state, so callers need no instance and no particular order
    /// of calls.
    /// </summary>
    public class EvenAnd129Converter
    {
        #region 标度转换 129转偶数标度
        /// <summary>
        /// 标度转换 129转偶数标度
        /// </summary>
        public static double GetEvenFrom129(double double129)
        {
            // Every local starts at 0. If double129 is NaN, all comparisons below are false and 0
            // is returned.
            double mathResult = 0;
            double bottomIndex = 0;
            double topIndex = 0;
            double doubleRest = 0;
            double doubleFit = 0;

            // Inputs at or above 9 clamp to the top of the even scale.
            if (double129 >= 9)
            {
                mathResult = 8;
            }
            else if (double129 >= 1)
            {
                // From 1 up to 9 the result is a shift by one: 1 gives 0, 2.5 gives 1.5, and
                // values near 9 approach 8, so this branch meets the clamp without a jump.
                mathResult = double129 - 1;
            }
            else if (double129 >= 1.0 / 9.0)
            {
                // Values on the reciprocal grid, within tolerance, take the table value directly,
                // so 0.25 gives -3. functionIs129 also lists 1 to 9, but only values from 1/9 up
                // to below 1 reach this call.
                if (EvenAnd129Converter.functionIs129(double129, out doubleFit))
                {
                    mathResult = doubleFit;
                }
                else
                {
                    // Bottom and top are the grid points that bracket the input, with bottom
                    // inclusive. The input here is at least 1/9 and below 1, so neither helper
                    // falls back to -1. Bottom is an exact grid constant, which
                    // functionGetMathResult always finds in its table.
                    bottomIndex = EvenAnd129Converter.functionGetBottom129(double129);
                    topIndex = EvenAnd129Converter.functionGetTop129(double129);
                    doubleRest = EvenAnd129Converter.functionGetMathResult(bottomIndex);

                    // Interpolates linearly within one even step. For 0.4, bottom is 1/3 (even -2)
                    // and top is 1/2, so the fraction is (0.4 - 1/3) / (1/2 - 1/3) = 0.4 and the
                    // result is -1.6.
                    mathResult = doubleRest + (double129 - bottomIndex) / (topIndex - bottomIndex);
                }
            }
            else if (double129 < 1.0 / 9.0)
            {
                // Inputs below 1/9 clamp to -8.
                mathResult = -8;
            }

            return mathResult;
        }
        #endregion

        #region 是不是129的标度 传入的129数字 
        /// <summary>
        /// 是不是129的标度 传入的129数字 
        /// </summary>
        private static bool functionIs129(double double129, out double doubleFit)
        {
            // Tests the input against the 17 grid values 9 … 1 and 1/2 … 1/9 using the shared
            // tolerance. On a match, the out value is the matching even number from
            // functionGetMathResult.
            if (Math.Abs(double129 - 9.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 8.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 7.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 6.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 5.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 4.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 3.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 2.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 2.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 3.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 4.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 5.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 6.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 7.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 8.0) < GroupMatrixItemValue.DoubleMinToIgnore
                || Math.Abs(double129 - 1.0 / 9.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                doubleFit = EvenAnd129Converter.functionGetMathResult(double129);
                return true;
            }
            else
            {
                // With no match, the out value is set to the tolerance constant only because an
                // out parameter must be assigned. GetEvenFrom129 ignores it when false is
                // returned.
                doubleFit = GroupMatrixItemValue.DoubleMinToIgnore;
                return false;
            }
        }
        #endregion

        #region 由129标度得到偶数标度的整数
        /// <summary>
        /// 由129标度得到偶数标度的整数 9 8 7 6 5 4 3 2 1 1/2 1/3 1/4 1/5 1/6 1/7 1/8 1/9 --> 8 ~ -8
        /// </summary>
        private static double functionGetMathResult(double e)
        {
            // Checks run from top to bottom, and the first value within tolerance wins. Each ratio
            // n maps to n-1 and each reciprocal 1/n maps to -(n-1), so 1/4 gives -3 and 9 gives 8.
            if (Math.Abs(e - 9.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 8.00;
            }
            else if (Math.Abs(e - 8.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 7.00;
            }
            else if (Math.Abs(e - 7.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 6.00;
            }
            else if (Math.Abs(e - 6.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 5.00;
            }
            else if (Math.Abs(e - 5.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 4.00;
            }
            else if (Math.Abs(e - 4.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 3.00;
            }
            else if (Math.Abs(e - 3.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 2.00;
            }
            else if (Math.Abs(e - 2.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 1.00;
            }
            else if (Math.Abs(e - 1.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return 0.00;
            }
            else if (Math.Abs(e - 1.0 / 2.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -1.00;
            }
            else if (Math.Abs(e - 1.0 / 3.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -2.00;
            }
            else if (Math.Abs(e - 1.0 / 4.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -3.00;
            }
            else if (Math.Abs(e - 1.0 / 5.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -4.00;
            }
            else if (Math.Abs(e - 1.0 / 6.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -5.00;
            }
            else if (Math.Abs(e - 1.0 / 7.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -6.00;
            }
            else if (Math.Abs(e - 1.0 / 8.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -7.00;
            }
            else if (Math.Abs(e - 1.0 / 9.0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                return -8.00;
            }
            else
            {
                // 9999 marks an input that lies on no grid point. GetEvenFrom129 passes only grid
                // values here, so it does not receive this result.
                return 9999;
            }
        }
        #endregion

        #region 获取129标度(小于1)的右侧标度
        /// <summary>
        /// 获取129标度(小于1)的右侧标度 1/9 ~ 1 之外返回 -1
        /// </summary>
        private static double functionGetTop129(double e)
        {
            // The intervals are half-open, [1/(n+1), 1/n), and the upper end is returned: 0.4 lies
            // in [1/3, 1/2) and gets 1/2. An exact grid point such as 1/3 falls in the interval
            // above it, so its top is the next larger grid value.
            if (e >= 1.0 / 2.0 && e < 1)
            {
                return 1;
            }
            else if (e >= 1.0 / 3.0 && e < 1.0 / 2.0)
            {
                return (1.0 / 2.0);
            }
            else if (e >= 1.0 / 4.0 && e < 1.0 / 3.0)
            {
                return (1.0 / 3.0);
            }
            else if (e >= 1.0 / 5.0 && e < 1.0 / 4.0)
            {
                return (1.0 / 4.0);
            }
            else if (e >= 1.0 / 6.0 && e < 1.0 / 5.0)
            {
                return (1.0 / 5.0);
            }
            else if (e >= 1.0 / 7.0 && e < 1.0 / 6.0)
            {
                return (1.0 / 6.0);
            }
            else if (e >= 1.0 / 8.0 && e < 1.0 / 7.0)
            {
                return (1.0 / 7.0);
            }
            else if (e >= 1.0 / 9.0 && e < 1.0 / 8.0)
            {
                return (1.0 / 8.0);
            }

            // Inputs below 1/9, or at 1 and above, match no interval and get -1.
            return -1;
        }
        #endregion

        #region 获取129标度(小于1)的左侧标度
        /// <summary>
        /// 获取129标度(小于1)的左侧标度 1/9 ~ 1 之外返回 -1
        /// </summary>
        private static double functionGetBottom129(double e)
        {
            // Uses the same half-open intervals as functionGetTop129 but returns their lower end.
            // For any input in [1/9, 1), bottom is therefore strictly below top, and the
            // interpolation divisor in GetEvenFrom129 is positive.
            if (e >= 1.0 / 2.0 && e < 1)
            {
                return (1.0 / 2.0);
            }
            else if (e >= 1.0 / 3.0 && e < 1.0 / 2.0)
            {
                return (1.0 / 3.0);
            }
            else if (e >= 1.0 / 4.0 && e < 1.0 / 3.0)
            {
                return (1.0 / 4.0);
            }
            else if (e >= 1.0 / 5.0 && e < 1.0 / 4.0)
            {
                return (1.0 / 5.0);
            }
            else if (e >= 1.0 / 6.0 && e < 1.0 / 5.0)
            {
                return (1.0 / 6.0);
            }
            else if (e >= 1.0 / 7.0 && e < 1.0 / 6.0)
            {
                return (1.0 / 7.0);
            }
            else if (e >= 1.0 / 8.0 && e < 1.0 / 7.0)
            {
                return (1.0 / 8.0);
            }
            else if (e >= 1.0 / 9.0 && e < 1.0 / 8.0)
            {
                return (1.0 / 9.0);
            }

            return -1;
        }
        #endregion

        #region 标度转换 偶数标度转129
        /// <summary>
        /// Parses the text with CommonStaticCalc.Str2Double and converts the number with the double
        /// overload.
        /// </summary>
        public static double Get129FromEven(string strEven)
        {
            double doubleEven = CommonStaticCalc.Str2Double(strEven);
            return EvenAnd129Converter.Get129FromEven(doubleEven);
        }
        /// <summary>
        /// 标度转换 偶数标度转129
        /// </summary>
        public static double Get129FromEven(double doubleEven)
        {
            double mathResult = 0;
            double tbot = 0;
            double ttop = 0;
            // The (int) cast truncates toward zero, so for negative inputs diff is zero or
            // negative: -1.6 gives -1 and a diff of -0.6. The interpolation below depends on that
            // sign.
            double diff = doubleEven - (int)doubleEven;
            int integerIndex = 0;

            // Inputs at or above 8 clamp to 9.
            if (doubleEven >= 8)
            {
                mathResult = 9;
            }
            else if (doubleEven >= 0)
            {
                // From 0 up to 8 the result adds one, which reverses the shift in GetEvenFrom129:
                // 1.5 gives 2.5.
                mathResult = doubleEven + 1;
            }
            else if (doubleEven >= -8) //-8 ~ 0
            {
                // Inputs within tolerance of an integer take the table value exactly, so -3 gives
                // 0.25 and -8 gives 1/9.
                if (EvenAnd129Converter.functionGetIntegerIndex(doubleEven, out integerIndex))
                {
                    mathResult = EvenAnd129Converter.functionGet129FromInteger(integerIndex);
                }
                else
                {
                    // Math.Floor rounds toward negative infinity, so tbot is the grid value for
                    // the integer below the input and ttop the one for the integer above. With the
                    // input strictly between -8 and 0, both integers stay within -8 … 0 and hit a
                    // table case.
                    tbot = EvenAnd129Converter.functionGet129FromInteger((int)Math.Floor(doubleEven));
                    ttop = EvenAnd129Converter.functionGet129FromInteger((int)Math.Floor(doubleEven) + 1);

                    // Because diff is negative, this steps down from ttop. For -1.6, ttop is 1/2
                    // and tbot is 1/3, so the result is 0.5 + (-0.6)(1/6) = 0.4, which reverses
                    // the -1.6 example of GetEvenFrom129.
                    mathResult = ttop + diff * (ttop - tbot);
                }
            }
            else if (doubleEven < -8)
            {
                // Inputs below -8 clamp to 1/9.
                mathResult = 1.0 / 9.0;
            }

            return mathResult;
        }
        #endregion

        #region 是否是-8到8标度 传入偶数标度 传出 偶数标度的整数 
        /// <summary>
        /// 是否是-8到8标度 传入偶数标度 传出 偶数标度的整数 
        /// </summary>
        /// <param name="e">偶数标度</param>
        private static bool functionGetIntegerIndex(double e, out int l)
        {
            // Tries each integer from 8 down to -8 in turn and returns the first one within
            // tolerance in l. The positive cases are listed, but Get129FromEven calls this only
            // for inputs from -8 to 0.
            if (Math.Abs(e - 8) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 8;
                return true;
            }
            else if (Math.Abs(e - 7) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 7;
                return true;
            }
            else if (Math.Abs(e - 6) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 6;
                return true;
            }
            else if (Math.Abs(e - 5) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 5;
                return true;
            }
            else if (Math.Abs(e - 4) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 4;
                return true;
            }
            else if (Math.Abs(e - 3) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 3;
                return true;
            }
            else if (Math.Abs(e - 2) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 2;
                return true;
            }
            else if (Math.Abs(e - 1) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 1;
                return true;
            }
            else if (Math.Abs(e - 0) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = 0;
                return true;
            }
            else if (Math.Abs(e + 1) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -1;
                return true;
            }
            else if (Math.Abs(e + 2) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -2;
                return true;
            }
            else if (Math.Abs(e + 3) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -3;
                return true;
            }
            else if (Math.Abs(e + 4) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -4;
                return true;
            }
            else if (Math.Abs(e + 5) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -5;
                return true;
            }
            else if (Math.Abs(e + 6) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -6;
                return true;
            }
            else if (Math.Abs(e + 7) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -7;
                return true;
            }
            else if (Math.Abs(e + 8) < GroupMatrixItemValue.DoubleMinToIgnore)
            {
                l = -8;
                return true;
            }
            else
            {
                // No integer matched, so l gets 9999 and the false result sends the caller to
                // interpolation.
                l = 9999;
                return false;
            }
        }
        #endregion

        #region 由整数偶数标度得到129标度 8 ~ -8 --> 9 8 7 6 5 4 3 2 1 1/2 1/3 1/4 1/5 1/6 1/7 1/8 1/9
        /// <summary>
        /// 由整数偶数标度得到129标度 8 ~ -8 --> 9 8 7 6 5 4 3 2 1 1/2 1/3 1/4 1/5 1/6 1/7 1/8 1/9
        /// </summary>
        /// <param name="e">偶数标度</param>
        private static double functionGet129FromInteger(int e)
        {
            // Reverses the table in functionGetMathResult: n from 0 to 8 gives n+1, and -n gives
            // 1/(n+1), so -2 gives 1/3 and 3 gives 4.
            int int评价准则值 = e;
            switch (int评价准则值)
            {
                case 8:
                    return +9.00;
                case 7:
                    return +8.00;
                case 6:
                    return +7.00;
                case 5:
                    return +6.00;
                case 4:
                    return +5.00;
                case 3:
                    return +4.00;
                case 2:
                    return +3.00;
                case 1:
                    return +2.00;
                case 0:
                    return 1.00;
                case -1:
                    return +0.50;
                case -2:
                    return 1.00 / 3.00;
                case -3:
                    return +0.25;
                case -4:
                    return +0.20;
                case -5:
                    return 1.00 / 6.00;
                case -6:
                    return 1.00 / 7.00;
                case -7:
                    return 1.00 / 8.00;
                case -8:
                    return 1.00 / 9.00;
                // Integers outside -8 … 8 return 1, the ratio for equal importance.
                default:
                    return +1.00;
            }
        }
        #endregion
    }
}
