/*
 * Supplies the fixed heading and label texts for an AHP result report in Chinese or English,
 * chosen by the calling thread's UI culture at the moment each static property is read. Every
 * getter follows one pattern: lowercase the culture name, return the Chinese text for zh-cn, the
 * English text for en-us, and the Chinese text for any other culture. Nothing is cached, so a
 * change to CurrentUICulture takes effect on the next read, and two threads with different
 * cultures can get different texts from the same property.
 */
using System.Threading;

namespace AhpCtrl
{
    /// <summary>
    /// Holds no state, and all members are static read-only properties, so it is used without
    /// creating an instance.
    /// </summary>
    public class ResultDetail
    {
        #region 各种描述
        /// <summary>
        ///  权重向量 Part1
        /// </summary>
        public static string WeightnessToGoalPart1
        {
            get
            {
                // Culture names such as "zh-CN" are lowercased so the comparisons below match
                // whatever the case; a neutral name like "en" or a regional one like "en-GB" or
                // "zh-TW" matches neither branch.
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "权重向量：";
                }

                if (lang == "en-us")
                {
                    return "weightness";
                }

                // Every unmatched culture falls back to the Chinese text, the same as the zh-cn
                // branch, including the invariant culture, whose name is empty.
                return "权重向量：";
            }
        }

        /// <summary>
        /// 权重向量Part2
        /// </summary>
        public static string WeightnessToGoalPart2
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "相对目标层";
                }

                if (lang == "en-us")
                {
                    // English has no counterpart to the Chinese suffix, so under en-us this part
                    // adds nothing.
                    return "";
                }

                return "相对目标层";
            }
        }
        /// <summary>
        /// 一致性比例
        /// </summary>
        public static string Consistence
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "一致性比例：";
                }

                if (lang == "en-us")
                {
                    return "consistency ratio:";
                }

                return "一致性比例：";
            }
        }
        /// <summary>
        /// 修正后一致性比例
        /// </summary>
        public static string ConsistenceAdjust
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "经组合一致性调整之后：";
                }

                if (lang == "en-us")
                {
                    return "adjusted consistency ratio:";
                }

                return "经组合一致性调整之后：";
            }
        }

        /// <summary>
        /// 最大特征值
        /// </summary>
        public static string LambdaMax
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "最大特征值：";
                }

                if (lang == "en-us")
                {
                    return "maximum eigenvalue:";
                }

                return "最大特征值：";
            }
        }
        /// <summary>
        /// 总排序
        /// </summary>
        public static string TotalGroupHeader
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "二、总排序";
                }

                if (lang == "en-us")
                {
                    // The "2." numbering follows the "1." in FirstLine1 and MiddleFirstLine1, as
                    // the Chinese 一、 and 二、 prefixes do.
                    return "2.total ranking";
                }

                return "二、总排序" ;
            }
        }

        /// <summary>
        /// 计算结果
        /// </summary>
        public static string FirstLine1
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "一、计算结果";
                }

                if (lang == "en-us")
                {
                    return "1.evalution result";
                }

                return "一、计算结果" ;
            }
        }
        /// <summary>
        /// 下面依次为各层…
        /// </summary>
        public static string FirstLine2
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "下面依次为各层相对于目标层的权重值、准则层各指标之间的判断矩阵一致性检验结果、方案层对准则层的权重值等结果";
                }

                if (lang == "en-us")
                {
                    return "successively present the fuzzy weightness of every level compare to object level, consistency ratio of every element in the level of rules, and the weightness of the scheme compare to the rules";
                }

                return "下面依次为各层相对于目标层的权重值、准则层各指标之间的判断矩阵一致性检验结果、方案层对准则层的权重值等结果" ;
            }
        }
        /// <summary>
        /// XX层相对YY层权重值
        /// </summary>
        public static string MiddleGroupHeaderPre
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    // Chinese puts the layer name first, so the prefix is empty here, while
                    // English needs leading words.
                    return  "";
                }

                if (lang == "en-us")
                {
                    return "Weightness of ";
                }

                return "" ;
            }
        }

        /// <summary>
        /// Suffix read together with MiddleGroupHeaderPre; with a layer name placed between them,
        /// layer "准则" under zh-cn gives "准则层相对于目标层的权重", and layer "rules" under en-us gives
        /// "Weightness of rules compared to object level".
        /// </summary>
        public static string MiddleGroupHeaderPost
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "层相对于目标层的权重";
                }

                if (lang == "en-us")
                {
                    // The leading space separates this suffix from the layer name before it in
                    // English; the Chinese suffix needs none.
                    return " compared to object level";
                }

                return "层相对于目标层的权重";
            }
        }
        /// <summary>
        /// Statistic of AHP
        /// </summary>
        public static string MiddleFirstLine1
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "一、计算结果";
                }

                if (lang == "en-us")
                {
                    // Only the English text differs from FirstLine1; the Chinese and fallback
                    // texts are both "一、计算结果".
                    return "1.Statistic of A.H.P";
                }

                return "一、计算结果" ;
            }
        }
        /// <summary>
        /// 下面依次为各层…
        /// </summary>
        public static string MiddleFirstLine2
        {
            get
            {
                string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (lang == "zh-cn")
                {
                    return "下面依次为各层相对于目标层的权重值、准则层各指标之间的判断矩阵一致性检验结果、方案层对准则层的权重值等结果";
                }

                if (lang == "en-us")
                {
                    return "successively present the fuzzy weightness of every level compare to object level, consistency ratio of every element in the level of rules, and the weightness of the scheme compare to the rules";
                }

                // Gives the same texts as FirstLine2 in all three cases, so editing one of the two
                // without the other makes the headers diverge.
                return "下面依次为各层相对于目标层的权重值、准则层各指标之间的判断矩阵一致性检验结果、方案层对准则层的权重值等结果" ;
            }
        }
        #endregion
    }
}
