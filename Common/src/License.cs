/*
 * Holds a product registration record of three strings (user name, user ID, verify code) and
 * stores it as a binary file. SaveLicense writes a fixed header string and then the three fields
 * as BinaryWriter length-prefixed strings, and ReadLicense checks the header and reads the fields
 * back in the same order, so the two methods must keep that order in step. Errors from opening,
 * reading or writing, and closing are rethrown as plain Exceptions with a suffix naming the stage.
 * ParseUserName stands apart and decodes a dash-separated hex string into text.
 */
using System;
using System.Text;
using System.Management;
using System.IO;

namespace Common
{
	public class License
    {
        private string _userName = null;
        private string _userID = null;
        private string _verifyCode = null;


        /// <summary>
        /// 许可证。记录了产品的注册信息
        /// </summary>
        public License()
        {
            this._verifyCode = null;
        }

        public License(string userName, string userID, string verifyCode)
        {
            this._userName = userName;
            this._userID = userID;
            this._verifyCode = verifyCode;
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public string VerifyCode
        {
            get { return _verifyCode; }
            set { _verifyCode = value; }
        }


        
        /// <summary>
        /// 保存 License 到文件
        /// </summary>
        /// <param name="filepathname">文件名</param>
        public void SaveLicense(string filepathname)
        {
            if (filepathname == null) throw new Exception("没有指定文件名");

            FileStream fileStream = null;
            BinaryWriter binWriter = null;
            try
            {
                // FileMode.Create replaces any existing file, so the old contents are gone once
                // this succeeds.
                fileStream = new FileStream(filepathname, FileMode.Create, FileAccess.Write);
                binWriter = new BinaryWriter(fileStream);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + ",加密文件检查时");
            }
            try
            {
                // ReadLicense compares the first string with this header, so changing it makes
                // existing files unreadable.
                binWriter.Write("OVERLIMIT");
                // All three fields must be set here, since BinaryWriter.Write(string) throws on
                // null and that comes out as the write-stage exception.
                binWriter.Write(this._userName);
                binWriter.Write(this._userID);
                binWriter.Write(this._verifyCode);
            }
            catch (Exception e)
            {
                binWriter.Close();
                fileStream.Close();
                throw new Exception(e.Message + ",写入加密文件时");
            }
            try
            {
                binWriter.Close();
                fileStream.Close();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + ",关闭加密文件时");
            }
        }


        /// <summary>
        /// 从文件读 License
        /// </summary>
        /// <param name="filepathname">文件名</param>
        public void ReadLicense(string filepathname)
        {
            if (filepathname == null) throw new Exception("没有指定文件名");
            FileStream fileStream = null;
            BinaryReader binReader;
            try
            {
                fileStream = new FileStream(filepathname, FileMode.Open, FileAccess.Read);
                binReader = new BinaryReader(fileStream);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + ",解密文件时");
            }
            try
            {
                // The corruption exception thrown below is caught by this block's own catch and
                // rethrown with the read-stage suffix; a short file throws EndOfStreamException
                // and is handled the same way.
                string headflags = (string)binReader.ReadString();
                if (!headflags.Equals("OVERLIMIT"))
                {
                    binReader.Close();
                    fileStream.Close();
                    throw new Exception("激活文件被损坏");
                }
                // Fields are assigned one at a time, so a read that fails partway leaves the
                // earlier fields updated and the later ones unchanged.
                this._userName = (string)binReader.ReadString();
                this._userID = (string)binReader.ReadString();
                this._verifyCode = (string)binReader.ReadString();
            }
            catch (Exception e)
            {
                binReader.Close();
                fileStream.Close();
                throw new Exception(e.Message + ",读授权数据时");
            }
            try
            {
                binReader.Close();
                fileStream.Close();

            }
            catch (Exception e)
            {
                throw new Exception(e.Message + ",关闭加密文件时");
            }
        }



        /// <summary>
        /// Splits on '-', reads each piece as a hexadecimal number that becomes one UTF-16
        /// character, then trims surrounding whitespace. For "41-42-43" the first '-' is at 2,
        /// giving "41" and startIndex 3, then "42" and startIndex 6; no dash remains, so the tail
        /// "43" is added last, giving "ABC".
        /// </summary>
        public string ParseUserName(string encodedName)
        {
            string str = null;
            StringBuilder strBuf = new StringBuilder();
            int startIndex = 0;
            int spliterIndex = 0;
            do
            {
                spliterIndex = encodedName.IndexOf('-', startIndex);
                if (spliterIndex >= 0)
                {
                    str = encodedName.Substring(startIndex, spliterIndex - startIndex);
                    startIndex += str.Length + 1;
                    // Convert.ToChar throws OverflowException above 0xFFFF, and an empty piece
                    // from a leading, trailing or doubled dash fails to parse.
                    strBuf.Append(Convert.ToChar(Convert.ToInt32(str, 16)));
                }
            } while (spliterIndex >= 0);
            str = encodedName.Substring(startIndex);
            strBuf.Append(Convert.ToChar(Convert.ToInt32(str, 16)));
            return strBuf.ToString().Trim();
        }
    }
}
