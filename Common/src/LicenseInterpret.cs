/*
 * Provides static license settings: fixed time spans in ticks, a license file path under the
 * user's application-data folder, and several strings each fetched from Des.Decrypt with a fixed
 * integer argument. Nothing is cached, so every property access recomputes or refetches its value.
 */
using System;

namespace Common
{
    /// <summary>
    /// 解释授权文件
    /// </summary>
    public class LicenseInterpret
    {
        // The version secret was left out of the tree; it stays a placeholder.
        public static string strVersion = "STR_VERSION_PLACEHOLDER";
        public static string AlphabetUpper {
            get { return Des.Decrypt(216); } }
        public static string Text { 
            get { return Des.Decrypt(292); } 
        }
        /// <summary>
        /// Spans 180 days, since February has 29 days in that year, giving 180 × 864,000,000,000 =
        /// 155,520,000,000,000 ticks.
        /// </summary>
        public static long Ticks
        {
            get {
                DateTime start = new DateTime(2012 , 1 , 1), end = new DateTime(2012 , 6 , 29);
                return end.Ticks - start.Ticks;
            } 
        }
        /// <summary>
        /// Fifteen days, or 15 × 864,000,000,000 = 12,960,000,000,000 ticks.
        /// </summary>
        public static long UnactiveTicks
        {
            get { 
                DateTime start = new DateTime(2012, 1, 1), end = new DateTime(2012, 1, 16);
                return end.Ticks - start.Ticks;
            } 
        }
        /// <summary>
        /// One day: 86,400 s × 10,000,000 ticks/s = 864,000,000,000 ticks.
        /// </summary>
        public static long DayTicks
        {
            get { DateTime start = new DateTime(2012, 1, 1), end = new DateTime(2012, 1, 2); return end.Ticks - start.Ticks; }
        }
        /// <summary>
        /// The suffix from Des.Decrypt is appended directly to the trimmed folder path, with no
        /// path separator inserted here.
        /// </summary>
        public static string LicenseFilePathname { 
            //路径
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Trim() + Des.Decrypt(2996); } 
        }
        public static string FreeRegUrlPost {
            get { return Des.Decrypt(3036); } 
        }
        public static string NoFreeRegUrlPost {
            get { return Des.Decrypt(3116); } 
        }
        public static string NoFreeCommitUrlPost
        {
            get { return Des.Decrypt(3116); }
        }
        public static string FreeRegUrl { 
            get { return Des.Decrypt(3194); } 
        }
        public static string NoFreeRegUrl { 
            get { return Des.Decrypt(3292); } 
        }
        public static string BadString { 
            get { return Des.Decrypt(3396); } 
        }
    }
}
