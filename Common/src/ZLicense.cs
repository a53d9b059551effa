/*
 * Loads a license record from the license file, checks it against a code derived from this
 * machine's main board and disk, and counts the remaining licensed days. The constructor parses
 * one line into six '\r'-separated fields, decoding all but the first with Int2String and all but
 * the first and last with ZDES. Done compares the stored hardware code with a freshly computed
 * MacCode, then SomeTicks subtracts the time elapsed since the stored date from the stored tick
 * budget. Each successful count rewrites the file through SaveTicks, BuildLicenseLine and WF, with
 * today's date and the reduced budget, so later calls start from the new values.
 */
using System;
using System.Text;
using System.IO;

namespace Common
{
	/// <summary>
	/// 版权信息类
	/// </summary>
    public class ZLicense
    {
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public ZLicense()
        {
            // Only the first line of the license file is read; ParseLicense throws if that line
            // lacks the separators it expects.
            StreamReader reader = new StreamReader(LicenseInterpret.LicenseFilePathname);
            string oldline = reader.ReadLine();
            reader.Close();

            ParseLicense(oldline);
        }

        /// <summary>
        /// Fields appear in the order hardInfo, datetime, ticks, version, userID, userName. For
        /// "AB\rCCC\r…", hardInfo is "AB", a becomes 3, and the next field runs from index 3 to the
        /// next '\r'.
        /// </summary>
        private void ParseLicense(string line)
        {
            int a = 0;
            string s = null, tmp = null;

            // x accumulates the length plus one separator of every decoded field read so far, so
            // hardInfo.Length + 1 + x is the start of the next field.
            int x = 0;
            //HardInfo
            hardInfo = line.Substring(a, line.IndexOf("\r"));
            //datetime
            a = hardInfo.Length + 1;
            s = line.Substring(a, line.IndexOf("\r", a) - a);
            tmp = (string)Crypter.Int2String(s);
            datetime = (string)Crypter.ZDES(tmp);
            x += s.Length + 1;
            //ticks
            a = hardInfo.Length + 1 + x;
            s = line.Substring(a, line.IndexOf("\r", a) - a);
            tmp = (string)Crypter.Int2String(s);
            ticks = (string)Crypter.ZDES(tmp);
            x += s.Length + 1;
            //version
            a = hardInfo.Length + 1 + x;
            s = line.Substring(a, line.IndexOf("\r", a) - a);
            tmp = (string)Crypter.Int2String(s);
            version = (string)Crypter.ZDES(tmp);
            x += s.Length + 1;
            //UserID
            a = hardInfo.Length + 1 + x;
            s = line.Substring(a, line.IndexOf("\r", a) - a);
            tmp = (string)Crypter.Int2String(s);
            userID = (string)Crypter.ZDES(tmp);
            x += s.Length + 1;
            //userName
            a = hardInfo.Length + 1 + x;
            // The last field runs to the end of the line and is only passed through Int2String,
            // matching BuildLicenseLine, which encodes the user name without ZDES.
            s = line.Substring(a);
            userName = (string)Crypter.Int2String(s);
        }
        #endregion

        #region 属性
        private string hardInfo = null;
		/// <summary>
		/// 主板信息
		/// </summary>
        public string HardInfo
        {
            get
            {
                return hardInfo;
            }
        }

		private string userName = null;
		/// <summary>
		/// 用户信息
		/// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
        }
		
		private string datetime = null;
		/// <summary>
		/// 授权日期
		/// </summary>
        public string Datetime
        {
            get
            {
                return datetime;
            }
        }

		private string ticks = null;
		/// <summary>
		/// 生成日期
		/// </summary>
        public string Ticks
        {
            get
            {
                return ticks;
            }
        }

		private string version = null;
		/// <summary>
		/// 版本
		/// </summary>
        public string Version
        {
            get
            {
                return version;
            }
        }
		
		private string userID = null;
		/// <summary>
		/// 用户ID
		/// </summary>
        public string UserID
        {
            get
            {
                return userID;
            }
        }
        #endregion

        #region 成员


        /// <summary>
        /// 返回剩余天数
        /// </summary>
        /// <returns></returns>
        public int Done()
        {
            string real = null;
            int ret = 0;
            // The hardware code is rebuilt the same way the stored one is expected to have been
            // made: board and disk info are mixed, then hashed together with
            // LicenseInterpret.strVersion.
            real = MacCode(MixHardwareCode(string.Concat(HardwareInfo.GetMainBoardInfo(), HardwareInfo.GetHDInfo())), LicenseInterpret.strVersion);
            if (real.Equals(hardInfo))
            {
                ret = this.SomeTicks();//系统事件与计算对比判断
                return ret;
            }
            else
            {
                // -3 means the hardware code does not match; -1 and -2 come from SomeTicks.
                return -3;
            }
        }

        private string MixHardwareCode(string o)
        {
            // The digit sum below needs tmp to be at least 22 characters long, or Substring
            // throws.
            string tmp = Crypter.MD5OfStringUTF8(string.Concat(o, "HARDWARE_SALT_PLACEHOLDER"));
            int tot = 0;
            for (int i = 0; i < tmp.Length; i++)
            {
                tot += (int)tmp[i];
            }
            // The character-code sum modulo 299 lies in 0–298 and is always three digits. For a
            // sum of 1000 this gives "103", and '1', '0' and '3' are inserted after the first 8,
            // 16 and 22 hash characters.
            int tot1 = tot % 299;
            string y = tot1.ToString("000");

            StringBuilder sb = new StringBuilder(tmp.Length + 2);
            sb.Append(tmp.Substring(0, 8));
            sb.Append((char)y[0]);
            sb.Append(tmp.Substring(8, 8));
            sb.Append((char)y[1]);
            sb.Append(tmp.Substring(16, 6));
            sb.Append((char)y[2]);
            sb.Append(tmp.Substring(22));

            return sb.ToString();
        }



