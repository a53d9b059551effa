/*
 * Supplies the interface strings for data export, loading, land name, upload and suggestion
 * labels. Each property picks its text on every read from the current thread's UI culture.
 * Changing CurrentUICulture therefore takes effect at the next read, with no reset needed.
 */
using System;
using System.Threading;

namespace AhpCtrl;

public class ItemsText
{
	public static string TitleOfDataExport
	{
		get
		{
			// Lowercasing lets "zh-TW" match "zh-tw". Names such as "zh-Hant-TW" or "en-US" fall
			// to the default case, which returns the same Traditional text as zh-tw.
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "數據導出";
			case "zh-cn":
				return "数据导出";
			default:
				return "數據導出";
			}
		}
	}

	public static string TopText
	{
		get
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "數據加載完畢";
			case "zh-cn":
				return "数据加载完毕";
			default:
				return "數據加載完畢";
			}
		}
	}

	public static string MiddleText
	{
		get
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "土地名稱:";
			case "zh-cn":
				return "土地名称:";
			default:
				return "土地名稱:";
			}
		}
	}

	public static string BottomText
	{
		get
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "數據上傳成功";
			case "zh-cn":
				return "数据上传成功";
			default:
				return "數據上傳成功";
			}
		}
	}

	public static string LabelText
	{
		get
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
			switch (text)
			{
			case "zh-tw":
				return "查看建議";
			case "zh-cn":
				return "查看建议";
			default:
				return "查看建議";
			}
		}
	}
}
