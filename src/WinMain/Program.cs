/*
 * Starts the client: the first two command-line arguments become frmMain's static operator ID and
 * name, then the main window's message loop runs.
 */
using System;
using System.Windows.Forms;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 程序入口：命令行给出操作员的工号和姓名（代替登录）。
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Helper.MsgInformation("请以操作员的工号和姓名启动：WinOA.exe 工号 姓名");
				return;
			}
			frmMain.operatorID = args[0];
			frmMain.operatorName = args[1];
			Application.Run(new frmMain());
		}
	}
}
