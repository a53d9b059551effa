/*
 * Supplies message text for file open and save failures, unsaved-change and modified-preset
 * prompts, and a pass-code failure. Each message is chosen between a Chinese and an English
 * string. Every static property reads the current thread's UI culture on each access and caches
 * nothing, so the text follows whatever culture that thread holds when it is read.
 */
namespace AhpCtrl
{
    using System;
    using System.Threading;

    public class FileOperMsg
    {
        public static string IfSaveModify
        {
            get
            {
                // The culture name is lowercased before comparing, so "zh-CN" matches. Any other
                // culture, such as "zh-TW" or the neutral "zh", falls through to the English
                // string.
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "Ԫָġǡ";
                }
                return "IfSaveModify?";
            }
        }

        public static string IfSaveModifyBeforeImportEME
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "޸ĵļȻģͣǷȷΪģ";
                }
                return "Presets modified, still construct the model?";
            }
        }

        public static string CannotOpenFile
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "ļ򿪡";
                }
                return "Can't open the file.";
            }
        }

        public static string CannotSaveFile
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "ļʧ";
                }
                return "Can't save the file.";
            }
        }

        public static string VerifyPwdFailed
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "ȷ֤У";
                }
                return "Verify pass code wrong";
            }
        }
    }
}
