/*
 * Supplies two messages for matrix operations that are unavailable: adjusting a matrix and
 * automatically filling its missing data. As with the failure messages, each property checks the
 * current thread's UI culture on every read and returns Chinese text only for exactly zh-CN,
 * English for any other culture.
 */
using System;

namespace AhpCtrl
{
    public class LicRestrictMsg
    {
        public static string AdjustMatrix
        {
            get
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "成组比较矩阵满足一致性要求时才能够被调整！";
                }
                else
                {
                    return "Adjust Matrix Operation is unavailable!";
                }
            }
        }

        public static string AutoFillLackedMatrix
        {
            get
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "自动填充缺失数据操作不可用！";
                }
                else
                {
                    return "Auto Fill Lacked Matrix Operation is unavailable!";
                }
            }
        }

    }
}
