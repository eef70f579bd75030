using System;
using System.Windows.Forms;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 客户端的公用方法
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// 本机的标识，存为 CPUProcessorId。Mono 下读不到处理器 ID，故取机器名。
		/// </summary>
		public static string GetMachineID()
		{
			return Environment.MachineName;
		}

		/// <summary>
		/// 显示提示信息
		/// </summary>
		public static void MsgInformation(string text)
		{
			MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 显示错误信息
		/// </summary>
		public static void MsgError(string text)
		{
			MessageBox.Show(text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
