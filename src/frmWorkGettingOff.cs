/*
 * Shows an end-of-day form that greets the operator and, on save, records when the operator leaves
 * for the current day. On load, the server time is fetched once into dtToday. That value fills the
 * greeting and is also the date and end time the save handler writes, so the Load handler must run
 * before UBSave_Click. Saving looks up the operator's OAStatDaily rows for that day. It then
 * either sets EndTime on the one matching row or adds a new row, saves through the web-service
 * layer with an empty target data set, and reports the result in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

using RENRILIA.Base.WinMain;

using C1.Win.C1Sizer;

namespace RENRILIA.Cargo.WinOA
{
	public class frmWorkGettingOff : frmBaseMng
	{
        private C1.Win.C1Sizer.C1SizerLight c1SizerLight1;
        private GroupBox GBWelcome;
        private UltraLabel ULWelcome;
        private UltraTabControl UTCIdeaSource;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        protected UltraGrid UGOAStaffTarget;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTextEditor UTETaskDesc;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 当前日期
        /// </summary>
        private DateTime dtToday;

		public frmWorkGettingOff()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OAStaffTargetID", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StaffID", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OATargetTypeID", 2);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetValue", 3);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo", 4);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.UGOAStaffTarget = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.UTETaskDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
            this.GBWelcome = new System.Windows.Forms.GroupBox();
            this.ULWelcome = new Infragistics.Win.Misc.UltraLabel();
            this.UTCIdeaSource = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
            this.GBWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).BeginInit();
            this.UTCIdeaSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // UBSave
            // 
            this.UBSave.Name = "UBSave";
            this.UBSave.Click += new System.EventHandler(this.UBSave_Click);
            // 
            // UBClose
            // 
            this.UBClose.Name = "UBClose";
            this.UBClose.Click += new System.EventHandler(this.UBClose_Click);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.UGOAStaffTarget);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(772, 325);
            // 
            // UGOAStaffTarget
            // 
            this.UGOAStaffTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn3.CellAppearance = appearance1;
            ultraGridColumn3.Header.Caption = "指标";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 229;
            appearance2.TextHAlign = Infragistics.Win.HAlign.Right;
            ultraGridColumn4.CellAppearance = appearance2;
            ultraGridColumn4.Header.Caption = "指标值";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 141;
            ultraGridColumn5.Header.Caption = "备注";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            this.UGOAStaffTarget.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.UGOAStaffTarget.Font = new System.Drawing.Font("宋体", 9F);
            this.UGOAStaffTarget.Location = new System.Drawing.Point(0, 16);
            this.UGOAStaffTarget.Name = "UGOAStaffTarget";
            this.UGOAStaffTarget.Size = new System.Drawing.Size(772, 300);
            this.UGOAStaffTarget.TabIndex = 5;
            this.UGOAStaffTarget.Text = "相关功能点列表";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.UTETaskDesc);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(772, 325);
            // 
            // UTETaskDesc
            // 
            this.UTETaskDesc.AcceptsReturn = true;
            this.UTETaskDesc.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.UTETaskDesc.Font = new System.Drawing.Font("宋体", 9F);
            this.UTETaskDesc.Location = new System.Drawing.Point(12, 12);
            this.UTETaskDesc.Multiline = true;
            this.UTETaskDesc.Name = "UTETaskDesc";
            this.UTETaskDesc.Size = new System.Drawing.Size(748, 304);
            this.UTETaskDesc.TabIndex = 101;
            // 
            // c1SizerLight1
            // 
            this.c1SizerLight1.ResizeFonts = false;
            // 
            // GBWelcome
            // 
            this.GBWelcome.Controls.Add(this.ULWelcome);
            this.GBWelcome.Location = new System.Drawing.Point(8, 40);
            this.GBWelcome.Name = "GBWelcome";
            this.GBWelcome.Size = new System.Drawing.Size(776, 96);
            this.GBWelcome.TabIndex = 85;
            this.GBWelcome.TabStop = false;
            // 
            // ULWelcome
            // 
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ULWelcome.Appearance = appearance3;
            this.ULWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.ULWelcome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ULWelcome.Location = new System.Drawing.Point(16, 24);
            this.ULWelcome.Name = "ULWelcome";
            this.ULWelcome.Size = new System.Drawing.Size(748, 56);
            this.ULWelcome.TabIndex = 73;
            // 
            // UTCIdeaSource
            // 
            this.UTCIdeaSource.Controls.Add(this.ultraTabSharedControlsPage1);
            this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl1);
            this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl2);
            this.UTCIdeaSource.Location = new System.Drawing.Point(9, 144);
            this.UTCIdeaSource.Name = "UTCIdeaSource";
            this.UTCIdeaSource.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.UTCIdeaSource.Size = new System.Drawing.Size(776, 348);
            this.UTCIdeaSource.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.UTCIdeaSource.TabIndex = 86;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "今天完成";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "职责描述";
            this.UTCIdeaSource.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(772, 325);
            // 
            // frmWorkGettingOff
            // 
            this.c1SizerLight1.SetAutoResize(this, true);
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 500);
            this.Controls.Add(this.UTCIdeaSource);
            this.Controls.Add(this.GBWelcome);
            this.Name = "frmWorkGettingOff";
            this.Text = "下班";
            this.Load += new System.EventHandler(this.frmWorkGettingOff_Load);
            this.Controls.SetChildIndex(this.UBSave, 0);
            this.Controls.SetChildIndex(this.UBClose, 0);
            this.Controls.SetChildIndex(this.GBWelcome, 0);
            this.Controls.SetChildIndex(this.UTCIdeaSource, 0);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
            this.GBWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).EndInit();
            this.UTCIdeaSource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        /// <summary>
        /// 加载后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWorkGettingOff_Load(object sender, EventArgs e)
        {
            // The title is set again at load, with the same text the designer assigns.
            this.InitControl();
            this.SetDefaultValue();
        }

        /// <summary>
        /// 窗体标题
        /// </summary>
        private void InitControl()
        {
            this.Text = "下班";
        }

        private void SetDefaultValue()
        {
            // Server time is read here once, not the local clock. Every later save on this form
            // reuses this same instant instead of the time of the click.
            dtToday = WebServicesLayer.GetSysTime();
            this.ULWelcome.Text = string.Format("{0},下午好，现在是{1}，下班了，祝你有一个愉快的夜晚！",
                frmMain.operatorName, dtToday.ToShortTimeString());
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UBClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UBSave_Click(object sender, EventArgs e)
        {
            DataSet ds = new Common.Data.OAStatDailyData();
            // The day window is bounded by dtToday and the next day; both are formatted to day
            // precision, so their time of day drops out of the condition.
            DateTime tomorrow = dtToday.AddDays(1);
            string condStr = @"WHERE StaffID='{0}' AND StatDate > '{2:yyyy-MM-dd}' AND StatDate < '{3:yyyy-MM-dd}'";
            // Single quotes are doubled because the ID is spliced into the condition text inside a
            // quoted literal.
            string staffID = Convert.ToString(frmMain.operatorID).Replace("'", "''");
            condStr = string.Format(condStr, staffID, Helper.GetMachineID(), dtToday, tomorrow);
            ds = Base.WSLayer.GetOAStatDailyByCondition(condStr);
            // Exactly one row for the day is treated as an existing record to update. Zero rows,
            // or several, fall to the else branch, which adds a new row.
            if (1 == ds.Tables["OAStatDaily"].Rows.Count)
            {
                DataRow drOAStatDaily = ds.Tables["OAStatDaily"].Rows[0];
                drOAStatDaily["EndTime"] = dtToday;
                // No target rows are saved when leaving; an empty target data set is passed
                // alongside the daily row.
                DataSet dsOAStatDailyTarget = new Common.Data.OAStatDailyTargetData();
                bool result = Base.WSLayer.SaveOAStatDaily(ref ds, ref dsOAStatDailyTarget);
                if (result)
                {
                    Helper.MsgInformation("打卡成功！");
                }
                else
                {
                    Helper.MsgError("打卡失败！");
                }
            }
            else
            {
                // The new row is added to the table before its fields are set. StatDate and
                // EndTime both take the same load-time instant, and the machine ID is stored with
                // them.
                DataRow drOAStatDaily = ds.Tables["OAStatDaily"].NewRow();
                ds.Tables["OAStatDaily"].Rows.Add(drOAStatDaily);
                drOAStatDaily["StaffID"] = frmMain.operatorID;
                drOAStatDaily["StatDate"] = dtToday;
                drOAStatDaily["EndTime"] = dtToday;
                drOAStatDaily["CPUProcessorId"] = Helper.GetMachineID();
                DataSet dsOAStatDailyTarget = new Common.Data.OAStatDailyTargetData();
                bool result = Base.WSLayer.SaveOAStatDaily(ref ds, ref dsOAStatDailyTarget);
                if (result)
                {
                    Helper.MsgInformation("打卡成功！");
                }
                else
                {
                    Helper.MsgError("打卡失败！");
                }
            }
        }
	}
}
