/*
 * Supplies consistency status text for a matrix in Chinese or English, chosen on every read from
 * the current thread's UI culture. Each getter lowercases the culture name and matches it exactly
 * against "zh-cn" and "en-us", so a string reflects whatever culture the calling thread has at
 * that moment. Only NA falls back to Chinese for other cultures; the rest return "Error".
 */
using System;

namespace AhpCtrl
{
    /// <summary>
    /// 一致性类型
    /// </summary>
    public class MatrixConsistent
    {
        /// <summary>
        /// 中文“不适用”，英文“N/A”
        /// </summary>
        public static string NA
        {
            get
            {
                var strCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                // Lowercasing lets "zh-CN" and "zh-cn" both match, but the match is on the whole
                // name, so a culture such as "zh-TW" or "en-GB" takes the final branch.
                strCulture = strCulture.ToLower();
                if (strCulture == "zh-cn")
                {
                    return "不适用";
                }
                else if (strCulture == "en-us")
                {
                    return "N/A";
                }
                else
                {
                    // Unlike the other properties, an unmatched culture here gets the Chinese text
                    // instead of "Error".
                    return "不适用";
                }
            }
        }

        /// <summary>
        /// 中文“矩阵不具有一致性”，英文“Matrix is inconsistence”
        /// </summary>
        public static string NotConsistence
        {
            get
            {
                var strCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                strCulture = strCulture.ToLower();
                if (strCulture == "zh-cn")
                {
                    return "矩阵不具有一致性";
                }
                else if (strCulture == "en-us")
                {
                    return "Matrix is inconsistence";
                }
                else
                {
                    // Any culture other than the two matched names, for example "fr-FR", yields
                    // "Error" instead of a translated message.
                    return "Error";
                }
            }
        }

        /// <summary>
        /// 中文“实际不一致”，英文“Matrix is inconsistence”
        /// </summary>
        public static string FakeNotConsistence
        {
            get
            {
                var strCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                strCulture = strCulture.ToLower();
                if (strCulture == "zh-cn")
                {
                    return "实际不一致";
                }
                else if (strCulture == "en-us")
                {
                    // The English text is the same as NotConsistence, so under "en-us" the two
                    // states print identically and only the Chinese text tells them apart.
                    return "Matrix is inconsistence";
                }
                else
                {
                    return "Error";
                }
            }
        }

        /// <summary>
        /// 中文“矩阵具有一致性”，英文“Matrix is consistence”
        /// </summary>
        public static string Consistence
        {
            get
            {
                var strCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                strCulture = strCulture.ToLower();
                if (strCulture == "zh-cn")
                {
                    return "矩阵具有一致性";
                }
                else if (strCulture == "en-us")
                {
                    return "Matrix is consistence";
                }
                else
                {
                    return "Error";
                }
            }
        }

        /// <summary>
        /// 中文“实际一致”，英文“Matrix is consistence”
        /// </summary>
        public static string FakeConsistence
        {
            get
            {
                var strCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                strCulture = strCulture.ToLower();
                if (strCulture == "zh-cn")
                {
                    return "实际一致";
                }
                else if (strCulture == "en-us")
                {
                    // Same English text as Consistence; the difference from it shows only in
                    // Chinese.
                    return "Matrix is consistence";
                }
                else
                {
                    return "Error";
                }
            }
        }
    }

}
