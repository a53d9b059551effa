using System;

namespace Common
{
    /// <summary>
    /// 没有激活文件时引发异常
    /// </summary>
    public class NoLicenseFileException : Exception
    {
        /// <summary>
        /// 没有激活文件时引发异常
        /// </summary>
        public NoLicenseFileException()
            :base()
        {
        }



    }
}
