using System;

namespace Common
{
    /// <summary>
    /// 激活文件打开正常时引发异常
    /// </summary>
    public class LicenseFileBrokeException : Exception
    {
        /// <summary>
        /// 激活文件打开正常时引发异常
        /// </summary>
        public LicenseFileBrokeException()
            : base()
        {
        }
    }
}
