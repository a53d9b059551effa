/*
 * Supplies the display text for a fixed set of left-versus-right comparison labels, plus a "cannot
 * confirm" label, in Chinese or English. Each static property reads the calling thread's current
 * UI culture on every get and compares its lowercased name against "zh-cn" and "en-us". Nothing is
 * cached and no state is shared, so changing the thread's CurrentUICulture changes what the next
 * read returns.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace AhpCtrl
{
    /// <summary>
    /// Holds only static, read-only text properties; it is never instantiated for its data, and
    /// every property follows the same culture test and fallback.
    /// </summary>
    public class MatrixScalar
    {
        /// <summary>
        /// Label for the case where no comparison can be made. Unlike the ratio labels, its English
        /// text carries no parentheses.
        /// </summary>
        public static string CannotConfirm
        {
            get
            {
                // The culture name is lowercased so a name such as "en-US" matches "en-us". Only
                // exact full names match: "en-GB" becomes "en-gb" and "zh-TW" becomes "zh-tw", and
                // both fall through to the Chinese text.
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                // The Chinese check comes first, but because the final return also gives Chinese,
                // it only matters for keeping the shape shared by every property.
                if (res == "zh-cn")
                {
                    return "不能判断";
                }
                if (res == "en-us")
                {
                    return "Cannot confirm";
                }
                // Fallback for every culture other than "en-us", including the invariant culture
                // whose name is empty, so Chinese is the default language.
                return "不能判断";
            }
        }

        /// <summary>
        /// Label for equal weight on both sides. Like CannotConfirm, its English form has no
        /// parentheses.
        /// </summary>
        public static string LeftSamesRight
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左=右";
                }
                if (res == "en-us")
                {
                    return "Left=Right";
                }
                return "左=右";
            }
        }

        /// <summary>
        /// First of the left-side ratio labels, which run from 1/2 through 1/9 in Left2Right to
        /// Left9Right and differ only in the digit.
        /// </summary>
        public static string Left2Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/2右";
                }
                if (res == "en-us")
                {
                    // The English ratio labels are wrapped in parentheses and have no spaces,
                    // while the Chinese ones have neither, so string widths differ between
                    // languages.
                    return "(Left1/2Right)";
                }
                return "左1/2右";
            }
        }

        /// <summary>
        /// Same pattern with the digit 3; the Chinese text is returned for zh-cn and for every
        /// culture that is not en-us.
        /// </summary>
        public static string Left3Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/3右";
                }
                if (res == "en-us")
                {
                    return "(Left1/3Right)";
                }
                return "左1/3右";
            }
        }

        public static string Left4Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/4右";
                }
                if (res == "en-us")
                {
                    return "(Left1/4Right)";
                }
                return "左1/4右";
            }
        }

        /// <summary>
        /// Same pattern with the digit 5. A reader on an "en-US" thread gets "(Left1/5Right)".
        /// </summary>
        public static string Left5Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/5右";
                }
                if (res == "en-us")
                {
                    return "(Left1/5Right)";
                }
                return "左1/5右";
            }
        }

        public static string Left6Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/6右";
                }
                if (res == "en-us")
                {
                    return "(Left1/6Right)";
                }
                return "左1/6右";
            }
        }

        /// <summary>
        /// Same pattern with the digit 7; the culture is re-read here rather than shared with the
        /// other getters.
        /// </summary>
        public static string Left7Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/7右";
                }
                if (res == "en-us")
                {
                    return "(Left1/7Right)";
                }
                return "左1/7右";
            }
        }

        public static string Left8Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/8右";
                }
                if (res == "en-us")
                {
                    return "(Left1/8Right)";
                }
                return "左1/8右";
            }
        }

        /// <summary>
        /// Last of the left-side series, with the digit 9.
        /// </summary>
        public static string Left9Right
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "左1/9右";
                }
                if (res == "en-us")
                {
                    return "(Left1/9Right)";
                }
                return "左1/9右";
            }
        }

        /// <summary>
        /// First of the right-side labels, mirroring the left-side series with Right and Left
        /// swapped, from 1/2 through 1/9.
        /// </summary>
        public static string Right2Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/2左";
                }
                if (res == "en-us")
                {
                    return "(Right1/2Left)";
                }
                return "右1/2左";
            }
        }

        /// <summary>
        /// Same right-side pattern with the digit 3.
        /// </summary>
        public static string Right3Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/3左";
                }
                if (res == "en-us")
                {
                    return "(Right1/3Left)";
                }
                return "右1/3左";
            }
        }

        public static string Right4Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/4左";
                }
                if (res == "en-us")
                {
                    return "(Right1/4Left)";
                }
                return "右1/4左";
            }
        }

        /// <summary>
        /// Same right-side pattern with the digit 5.
        /// </summary>
        public static string Right5Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/5左";
                }
                if (res == "en-us")
                {
                    return "(Right1/5Left)";
                }
                return "右1/5左";
            }
        }

        /// <summary>
        /// Same right-side pattern with the digit 6. It works exactly like its siblings, despite
        /// using a different local variable name.
        /// </summary>
        public static string Right6Left
        {
            get
            {
                // Holds the lowercased culture name. For example, "zh-CN" becomes "zh-cn" and
                // selects the Chinese text.
                string languageval = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (languageval == "zh-cn")
                {
                    return "右1/6左";
                }
                if (languageval == "en-us")
                {
                    return "(Right1/6Left)";
                }
                return "右1/6左";
            }
        }

        /// <summary>
        /// Same right-side pattern with the digit 7.
        /// </summary>
        public static string Right7Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/7左";
                }
                if (res == "en-us")
                {
                    return "(Right1/7Left)";
                }
                return "右1/7左";
            }
        }

        public static string Right8Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/8左";
                }
                if (res == "en-us")
                {
                    return "(Right1/8Left)";
                }
                return "右1/8左";
            }
        }

        /// <summary>
        /// Last of the right-side series, with the digit 9.
        /// </summary>
        public static string Right9Left
        {
            get
            {
                string res = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (res == "zh-cn")
                {
                    return "右1/9左";
                }
                if (res == "en-us")
                {
                    return "(Right1/9Left)";
                }
                // Falls back to Chinese for any culture other than "en-us", matching every other
                // property.
                return "右1/9左";
            }
        }
    }
}
