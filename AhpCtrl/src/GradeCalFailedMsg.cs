/*
 * Returns a localized message for rejected weight input, choosing the text from the current
 * thread's UI culture name and falling back to the first culture's text when neither known name
 * matches.
 */
using System;
using System.Threading;

namespace AhpCtrl
{
    public class GradeCalFailedMsg
    {
        /// <summary>
        /// 输入的权重数据压根儿不对
        /// </summary>        
        public static string InvalidateValueInputed
        {
            get
            {
                // Lowercasing makes the match case-insensitive. Both compared culture names come
                // from the same string lookup, under keys 310 and 224.
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(27158);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(27214);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(27158);
                }
            }
        }
        
    }
}
