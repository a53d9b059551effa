using System.Threading;

namespace AhpCtrl
{
    /// <summary>
    /// The marks and messages of reading one expert's answers from an AHP survey workbook
    /// (Doc.ReadExpertDataFromAhpXls). The texts follow the current UI culture on every read.
    /// </summary>
    public class AhpSurvey
    {
        /// <summary>
        /// The connector whose links lead from a shape to its children.
        /// </summary>
        public const string BottomConnector = "Bottom";

        /// <summary>
        /// Row 6, column 0 of the survey's model sheet, which an expert's answers do not carry.
        /// </summary>
        public static string SIGN_MODEL_CODE { get { return AhpSurveyExcelHiddenRowIdentityString.Title; } }

        /// <summary>
        /// Column 0 of the row after the last answer row.
        /// </summary>
        public static string JSON_CONFIG { get { return AhpSurveyExcelHiddenRowIdentityString.End; } }

        static bool Zh { get { return Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn"; } }

        public static string MsgTitleError { get { return MessageBoxCaption.Error; } }

        public static string MsgNotAhpFile { get { return Zh ? "该文件不是AHP问卷。" : "The file is not an AHP survey."; } }

        public static string MsgNotExpertFile { get { return Zh ? "该文件是模型问卷，不是专家填写的问卷。" : "The file is the model's survey, not an expert's answers."; } }

        public static string MsgParaIncorrect { get { return Zh ? "问卷中的参数不正确。" : "A value in the survey is not correct."; } }

        public static string MsgReadingFileError { get { return Zh ? "读取问卷时出错：" : "Error reading the survey: "; } }

        public static string MsgReadingFileError1 { get { return Zh ? "读取问卷 " : "Reading the survey "; } }

        public static string MsgReadingFileError2 { get { return Zh ? " 时出错：" : " failed: "; } }
    }
}
