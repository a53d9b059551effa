/*
 * Hashes strings to uppercase hex MD5 text, packs and unpacks a machine-info string from two
 * identifiers, XORs text against a key string read at an offset, and converts strings to and from
 * runs of decimal character codes. All members are static, and the only shared state is the public
 * cal335 field, which nothing in this class reads. GenUserMachineInfo/ParseUserMachineInfo and
 * String2Int/Int2String act as encode/decode pairs, and both MD5OfString overloads feed their
 * bytes through ComputeMD5Hash.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Common
{
    public class Crypter
    {
        // The salt of the machine code was left out of the tree; it stays a placeholder.
        public static string cal335 = "CAL335_PLACEHOLDER";
        /// <summary>
        /// MD5加密,默认UTF-8无BOM格式(兼容过去的BOM头MD5加密)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        static public string MD5OfStringUTF8(string str)
        {
            return MD5OfString(str, "UTF-8");
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str">原始文本</param>
        /// <param name="encodingName">编码名称</param>
        /// <returns>加密后的文本</returns>
        static public string MD5OfString(string str, string encodingName)
        {
            try
            {
                // GetBytes emits no byte order mark, so the "UTF-8" call from MD5OfStringUTF8
                // hashes only the characters; an unknown encoding name throws here.
                byte[] buff = System.Text.Encoding.GetEncoding(encodingName).GetBytes(str);
                byte[] c = ComputeMD5Hash(buff);
                string t = "";
                for (int i = 0; i < c.Length; i++)
                {
                    // Format "X" gives no leading zero, so a byte 0x0A becomes "A" and is padded
                    // to "0A"; sixteen bytes always yield 32 characters.
                    string newstr = c[i].ToString("X");
                    if (newstr.Length < 2)
                        newstr = "0" + newstr;
                    t += newstr;
                    newstr = null;
                }
                return t;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        static public string MD5OfString(string str, int encodingCodepage)
        {
            try
            {
                // Same hex loop as the name-based overload; only the encoding lookup differs, by
                // code page number.
                byte[] buff = Encoding.GetEncoding(encodingCodepage).GetBytes(str);
                byte[] c = ComputeMD5Hash(buff);
                string t = "";
                for (int i = 0; i < c.Length; i++)
                {
                    string newstr = c[i].ToString("X");
                    if (newstr.Length < 2)
                        newstr = "0" + newstr;
                    t += newstr;
                    newstr = null;
                }
                return t;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The argument must really be a byte[], or the cast throws InvalidCastException.
        /// </summary>
        static byte[] ComputeMD5Hash(object o)
        {
            MD5 t = new MD5CryptoServiceProvider();
            byte[] x = t.ComputeHash((byte[])o);
            return x;
        }

        /// <summary>
        /// 将MB号字符的每个字母的ASCII码值转换为十六进制数，之间用字符"-"间隔，
        /// 再与HD号字符连接起来成为机器信息字符。
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="hd"></param>
        /// <returns></returns>
        static public string GenUserMachineInfo(string mb, string hd)
        {
            StringBuilder o = new StringBuilder();
            StringBuilder t = new StringBuilder();
            int i = 0;
            // Each character code is written in uppercase hex, unpadded and joined by '-': mb "MB"
            // with hd " X1 " gives "4D-42\tX1".
            for (i = 0; i < mb.Trim().Length; i++)
            {

                int x = 0;
                x = Convert.ToInt32(mb[i]);
                t.Append(x.ToString("X"));
                if (i != mb.Trim().Length - 1)
                    t.Append("-");

            }
            o.Append(t.ToString().Trim());
            // A tab separates the hex part from the trimmed hd value.
            o.Append("\t");

            o.Append(hd.Trim());

            return o.ToString().Trim();
        }
        /// <summary>
        /// 将原始机器信息分解为具体的MB号码及HD硬盘号码。
        /// </summary>
        /// <param name="machineInfo"></param>
        /// <param name="mb"></param>
        /// <param name="hd"></param>
        static public void ParseUserMachineInfo(string machineInfo, out string mb, out string hd)
        {
            // Everything before the first '.' is the hex part and everything after it is hd; with
            // no '.' IndexOf returns -1 and Substring throws.
            string t = machineInfo.Substring(0, machineInfo.IndexOf('.'));
            StringBuilder tMb = new StringBuilder();
            int start = 0;
            int end = 0;
            string sub;

            // end tracks the index just past the current hex run; for "4D-42" the '-' at index 2
            // cuts "4D" (0x4D, 'M') and moves start and end to 3.
            for (int i = 0; i < t.Length; i++)
            {
                if (t[i] != '-')
                {
                    end++;
                }
                else
                {
                    sub = t.Substring(start, end - start);
                    tMb.Append(Convert.ToChar(Convert.ToInt32(sub, 16)));
                    start = end = end + 1;
                }
            }

            // The last run has no trailing '-', so it is decoded after the loop: "42" becomes 'B',
            // giving mb "MB".
            sub = t.Substring(start, end - start);
            tMb.Append(Convert.ToChar(Convert.ToInt32(sub, 16)));

            mb = tMb.ToString();
            hd = machineInfo.Substring(machineInfo.IndexOf('.') + 1);
        }

        static public string ZDES(string o)
        {
            string t = null;
            char[] o1 = o.ToCharArray();
            // The key is the text of LicenseInterpret.Text starting at the offset o.Length, so
            // that text must hold at least twice o.Length characters or the indexing throws; since
            // the key depends only on the length, applying ZDES twice returns the input.
            t = LicenseInterpret.Text.Substring(o.Length);
            char[] t1 = t.ToCharArray();
            char[] x = new char[o1.Length];
            for (int i = 0; i < o1.Length; i++)
            {
                x[i] = (char)(o1[i] ^ t1[i]);
            }
            t = new string(x);
            return t;
        }



        /// <summary>
        /// 字符串转换为整数字符串
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        static public string String2Int4SN(String val)
        {
            StringBuilder String = new StringBuilder();
            char[] c = val.ToCharArray();
            for (int i = 0; i < val.Length; i++)
            {

                // Codes are joined with no separator, so "AB" gives "6566".
                String.Append((int)c[i]);

            }
            return String.ToString();
        }

        /// <summary>
        /// 字符串转换为整数字符串
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        static public string String2Int(String val)
        {
            StringBuilder String = new StringBuilder();
            char[] c = val.ToCharArray();
            for (int i = 0; i < val.Length; i++)
            {

                String.Append((int)c[i]);
                // "AB" gives "65-66"; empty input stays empty because nothing is appended.
                String.Append("-");

            }
            // Drops the trailing '-' added after the last code.
            if (String.Length > 0)
                String.Remove(String.Length - 1, 1);
            return String.ToString();
        }

        /// <summary>
        /// 转换整数字符串为字符串
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        static public string Int2String(String val)
        {
            StringBuilder str = new StringBuilder();
            int start = 0, howmany;
            bool last = false;
            String sub;

            do
            {
                // Splits on '-' and decodes each decimal piece as one character: "65-66" gives
                // "AB".
                howmany = val.IndexOf("-", start);
                if (howmany != -1)
                {
                    sub = val.Substring(start, howmany - start);
                    start = howmany + 1;
                }
                else
                {
                    sub = val.Substring(start);
                    last = true;
                }

                // An empty piece, from empty input or a stray '-', makes ToInt32 throw
                // FormatException.
                int xx = Convert.ToInt32(sub);

                str.Append((char)xx);

            } while (last == false);

            return str.ToString();
        }
    }


}
