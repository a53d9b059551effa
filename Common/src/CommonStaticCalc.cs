/*
 * Converts number or fraction text to a double and maps integer codes to signed-reciprocal
 * weights. Str2Double accepts a plain number or one numerator/denominator pair and throws on an
 * empty or zero denominator. IsDenominatorZero repeats the same split without throwing, so callers
 * can test text before converting it. GetDoubleByIntValue stands apart from both, and no method
 * keeps state.
 */
using System;

/// <summary>
/// 公共静态类，用于计算
/// </summary>
namespace Common
{
    /// <summary>
    /// 公共静态计算类
    /// </summary>
    public class CommonStaticCalc
    {
        /// <summary>
        /// 将字符串转化为数值
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// <exception cref="Exception">输入格式不正确</exception>
        /// <exception cref="Exception">输入值中存在0（分母为0）</exception>
        public static double Str2Double(string text)
        {
            double Value;
            double Denominator, Numerator;
            int Index;
            string A, B;//分子字符串，分母字符串
            if (text.Trim().Length <= 0)
            {
                throw new Exception("输入格式不正确");//输入格式不正确
            }
            Index = text.Trim().IndexOf('/');
            A = null;
            B = null;
            if (-1 != Index)
            {
                A = text.Trim().Substring(0, Index);
                B = text.Trim().Substring(Index + 1);
                // An empty numerator counts as 0, so "/4" yields 0 rather than an error.
                if (A.Length == 0)
                {
                    Numerator = 0;
                }
                else
                {
                    Numerator = Convert.ToDouble(A);
                }
                // "3/" is reported as a zero denominator, the same way as "3/0".
                if (B.Length == 0)
                {
                    throw new Exception("输入值中存在0（分母为0）");//输入值中存在0（分母为0）
                }
                Denominator = Convert.ToDouble(B);
                if (Denominator == 0)//输入值中存在0（分母为0）
                {
                    throw new Exception("输入值中存在0（分母为0）");//输入值中存在0（分母为0）
                }
                Value = Numerator / Denominator;
            }
            else
            {
                // Without a slash the whole text is parsed, so "2.5" gives 2.5, while "3/4" in the
                // branch above gives 0.75.
                Value = Convert.ToDouble(text.Trim());
            }

            return Value;
        }

        /// <summary>
        /// 判断分母是否为0
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsDenominatorZero(string text)
        {
            int Index;
            string Denominator;
            bool boReturn;

            Denominator = null;
            // No slash means there is no denominator, so this returns false even for non-numeric
            // text.
            if (-1 != (Index = text.Trim().IndexOf('/')))
            {
                Denominator = text.Trim().Substring(Index + 1);
                
            }
            else
            {
                return false;
            }
            // A denominator that fails to parse counts as zero, such as the empty one in "3/" or
            // "x" in "3/x"; "3/0" gives true and "3/2" gives false.
            try
            {
                double B = Convert.ToDouble(Denominator);
                if (B != 0)
                {
                    boReturn = false;
                }
                else
                {
                    boReturn = true;
                }
                
            }
            catch (Exception)
            {
                boReturn = true;
            }

            return boReturn;
        }


        /// <summary>
        /// 根据整数值获取有正负号的倒数值
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static double GetDoubleByIntValue(int val)
        {
            // Values 1 to 9 return themselves, and -2 to -9 return the reciprocal of their
            // magnitude, so -4 gives 0.25.
            switch (val)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 3:
                    return 3;
                case 4:
                    return 4;
                case 5:
                    return 5;
                case 6:
                    return 6;
                case 7:
                    return 7;
                case 8:
                    return 8;
                case 9:
                    return 9;
                case -2:
                    return 0.5;
                case -3:
                    {
                        return 0.3333333333333333;
                    }
                case -4:
                    return 0.25;
                case -5:
                    return 0.2;
                case -6:
                    return 0.16666666666666666666666666666667;
                case -7:
                    return 0.14285714285714285;
                case -8:
                    return 0.125;
                case -9:
                    return 0.1111111111111111111;
                // Any other input falls back to 1, including 0, -1 and 10.
                default:
                    return 1;
            }
        }





        public CommonStaticCalc()
        { 
        }

    }
}
