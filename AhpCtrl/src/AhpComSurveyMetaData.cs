/*
 * Shared constants for AHP and FCE survey matrices and their Excel questionnaire files: integer
 * codes for scale types and calculation methods, marker strings for hidden rows, a template path,
 * color indexes and row and column limits. The int, double and string values are public static
 * fields rather than const or readonly, so any code can reassign them at runtime, while the
 * property getters always return the same literal.
 */
using System;
using MatrixInputCtrls;
using System.Windows.Forms;
using AhpCtrl;

namespace AhpCtrl
{
    public class ScaleTypeOfMatrix
    {
        public static int Complementation = 1;
        public static int Reciprocal = 2;
        public static int EqualsNotOne = 3;
    }
    public class MatrixCalcMethod
    {
        public static int PSO = 1;
        public static int EM = 0;
    }
    /// <summary>
    /// These three fields have no initializer, so each stays null until some caller assigns it.
    /// </summary>
    public class GroupMatrixItemExceptReason
    {
        public static string BigDiff;
        public static string NA;
        public static string InCompatible;
    }
    public class GroupMatrixItemValue
    {
        public static int InvalidateIntegerValue = 9999;
        public static int InvalidateDoubleValue = 9999;
        /// <summary>
        /// 6e-05 equals 0.00006.
        /// </summary>
        public static double DoubleMinToIgnore = 6e-05;
    }
    public class FceExcelHiddenRowIdentityString
    {
        public static string Title { get { return "##AhpSurveyFileTag"; } }
        public static string GenDate { get { return "##SurveyGenDateTag"; } }
        /// <summary>
        /// ExpertInfo and TesteeInfo return the identical marker, so rows tagged by either cannot
        /// be told apart by this string.
        /// </summary>
        public static string ExpertInfo { get { return "##TesteeInfo"; } }
        public static string TesteeInfo { get { return "##TesteeInfo"; } }
        public static string Summary { get { return "##SurveySummaryTag"; } }
        public static string End { get { return "##SurveyEndTag"; } }
    }
    
    //-------------------------------------------------------
    //  AHP问卷
    //-------------------------------------------------------
    public class SurveyExcelFile
    {
        public static string FceSurveyHeader { get { return "FCE问卷模板"; } }
        public static string AhpSurveyHeader { get { return "AHP问卷模板"; } }
        /// <summary>
        /// The path is rebuilt on every read from the current user's roaming application data
        /// folder, trimmed, then joined with a fixed relative part using a Windows backslash.
        /// </summary>
        public static string XlsTemplateFilePathname { get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Trim() + @"\melsazo\问卷模板.xls"; } }
    }
    public class AhpSurveyExcelHiddenRowIdentityString
    {
        /// <summary>
        /// Title, GenDate, ExpertInfo and End return the same strings as the FCE marker class
        /// above.
        /// </summary>
        public static string Title { get { return "##AhpSurveyFileTag"; } }
        public static string GenDate { get { return "##SurveyGenDateTag"; } }
        public static string ExpertInfo { get { return "##TesteeInfo"; } }
        public static string End { get { return "##SurveyEndTag"; } }
    }
    public class AhpSurveyColorIndexNumber
    {
        public static int Left = 12;
        public static int Center = 8;
        public static int Right = 52;
        public static int Ori = 42;
    }
    public class AhpSurveyConstNumber
    {
        public static int MaxRowNumber=5000;
        public static int XlsScaleStartIndex = 5;
        /// <summary>
        /// From start index 5 to end index 21 the span is 16.
        /// </summary>
        public static int XlsScaleEndIndex = 21;  
    }           
}
