using System;

namespace AhpCtrl
{
    public class Utils
    {
        /// <summary>
        /// The text shown to a person for an error.
        /// </summary>
        public static string ExceptionDescription(Exception e)
        {
            return e.Message;
        }
    }
}
