/*
 * Produces increasing long IDs from the current clock ticks with their two leading digits dropped,
 * using one past the last issued value whenever the clock yields an equal or smaller number.
 */
using System;

namespace Common
{
    /// <summary>
    /// 產生獨一無二的UniqueID
    /// </summary>
    public class UniqueID
    {
        private static readonly object _lockObj = new object();
        private static long _lastValue;

        /// <summary>
        /// 取得長整形UniqueID, 本Function起意於DevelopmentAnalysisForm, FormulationForm
        /// </summary>
        public static long GetLongUniqueID()
        {
            long longValue;
            string str;
            DateTime date;

            date=DateTime.Now;
            longValue =  date.Ticks; 
            str = longValue.ToString();
            str = str.Substring(2, str.Length - 2);  //因為08年2千萬年之後的Ticks到小數點第三位數會固定不前進, 所以把它去掉

            longValue = Convert.ToInt64(str);
            // The lock makes the compare-and-store atomic, so concurrent calls in one process
            // never return equal values.
            lock (_lockObj)
            {
                if (longValue <= _lastValue)
                    longValue = _lastValue + 1;
                _lastValue = longValue;
            }

            return longValue;
        }
    }
}
