/*
 * Runs the MDI main window whose 考勤 menu opens the clock-in and clock-out forms as child windows.
 * operatorID and operatorName are static: Program.Main sets them before Application.Run, and they
 * stay shared for the whole process.
 */
using System;
using System.Windows.Forms;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 主窗口：由菜单打开各功能窗体。
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// 当前操作员的工号
		/// </summary>
		public static string operatorID;

		/// <summary>
		/// 当前操作员的姓名
		/// </summary>
		public static string operatorName;

		private System.Windows.Forms.MenuStrip MSMain;
		private System.Windows.Forms.ToolStripMenuItem MIAttendance;
		private System.Windows.Forms.ToolStripMenuItem MIWorkGoingTo;
		private System.Windows.Forms.ToolStripMenuItem MIWorkGettingOff;

		public frmMain()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.MSMain = new System.Windows.Forms.MenuStrip();
			this.MIAttendance = new System.Windows.Forms.ToolStripMenuItem();
			this.MIWorkGoingTo = new System.Windows.Forms.ToolStripMenuItem();
			this.MIWorkGettingOff = new System.Windows.Forms.ToolStripMenuItem();
			this.MSMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// MSMain
			// 
			this.MSMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIAttendance});
			this.MSMain.Name = "MSMain";
			// 
			// MIAttendance
			// 
			this.MIAttendance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIWorkGoingTo,
            this.MIWorkGettingOff});
			this.MIAttendance.Name = "MIAttendance";
			this.MIAttendance.Text = "考勤";
			// 
			// MIWorkGoingTo
			// 
			this.MIWorkGoingTo.Name = "MIWorkGoingTo";
			this.MIWorkGoingTo.Text = "上班";
			this.MIWorkGoingTo.Click += new System.EventHandler(this.MIWorkGoingTo_Click);
			// 
			// MIWorkGettingOff
			// 
			this.MIWorkGettingOff.Name = "MIWorkGettingOff";
			this.MIWorkGettingOff.Text = "下班";
			this.MIWorkGettingOff.Click += new System.EventHandler(this.MIWorkGettingOff_Click);
			// 
			// frmMain
			// 
			this.ClientSize = new System.Drawing.Size(1000, 640);
			this.Controls.Add(this.MSMain);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.MSMain;
			this.Name = "frmMain";
			this.Text = "办公自动化";
			this.MSMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void MIWorkGoingTo_Click(object sender, System.EventArgs e)
		{
			// Each click builds a new form, so clicking twice opens two copies side by side as
			// children.
			this.ShowChild(new RENRILIA.Cargo.WinOA.frmWorkGoingTo());
		}

		private void MIWorkGettingOff_Click(object sender, System.EventArgs e)
		{
			this.ShowChild(new RENRILIA.Cargo.WinOA.frmWorkGettingOff());
		}

		/// <summary>
		/// 以子窗口打开功能窗体
		/// </summary>
		private void ShowChild(Form form)
		{
			form.MdiParent = this;
			form.Show();
		}
	}
}
