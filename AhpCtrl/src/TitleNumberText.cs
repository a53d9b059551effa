/*
 * Supplies eight title-numbering labels: the letters (a) to (h) in English, and the full-width （1）
 * to （8） otherwise. Each getter checks the current thread's UI culture on every read. No value is
 * cached, so the same property can return different text on threads with different cultures.
 */
using System;
using System.Threading;

namespace AhpCtrl
{
	public class TitleNumberText
	{
		public static string One
		{
			get
			{
				string result;
				// The name is lowered and compared exactly, so en-US in any letter case gives
				// letters, while en-GB or the neutral en fall through to digits.
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(a)";
				}
				else
				{
					// Full-width parentheses surround the digit, matching the Chinese text.
					result = "（1）";
				}
				return result;
			}
		}

		public static string Two
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(b)";
				}
				else
				{
					result = "（2）";
				}
				return result;
			}
		}

		public static string Three
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(c)";
				}
				else
				{
					result = "（3）";
				}
				return result;
			}
		}

		public static string Four
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(d)";
				}
				else
				{
					result = "（4）";
				}
				return result;
			}
		}

		public static string Five
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(e)";
				}
				else
				{
					result = "（5）";
				}
				return result;
			}
		}

		public static string Six
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(f)";
				}
				else
				{
					result = "（6）";
				}
				return result;
			}
		}

		public static string Seven
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(g)";
				}
				else
				{
					result = "（7）";
				}
				return result;
			}
		}

		/// <summary>
		/// This is the last label; the set stops at (h) or （8）.
		/// </summary>
		public static string Eight
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "(h)";
				}
				else
				{
					result = "（8）";
				}
				return result;
			}
		}
	}
}
