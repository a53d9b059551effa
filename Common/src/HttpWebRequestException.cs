/*
 * Defines an Exception subclass whose only constructor passes a message string to its base.
 */
using System;
using System.Runtime.CompilerServices;

namespace Common
{
    public class HttpWebRequestException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpWebRequestException(string msg)
            : base(msg)
        {
        }
    }
}
