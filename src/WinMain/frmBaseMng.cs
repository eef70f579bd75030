/*
 * Gives forms a shared base with protected Save and Close buttons at the top left; nothing here
 * handles their clicks, so derived forms attach their own handlers.
 */
namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 管理窗体的基类：顶部有保存和关闭按钮，子窗体的控件从 y = 40 开始布置。
	/// </summary>
	public class frmBaseMng : System.Windows.Forms.Form
	{
		protected Infragistics.Win.Misc.UltraButton UBSave;
		protected Infragistics.Win.Misc.UltraButton UBClose;

		public frmBaseMng()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.UBSave = new Infragistics.Win.Misc.UltraButton();
			this.UBClose = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// UBSave
			// 
			this.UBSave.Location = new System.Drawing.Point(8, 8);
			this.UBSave.Name = "UBSave";
			this.UBSave.Size = new System.Drawing.Size(75, 26);
			this.UBSave.TabIndex = 0;
			this.UBSave.Text = "保存";
			// 
			// UBClose
			// 
			this.UBClose.Location = new System.Drawing.Point(88, 8);
			this.UBClose.Name = "UBClose";
			this.UBClose.Size = new System.Drawing.Size(75, 26);
			this.UBClose.TabIndex = 1;
			this.UBClose.Text = "关闭";
			// 
			// frmBaseMng
			// 
			this.ClientSize = new System.Drawing.Size(794, 500);
			this.Controls.Add(this.UBSave);
			this.Controls.Add(this.UBClose);
			this.Name = "frmBaseMng";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
