using System.IO;

namespace AhpCtrl
{
    public class WinSysInfo
    {
        /// <summary>
        /// The folder for temporary files, such as the model picture Doc.ModelPic writes and reads back.
        /// </summary>
        public static string TempPath
        {
            get { return Path.GetTempPath(); }
        }
    }
}
