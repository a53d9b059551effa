/*
 * Carries the settings for importing spreadsheet files: the list of file paths, a new-or-existing
 * flag, and two callbacks, one for progress and one for completion. All four values come in
 * through the constructor and stay publicly settable afterwards.
 */
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace AhpCtrl.Survey
{
    public class ImportXlsParas
    {
        public ImportXlsParas(string[] filename, bool isNew,
            ImportAhpXlsProgressDelegate importProcessDelegate, ImportAhpXlsEndInvokeDelegate endDelegate)
        {
            // The array reference is kept as passed, so later changes to the caller's array show
            // through Filenames.
            this.Filenames = filename;
            this.IsNew = isNew;
            // Neither delegate is checked for null here.
            this.ProgressDelegate = importProcessDelegate;
            
            this.EndInvokeDelegate = endDelegate;
        }

        #region "FilePath"
        /// <summary>
        /// 数据路径
        /// </summary>
        public string[] Filenames { get; set; }
        #endregion"FilePath"

        #region "New"



        #region "外部接口"
        public bool IsNew { get; set; }
        #endregion

        #endregion"New"

        #region "Event"
        /// <summary>
        /// 导入进度事件
        /// </summary>
        public ImportAhpXlsProgressDelegate ProgressDelegate { get; set; }

        /// <summary>
        /// 导入完成事件
        /// </summary>
        public ImportAhpXlsEndInvokeDelegate EndInvokeDelegate { get; set; }
        #endregion"Event"
    }
}