        /// <summary>
        /// 计算的时间差值
        /// </summary>
        /// <returns></returns>
        public int SomeTicks()
        {
            long s; //==date-datetime;
            DateTime date;
            int year;
            int month;
            int day;
            DateTime time;
            int ret;
            // "1000E" is the marker written once the budget runs out, so an expired license stays
            // expired on later calls.
            if (ticks.Equals("1000E"))
            {
                return -1;
            }
            long row = Convert.ToInt64(ticks);
            // Datetime must hold a four-digit year at index 0, month at index 5 and day at index
            // 8, which is the yyyy-MM-dd form that SaveTicks writes.
            year = Convert.ToInt32(Datetime.Substring(0, 4));
            month = Convert.ToInt32(Datetime.Substring(5, 2));
            day = Convert.ToInt32(Datetime.Substring(8, 2));
            time = new DateTime(year, month, day);
            // Only the calendar day is compared, so s is a whole number of days in DateTime ticks.
            // It is negative if the clock is earlier than the stored date, which returns -2.
            date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            s = date.Ticks - time.Ticks;
            if (s < 0)
            {
                return -2;
            }

            long rest = row - s;
            if (rest > 0)
            {
                // Integer division truncates, so 2.5 DayTicks of remaining budget reports 2 days.
                ret = (int)(rest / LicenseInterpret.DayTicks);
                // The file is saved with today's date and the reduced budget, so the next call
                // subtracts only the time elapsed since now.
                SaveTicks(rest.ToString());
                return ret;
            }
            SaveTicks("1000E");
            return -1;
        }


		/// <summary>
		/// 计算的时间差值
		/// </summary>
		/// <returns></returns>
        public int SomeTicksa()
        {
            long s; //==date-datetime;
            int year;
            int month;
            int day;
            DateTime date;
            DateTime time;
            int ret;
            year = Convert.ToInt32(Datetime.Substring(0, 4));
            month = Convert.ToInt32(Datetime.Substring(5, 2));
            day = Convert.ToInt32(Datetime.Substring(8, 2));
            time = new DateTime(year, month, day);
            // Unlike SomeTicks, this uses the current time of day and counts against
            // LicenseInterpret.UnactiveTicks rather than the stored ticks value.
            date = DateTime.Now;
            s = date.Ticks - time.Ticks;

            if (ticks.Equals("1000E"))
            {
                return -1;
            }
            if (s < 0)
            {
                return -2;
            }

            long rest = LicenseInterpret.UnactiveTicks - s;
            if (rest > 0)
            {
                // Adding 1 counts a partly used day as a whole day, so 0.5 DayTicks remaining
                // reports 1 day.
                ret = (int)(rest / LicenseInterpret.DayTicks) + 1;
                SaveTicks(rest.ToString());
                return ret;
            }
            SaveTicks("1000E");
            return -1;
        }

        private void SaveTicks(string restTicks)
        {
            // The date is replaced by today, while the hardware code, user, version and ID are
            // written back unchanged.
            string line = BuildLicenseLine(hardInfo, userName, DateTime.Now.ToString("yyyy-MM-dd"), version, userID, restTicks);
            WF(line);
        }

		/// <summary>
		/// 写注册文件
		/// </summary>
		/// <param name="rst">规律:HardInfo,Datetime,Ticks,Version,UserID,UserName</param>
        public static void WF(string rst)
        {
            FileStream fs;
            StreamWriter sw;

            // FileMode.Create replaces any existing license file, so only the single line in rst
            // remains.
            fs = new FileStream(LicenseInterpret.LicenseFilePathname, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(fs);
            sw.WriteLine(rst);
            sw.Close();
            fs.Close();
        }
		
		private string BuildLicenseLine(string hard, string user, string date, string ver, string uid, string tick)
        {
            // The output order is hard, date, tick, ver, uid, user, which differs from the
            // parameter order. Each field except the first and last is ZDES-encoded and then
            // String2Int-encoded, reversing the decoding order in ParseLicense.
            string[] tmp = new string[11];
            tmp[0] = hard;
            tmp[1] = "\r";
            tmp[2] = (string)Crypter.String2Int((string)Crypter.ZDES(date));
            tmp[3] = "\r";
            tmp[4] = (string)Crypter.String2Int((string)Crypter.ZDES(tick));
            tmp[5] = "\r";
            tmp[6] = (string)Crypter.String2Int((string)Crypter.ZDES(ver));
            tmp[7] = "\r";
            tmp[8] = (string)Crypter.String2Int((string)Crypter.ZDES(uid));
            tmp[9] = "\r";
            tmp[10] = (string)Crypter.String2Int(user);
            string x_str = (string)string.Concat(tmp);
            return x_str;
        }


		/// <summary>
		/// 实际机码生成
		/// </summary>
        /// <param name="cpuhd">CPUHD</param>
        /// <param name="lictype">lictype</param>
		/// <returns></returns>
		public static string MacCode(string cpuhd, string lictype)
        {
            StringBuilder sb;
            string hardcode = "";

            // The hash input is Crypter.cal335, then the mixed hardware code, then lictype, then a
            // fixed suffix. Changing any part changes every machine code and makes existing
            // license files fail the check in Done.
            sb = new StringBuilder();
            sb.Append(Crypter.cal335);
            sb.Append(cpuhd);
            sb.Append(lictype);
            sb.Append("MAC_SUFFIX_PLACEHOLDER");

            hardcode = (string)Crypter.MD5OfString(sb.ToString(), ZMD5.CAL_Key_ZZ);
            return hardcode;
        }

        #endregion
    }
}
