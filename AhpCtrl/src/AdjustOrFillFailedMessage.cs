/*
 * Supplies three message strings for when adjusting or filling a matrix fails or is refused. Each
 * static property reads the current thread's UI culture on every access, so a culture change takes
 * effect at once, and returns Chinese text for zh-CN and English otherwise.
 */
using System;

namespace AhpCtrl
{
    public class AdjustOrFillFailedMessage
    {
        public static string AdjFailedUsingChangeMinAlgorithm
        {
            get
            {
                // The name is lowercased before comparing, so case does not matter, but only the
                // exact name zh-CN matches; cultures such as zh, zh-TW or zh-Hans get English.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "当前矩阵无法通过特征值调整法调整一致性，请使用最小偏差变量调整矩阵，实现一致性调整！";
                }
                else
                {
                    return "Adjust Matrix Failed using Adjust Latent Root algorithm, Please use Adjust using ChangeMinAlgorithm!";
                }
            }
        }

        public static string FillFailed
        {
            get
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "无法使用最小偏差变量法填空，请先检查原始矩阵的数据正确性！";
                }
                else
                {
                    return "The Least Deviation Variables method to calculate the matrix, Please verify the correctness of the raw data!";
                }
            }
        }

        /// <summary>
        /// Message for a matrix that already meets the consistency requirement and so is not
        /// adjusted.
        /// </summary>
        public static string AccpetableMatrixCannotAdjust
        {
            get
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    return "当前矩阵满足一致性要求，无法调整！";
                }
                else
                {
                    return "The matrix is acceptable, Fail to Adjust! ";
                }
            }
        }
    }
}
