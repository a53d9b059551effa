/*
 * Supplies the label pieces of the matrix headers in one of two languages, chosen on every read
 * from the current thread's UI culture. The ratio and lambda labels put a separator before the
 * text they take from ResultDetail.
 */
using System.Threading;

namespace AhpCtrl.Properties
{
    /// <summary>
    /// The labels of the result details' matrix headers (FormResultDetail).
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The culture name is lower-cased so that both "zh-CN" and "ZH-CN" match. Any other
        /// culture, zh-TW included, gets the English text.
        /// </summary>
        private static bool Zh
        {
            get { return Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn"; }
        }

        public static string LabelExpert { get { return Zh ? " 专家：" : " expert: "; } }

        public static string LabelWeight { get { return Zh ? "，权重：" : ", weight: "; } }

        public static string LabelWeightiness { get { return Zh ? "，CI：" : ", CI: "; } }

        public static string LabelMethod { get { return Zh ? "，目标：" : ", goal: "; } }

        public static string LabelRatio { get { return (Zh ? "，" : ", ") + ResultDetail.Consistence; } }

        public static string LabelLambdaMax { get { return (Zh ? "，" : ", ") + ResultDetail.LambdaMax; } }

        public static string LabelMerge { get { return Zh ? " 合并矩阵 " : " merged matrix "; } }
    }
}
