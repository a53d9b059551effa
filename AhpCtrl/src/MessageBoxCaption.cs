/*
 * Supplies message box captions for error and hint dialogs, chosen on each read from the current
 * thread's UI culture. Only zh-cn gets Simplified text; Hint returns identical text in every case.
 */
using System;
using System.Threading;

namespace AhpCtrl;

public class MessageBoxCaption
{
	public static string Error
	{
		get
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "錯誤";
			case "zh-cn":
				return "错误";
			default:
				return "錯誤";
			}
		}
	}

	public static string Hint
	{
		get
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "提示";
			case "zh-cn":
				return "提示";
			default:
				return "提示";
			}
		}
	}
}
