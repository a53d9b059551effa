/*
 * Exposes localized message strings for rejected connections as static read-only properties. Each
 * getter reads the current thread's UI culture name, lowercases it and compares it with
 * ConstManager's language constants to choose a text from AhpCtrlString. The culture is read on
 * every access, so the result follows whatever culture the calling thread has at that moment.
 */
namespace AhpCtrl
{
    using System;
    using System.Threading;

    public class ConnectionFailedMsg
    {
        /// <summary>
        /// 连线不合法信息
        /// </summary>
        public static string TopAsFrom
        {
            get
            {
                // The lowercased culture name is compared by exact string equality with the whole
                // name. A name that differs from the constant in any way, such as another region
                // of the same language, does not match and takes the fallback.
                string msg = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (msg == ConstManager.CHINESE)
                {
                    return AhpCtrlString.JpStr10;
                }
                if (msg == ConstManager.ENGLISH)
                {
                    return AhpCtrlString.EngStr6;
                }
                // Any unmatched culture gets the same string as the Chinese branch, so only the
                // English match yields different text.
                return AhpCtrlString.JpStr10;
            }
        }

        /// <summary>
        /// Uses the same culture lookup and fallback as TopAsFrom, with JpStr11 and EngStr7.
        /// </summary>
        public static string BottomAsTo
        {
            get
            {
                string msg = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (msg == ConstManager.CHINESE)
                {
                    return AhpCtrlString.JpStr11;
                }
                if (msg == ConstManager.ENGLISH)
                {
                    return AhpCtrlString.EngStr7;
                }
                return AhpCtrlString.JpStr11;
            }
        }

        /// <summary>
        /// Uses the same lookup, with JpStr12 and EngStr8.
        /// </summary>
        public static string MiddleTopAsTo
        {
            get
            {
                string msg = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (msg == ConstManager.CHINESE)
                {
                    return AhpCtrlString.JpStr12;
                }
                if (msg == ConstManager.ENGLISH)
                {
                    return AhpCtrlString.EngStr8;
                }
                return AhpCtrlString.JpStr12;
            }
        }

        /// <summary>
        /// Uses the same lookup, with JpStr13 and EngStr9.
        /// </summary>
        public static string MiddleBottomAsFrom
        {
            get
            {
                string msg = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (msg == ConstManager.CHINESE)
                {
                    return AhpCtrlString.JpStr13;
                }
                if (msg == ConstManager.ENGLISH)
                {
                    return AhpCtrlString.EngStr9;
                }
                return AhpCtrlString.JpStr13;
            }
        }

        /// <summary>
        /// Uses the same lookup, with JpStr14 and EngStr10.
        /// </summary>
        public static string DuplicatedConnection
        {
            get
            {
                string msg = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (msg == ConstManager.CHINESE)
                {
                    return AhpCtrlString.JpStr14;
                }
                if (msg == ConstManager.ENGLISH)
                {
                    return AhpCtrlString.EngStr10;
                }
                return AhpCtrlString.JpStr14;
            }
        }
    }
}
