/*
 * Gives the label for modifying the model after matrix input: English under the en-US UI culture,
 * Chinese under any other.
 */
using System;
using System.Threading;

namespace AhpCtrl
{
	/// <summary>
	/// 确认窗体信息该类
	/// </summary>
	public class OperationConfirm
	{
		/// <summary>
		/// 矩阵输入后，修改模型信息。
		/// </summary>
		public static string ModifyModelAfterMatrixInputed
		{
			get
			{
				string result;
				if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
				{
					result = "Modify the model";
				}
				else
				{
					result = "修改模型";
				}
				return result;
			}
		}
	}
}
