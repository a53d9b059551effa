/*
 * Supplies three localized password prompt messages as static read-only properties. Each getter
 * reads the current thread's UI culture at call time, so a culture change takes effect on the next
 * read, and nothing is cached or shared between properties. Only zh-cn and en-us are recognized,
 * and every other culture falls back to the Chinese text.
 */
using System;
using System.Threading;
using System.Windows.Forms;
namespace AhpCtrl
{  
    public class PasswordOperator
    {
        #region/// <summary>        ///两次输入的新密码不匹配提示        /// </summary>
        public static string NewPwdNotEqual
        {
            get
            {
                #region/// <summary>                ///根据界面语言判断，默认为中文                /// </summary>
                // Lowercasing lets names such as zh-CN and en-US match the lowercase literals; a
                // neutral name like en or a regional one like en-GB matches neither and gets the
                // Chinese text.
                string strCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (strCulture == @"zh-cn")
                    return @"两次输入的新密码不匹配！";
                else if (strCulture == @"en-us")
                    return @"The two new passwords are different!";
                else
                #endregion
                    return @"两次输入的新密码不匹配！";
            }
        }
        #endregion

        #region/// <summary>        ///新密码过短提示        /// </summary>
        /// <summary>
        /// The six-character minimum is stated only in the message text; nothing in this class
        /// checks a length.
        /// </summary>
        public static string NewPwdTooShort
        {
            get
            {
                #region/// <summary>                ///根据界面语言判断，默认为中文                /// </summary>
                string strCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (strCulture == @"zh-cn")
                    return @"新密码过短，请至少输入6位。";
                else if (strCulture == @"en-us")
                    return @"The new password is too short , at least six letters.";
                else
                #endregion
                    return @"新密码过短，请至少输入6位。";
            }
        }
        #endregion

        #region/// <summary>        ///原密码错误提示        /// </summary>
        public static string OldPwdFailed
        {
            get
            {
                #region/// <summary>                ///根据界面语言判断，默认为中文                /// </summary>
                string strCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (strCulture == @"zh-cn")
                    return @"原密码错误，请重新输入。";
                else if (strCulture == @"en-us")
                    return @"The old password is not rightful , please input again.";
                else
                #endregion
                    return @"原密码错误，请重新输入。";
            }
        }
        #endregion

        /// <summary>
        /// Instances carry no state; the messages are reached through the static properties.
        /// </summary>
        public PasswordOperator()
        {
        }
    }
}
