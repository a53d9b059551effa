/*
 * Supplies the user-facing messages and labels for managing experts and combining their results.
 * Each one is a static read-only property that picks between an English and a Chinese string each
 * time it is read. Every property passes its pair to SelectText, which checks the UI culture of
 * the calling thread. Nothing is cached, so the language follows whichever thread reads the
 * property and changes as soon as that thread's culture changes. No state is shared and no call
 * order is needed.
 */
using System;
using System.Threading;

namespace AhpCtrl
{
    /// <summary>
    /// Holds only static members, so callers read properties directly on the type rather than
    /// through an instance.
    /// </summary>
    public class ExpertRelative
    {
        #region The following strings are defined to adapt to textid(running string)
        /// <summary>
        /// Creating an instance gives access to nothing extra, because every text property is
        /// static.
        /// </summary>
        public ExpertRelative() : base()
        {
        }

        /// <summary>
        /// Returns chineseText only when the current thread's UI culture name, lowercased, equals
        /// "zh-chs". Any other culture name yields englishText, so a new culture added here falls
        /// back to English until it gets its own branch.
        /// </summary>
        private static string SelectText(string englishText, string chineseText)
        {
            // Lowercasing makes the comparisons below case-insensitive, so "zh-CHS" and "zh-chs"
            // both reach the Chinese branch.
            string lang = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
            if (lang == null)
            {
                return englishText;
            }
            if (lang == "ch-CN")
            {
                return englishText;
            }
            // For example, a thread whose culture name is "zh-CHS" becomes "zh-chs" here and
            // receives the Chinese text, while "en-US" becomes "en-us" and falls through to
            // English.
            if (lang == "zh-chs")
            {
                return chineseText;
            }
            // English is the default for every culture that no branch above matched.
            return englishText;
        }

        /// <summary>
        /// Confirmation text shown before an expert is removed, warning that the expert's matrices
        /// are removed along with it.
        /// </summary>
        public static string ConfirmToRemoveExpert
        {
            get
            {
                return SelectText(
                    "Removing Expert will remove EXPERT agreement matrix and child judge weight matrix.Confirm to remove Expert?",
                    "删除专家将连带删除该专家的对比矩阵及子项权重对矩阵，确认要删除专家吗？");
            }
        }

        public static string ConfirmToEmptyMatrixes
        {
            get
            {
                return SelectText(
                    "Emtpy Matrixes Will remove all exists data, continue?",
                    "清空电解轮胎市场竞争性评价对比矩阵将删除已经包含的所有数据，确认要清空吗？");
            }
        }

        public static string FailedToAutoGenIDWhenAddExpert
        {
            get
            {
                return SelectText(
                    "failed to auto generate Expert ID when add Expert",
                    "添加专家时自动生成专家ID失败");
            }
        }

        public static string RepeatedExpertID
        {
            get
            {
                return SelectText(
                    "Expert ID Should not be repeated",
                    "专家编号不能重复");
            }
        }

        /// <summary>
        /// Both arguments are identical, so this status label reads "Complete" under every culture;
        /// the same holds for InCompleteStatusOfExpertMatrix below.
        /// </summary>
        public static string CompleteStatusOfExpertMatrix
        {
            get
            {
                return SelectText("Complete", "Complete");
            }
        }

        public static string InCompleteStatusOfExpertMatrix
        {
            get
            {
                return SelectText("InComplete", "InComplete");
            }
        }

        /// <summary>
        /// Message telling the user that an expert weight holds a special value and must be
        /// recalculated before it counts as an ordinary weight again.
        /// </summary>
        public static string SpecialWeightSetButInvalidateWeight
        {
            get
            {
                return SelectText(
                    "Expert weight value has been set to special value(the special eigen vector), you need to re-calc it so that it no longer set to special value",
                    "专家权重值已经被置为特征特征向量无法计算，请先使用重新计算权重值将其恢复为非特殊值");
            }
        }

        public static string SumOfWeightNotEquals1
        {
            get
            {
                return SelectText(
                    "after normalized, Expert-weights not equal 1",
                    "专家权重归一化后");
            }
        }

        /// <summary>
        /// Text reporting that not every expert's matrix status is complete, which relates to the
        /// status labels above.
        /// </summary>
        public static string NotAllExpertStatusOk
        {
            get
            {
                return SelectText(
                    "Not all Experts' status completed",
                    "并非所有专家的状态都为");
            }
        }

        public static string ExpertStatusOkButGenCalMatrixesFailed
        {
            get
            {
                return SelectText(
                    "Expert status completed. But failed to generate the final results matrix and the weight  the weight aggegration matrix of Experts",
                    "专家的状态都已经为完整，但是专家全局的权重归并矩阵和最终结果矩阵生成失败");
            }
        }

        public static string CalFinalResultFailedForAllExpert
        {
            get
            {
                return SelectText(
                    "All Expert Calculation failed,We cant get the summarized matrix's results.",
                    "所有专家计算失败，无法汇总矩阵的结果");
            }
        }

        public static string NoExpertEnabled
        {
            get
            {
                return SelectText(
                    "No Expert Enabled, Cant not get final results of final results matrix",
                    "没有专家开启，无法计算最终汇总矩阵计算结果");
            }
        }

