/*
 * Hashes a string with MD5 and returns the digest as text. The string is first encoded with code
 * page 936, a named encoding or a given code page, and the overloads differ only in that choice.
 * Each of the 16 hash bytes is appended in decimal.
 */
using System;
using System.Text;

namespace AhpCtrl.Document
{
    public class Encrypt
    {
       public static string MD5OfString(string str)
        {
            try
            {
                Encoding encoding = Encoding.GetEncoding(936);
                // A null str throws here. Characters the encoding cannot represent are replaced by
                // its fallback before hashing.
                byte[] buffer = encoding.GetBytes(str);


                //对字符串进行加密
                byte[] hash = MD5(buffer);

                string strmd = "";

                // Bytes are written in decimal with no padding or separator, so the result is 16
                // to 48 digits long; bytes 7 and 200 give "7200".
                for (int i = 0; i < hash.Length; ++i)
                {
                    strmd += hash[i].ToString();
                }

                return strmd;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
      public static string MD5OfString(string str,string encodingName)
      {
          try
          {

              // An unknown name throws ArgumentException. The same text gives different hashes
              // under different encodings, except text whose bytes coincide, such as ASCII text in
              // code page 936 and UTF-8.
              Encoding encoding = Encoding.GetEncoding(encodingName);
              byte[] buffer = encoding.GetBytes(str);

              //对字符串进行加密
              byte[] hash = MD5(buffer);

              string strmd = "";

              for (int i = 0; i < hash.Length; ++i)
              {
                  strmd += hash[i].ToString();
              }

              return strmd;
          }
          catch (Exception ex)
          {
              throw ex;
          }
      }
      public static string MD5OfString(string str, int encodingCodepage)
      {
          try
          {
              // A code page that is not available throws before any hashing.
              Encoding encoding = Encoding.GetEncoding(encodingCodepage);
              byte[] buffer = encoding.GetBytes(str);


              //对字符串进行加密
              byte[] hash = MD5(buffer);

              string strmd = "";

              for (int i = 0; i < hash.Length; ++i)
              {
                  strmd += hash[i].ToString();
              }

              return strmd;
          }
          catch (Exception ex)
          {
              throw ex;
          }
      }
      /// <summary>
      /// The argument must be a byte array or the cast throws InvalidCastException. The result is
      /// always 16 bytes.
      /// </summary>
      private static byte[] MD5(Object obj)
       {
           System.Security.Cryptography.MD5 myCrypto = new System.Security.Cryptography.MD5CryptoServiceProvider();
           byte[] hash = myCrypto.ComputeHash((byte[])obj);
           return hash;
       }
    }
}
