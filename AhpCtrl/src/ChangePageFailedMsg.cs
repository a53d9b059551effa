/*
 * Supplies error and warning text in two languages for model and matrix checks. Each static
 * read-only property reads the current thread's UI culture name, lowercases it and compares it
 * with "zh-cn". On a match it returns the Chinese message; otherwise it returns the English one.
 * Nothing is cached, so the culture is checked again on every read, and a thread that switches
 * culture gets the new language at its next access.
 */
using System;

namespace AhpCtrl
{
    /// <summary>
    /// Has no fields or instance members, so callers read the properties directly from the type.
    /// </summary>
    public class ChangePageFailedMsg
    {
        public static string InvalidateModelCheck
        {
            get
            {
                // Lowercasing lets "zh-CN" match. Names such as "zh-TW", "zh-Hans" or the neutral
                // "zh" do not equal "zh-cn", so they get the English text.
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "模型无效验证失败" : "InvalidateModelCheck Failed";
            }
        }


        public static string InvalidateMatrixCheck
        {
            get
            {
                // Uses the same culture test as above, and only the strings differ. Adding another
                // language therefore means changing every property in this class.
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "矩阵一致性验证失败" : "Matrix Consistency Check Failed";
            }
        }


        public static string NonConsistentMatrix
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "该模型含有一致性比例过高的矩阵" : "The Model Contains Inconsistent Matrix";
            }
        }


        public static string InvalidateModel
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "模型矩阵无效" : "Model Matrix Invalidate";
            }
        }


        public static string ModelWarning
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "当前模型没有标记有效的标度矩阵" : "Valid Scale Matrix Not Found";
            }
        }


        public static string SaveFileWithMatrixData_InvalidateModel
        {
            get
            {
                // Unlike the other messages, this one asks whether to proceed, so it reads as a
                // confirmation request rather than a plain report.
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "本模型无效，所填数据将不会被保存,是否继续？" : "This model is invalidate. Are to you really to save it with all valid scale matrix?";
            }
        }


        public static string GenQuesInvalidateModel
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "该问卷模型没有标记有效的标度矩阵" : "The Questionnaire Model Not Found Valid Scale Matrix";
            }
        }


        public static string GenQuesModelWarning
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "该问卷模型无效" : "The Questionnaire Model Is Invalidate";
            }
        }


        public static string CreateEMEModelWarning
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "该模型没有标记有效的标度矩阵" : "The Model Not Found Valid Scale Matrix";
            }
        }


        public static string CreateEMEInvalidateModel
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "模型矩阵无效" : "The Model Contains Invalidate Matrix";
            }
        }


        public static string GenQuesWebInvalidateModel
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "该栏目模型没有标记有效的标度矩阵" : "The Column Model Not Found Valid Scale Matrix";
            }
        }

        public static string GenQuesWebModelWarning
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "该栏目模型无效" : "The Column Model Is Invalidate";
            }
        }

        public static string GenQuesWebGroupDecisionError
        {
            get
            {
                // Reports that some columns have more than one expert while no expert group has
                // been specified.
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "有栏目含多位专家，但未指定专家组" : "Some Columns Contain More Than One Experts,Please Specify Group Decision Matrix";
            }
        }
        public static string InvalidateMatrix
        {
            get
            {
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "矩阵无效" : "Matrix Invalidate";
            }
        }
        public static string MatrixCalculateFailed
        {
            get
            {
                // Both texts report that the check failed. The Chinese text also states that the
                // matrix data is invalid and that no result can be derived.
                return (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn") ? "检验失败：矩阵中的数据无效，无法得出结果" : "Matrix Calculation Failed";
            }
        }
    }
}
