/*
 * Holds shared display settings: static properties that return text based on the current thread's
 * UI culture, fixed node colors, and an iteration limit constant. Each text property lowercases
 * the culture name and returns English text only for "en-us". For "zh-cn" and any other culture it
 * returns the Chinese text or an empty suffix.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using MatrixInputCtrls;
using NetronGraphLib;
using Common;
using FuzzyComprehensiveEvaluation;

using System.Threading;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;

using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using DevComponents.Editors;

namespace AhpCtrl
{
    public class MatrixText
    {
        /// <summary>
        /// Returns "s" under English and an empty string otherwise, so it can be appended to a word
        /// to make it plural only in English.
        /// </summary>
        public static string GroupSuffix
        {
            get
            {
                // Lowercasing lets "zh-CN" or "en-US" match the comparisons below; for example,
                // "fr-FR" becomes "fr-fr", matches neither, and falls to the default branch.
                string language = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (language == "zh-cn")
                {
                    return "";
                }
                else if (language == "en-us")
                {
                    return "s";
                }
                else
                {
                    return "";
                }
            }
        }
        
        public static string GroupText
        {
            get
            {
                string language = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (language == "zh-cn")
                {
                    return "第一层所有准则";
                }
                else if (language == "en-us")
                {
                    return "The first floor all guidelines";
                }
                else
                {
                    return "第一层所有准则";
                }
            }
        }
    }

    /// <summary>
    /// These fields are static but not readonly, so any code can reassign the shared colors at
    /// runtime.
    /// </summary>
    public class TreeNodeColor
    {
        public static Color NormalNodeColor = Color.Blue;
        public static Color RepeatedNodeColor = Color.Gray;
        public static Color BottomNodeColor = Color.Red;
    }

    public class MatrixCheckValue
    {
    }

    public class AlgorithmParameters
    {
        public const int OptimalDirectionMaxIteration = 100;

        /// <summary>
        /// Follows the same rule as GroupText: only "en-us" gets the English message.
        /// </summary>
        public static string OptimalDirectionFailed
        {
            get
            {
                string language = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (language == "zh-cn")
                {
                    return "最优方向求解失败";
                }
                else if (language == "en-us")
                {
                    return "Optimal direction find fails";
                }
                else
                {
                    return "最优方向求解失败";
                }
            }
        }
    }
}
