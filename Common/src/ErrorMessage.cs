/*
 * Returns the matrix-is-null message in the current thread's UI culture: "zh-cn" gets Chinese and
 * "en-us" gets English.
 */
using System;

namespace Common
{
    /// <summary>
    /// 错误信息类
    /// </summary>
    public class ErrorMessage
    {

        public static string MatrixIsNull
        {
            get
            {
                string sMatrixIsNull = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (sMatrixIsNull != null)
                {
                    if (sMatrixIsNull == "zh-cn")
                    {
                        return "矩阵为空";
                    }
                    if (sMatrixIsNull == "en-us")
                    {
                        return "Matrix is null";
                    }
                }
                // Any other culture, such as "en-gb", falls back to the Chinese text.
                return "矩阵为空";
            }
        }
        public ErrorMessage()
        {
        }



    }
}