        /// <summary>
        /// The English text ends with "Error:" and nothing after it, so it reads as the opening
        /// part of a longer message. The same ending appears in the three aggregation-failure
        /// properties that follow.
        /// </summary>
        public static string FailedToAggregateResultUsingWeightedGeoMean
        {
            get
            {
                return SelectText(
                    "Failed to using Experts weighted Geometric Mean to aggregate Experts' results, Error:",
                    "无法使用专家权重的几何平均法汇总专家的计算结果，");
            }
        }

        /// <summary>
        /// Arithmetic-mean counterpart of the geometric-mean result message above; the two differ
        /// only in the averaging method they name.
        /// </summary>
        public static string FailedToAggregateResultUsingWeightedAriMean
        {
            get
            {
                return SelectText(
                    "Failed to using Experts weighted Arithmetic Mean to aggregate Experts' results, Error:",
                    "无法使用专家权重的算术平均法汇总专家的计算结果，");
            }
        }

        /// <summary>
        /// This and the next property refer to aggregating result matrixes, while the two above
        /// refer to aggregating results.
        /// </summary>
        public static string FailedToAggregateMatrixUsingWeightedGeoMean
        {
            get
            {
                return SelectText(
                    "Failed to using Experts weighted Geometric Mean to aggregate Experts' Result Matrixes, Error:",
                    "无法使用专家权重的几何平均法汇总专家的结果矩阵，");
            }
        }

        public static string FailedToAggregateMatrixUsingWeightedAriMean
        {
            get
            {
                return SelectText(
                    "Failed to using Experts weighted Arithmetic Mean to aggregate Experts' Result Matrixes, Error:",
                    "无法使用专家权重的算术平均法汇总专家的结果矩阵，");
            }
        }

        /// <summary>
        /// Text for the case where there are no experts at all, as distinct from NoExpertEnabled
        /// above, which covers experts that exist but none enabled.
        /// </summary>
        public static string NoExpertCannotCalResult
        {
            get
            {
                return SelectText(
                    "No Expert, Cannot Calcualte Result",
                    "没有专家时无法计算最终结果");
            }
        }

        public static string GroupCalCannotGetFinalResult
        {
            get
            {
                return SelectText(
                    "Cannot get final Result in this calculation",
                    "本次计算没有得到最终的结果");
            }
        }

        /// <summary>
        /// Short caption text; this and the two properties after it name result views for a single
        /// list, per-expert results and the group result.
        /// </summary>
        public static string SingleResultPageText
        {
            get
            {
                return SelectText("Result List", "结果列表");
            }
        }

        public static string ExpertResultOfGroupResultPageText
        {
            get
            {
                return SelectText("Expert Results", "专家结果");
            }
        }

        public static string GroupResultPageText
        {
            get
            {
                // The English text ends with "the " and a trailing space, so it reads as the first
                // part of a sentence that is continued elsewhere.
                return SelectText("Final Result is the ", "最终结果为考虑不同专家权重的");
            }
        }

        public static string GroupDecisionText
        {
            get
            {
                return SelectText(
                    "The aggregate Matrix of Reviewed Experts are calculated by current weights value to get the final produced result matrix",
                    "选中的专家汇总矩阵计算目前专家的权重，将目前的专家权重用于加权计算组汇总矩阵的最终结果");
            }
        }

        public static string ExpertIDText
        {
            get
            {
                return SelectText("ID", "编号");
            }
        }

        public static string ExpertWeightText
        {
            get
            {
                return SelectText("Weight", "权重");
            }
        }

        public static string AggregatedText
        {
            get
            {
                return SelectText("Aggregated", "汇总");
            }
        }

        /// <summary>
        /// Returns the same pair of strings as AggregatedText, so the two currently always agree.
        /// </summary>
        public static string TextInDetailPageAggPrefix
        {
            get
            {
                return SelectText("Aggregated", "汇总");
            }
        }

        public static string TextInDetailPageAggResultGeo
        {
            get
            {
                // The Chinese text is the same for this property and TextInDetailPageAggResultAri,
                // so under the Chinese culture only the English wording tells the geometric and
                // arithmetic labels apart.
                return SelectText("Geometric mean result all over experts: ", "的整体结果为：");
            }
        }

        public static string TextInDetailPageAggResultAri
        {
            get
            {
                return SelectText("Arithmetic Mean result all Experts: ", "的整体结果为：");
            }
        }

        /// <summary>
        /// Introductory text that ends with a colon, so it reads as a lead-in to a matrix
        /// expression; TextInDetailPageAggMatrixAri below is its arithmetic-mean version.
        /// </summary>
        public static string TextInDetailPageAggMatrixGeo
        {
            get
            {
                return SelectText(
                    "The Geometric mean summary REsult Matrix of all Experts.Matrix expression as:",
                    "专家汇总的汇总结果矩阵（Geometric mean），矩阵表达式为：");
            }
        }

        public static string TextInDetailPageAggMatrixAri
        {
            get
            {
                return SelectText(
                    "The Arithmetic mean summary result matrix over all experts. Matrix expression as:",
                    "的专家汇总的汇总结果矩阵（Arithmetic Mean），矩阵表达式为：");
            }
        }

        /// <summary>
        /// Text used in place of an aggregated value that could not be obtained because the
        /// experts' result calculation failed.
        /// </summary>
        public static string TextInDetailPageAggUnknown
        {
            get
            {
                return SelectText(
                    "This value cannot be expected Because of the failure of Experts' result calculation",
                    "（此值无法预期是因为专家计算的结果没有得到）");
            }
        }
        #endregion
    }
}
