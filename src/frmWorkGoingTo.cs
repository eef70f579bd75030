/*
 * Shows a clock-in window that greets the operator and records the start of their working day. On
 * load it reads the server time into dtToday and builds the greeting from it. The save button
 * reuses that same time to look up today's clock-in records for this operator or this machine. If
 * none exist it saves a new record; otherwise it says who has already clocked in.
 */
using System;
using System.Windows.Forms;
using RENRILIA.Base.WinMain;
using System.Data;
using System.Drawing;
using RENRILIA.Cargo.Base;
using C1.Win.C1Sizer;
using Infragistics.Win;
using RENRILIA.Cargo.Common;
using RENRILIA.Cargo.Common.Data;
using System.Collections.Generic;


namespace RENRILIA.Cargo.WinOA
{
	public class frmWorkGoingTo : RENRILIA.Base.WinMain.frmBaseMng
	{
		private C1.Win.C1Sizer.C1SizerLight c1SizerLight1;
		private Infragistics.Win.Misc.UltraLabel ULWelcome;
		private System.Windows.Forms.GroupBox GBWelcome;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl UTCIdeaSource;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		protected Infragistics.Win.UltraWinGrid.UltraGrid UGOAStaffTarget;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor UTETaskDesc;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Server time captured on load; the greeting and the save check both read it, so
		/// UBSave_Click relies on Load having run first.
		/// </summary>
		private DateTime dtToday;

		public frmWorkGoingTo()
		{
			InitializeComponent();
		}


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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OAStaffTargetID", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StaffID", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OATargetTypeID", 2);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetValue", 3);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo", 4);
			this.GBWelcome = new System.Windows.Forms.GroupBox();
			this.ULWelcome = new Infragistics.Win.Misc.UltraLabel();
			this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
			this.UTCIdeaSource = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.UGOAStaffTarget = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.UTETaskDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.GBWelcome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).BeginInit();
			this.UTCIdeaSource.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).BeginInit();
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
			// GBWelcome
			// 
			this.GBWelcome.Controls.Add(this.ULWelcome);
			this.GBWelcome.Location = new System.Drawing.Point(8, 40);
			this.GBWelcome.Name = "GBWelcome";
			this.GBWelcome.Size = new System.Drawing.Size(776, 96);
			this.GBWelcome.TabIndex = 84;
			this.GBWelcome.TabStop = false;
			// 
			// ULWelcome
			// 
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ULWelcome.Appearance = appearance1;
			this.ULWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
			this.ULWelcome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ULWelcome.Location = new System.Drawing.Point(16, 24);
			this.ULWelcome.Name = "ULWelcome";
			this.ULWelcome.Size = new System.Drawing.Size(748, 56);
			this.ULWelcome.TabIndex = 73;
			// 
			// c1SizerLight1
			// 
			this.c1SizerLight1.ResizeFonts = false;
			// 
			// UTCIdeaSource
			// 
			this.UTCIdeaSource.Controls.Add(this.ultraTabSharedControlsPage1);
			this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl1);
			this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl2);
			this.UTCIdeaSource.Location = new System.Drawing.Point(8, 144);
			this.UTCIdeaSource.Name = "UTCIdeaSource";
			this.UTCIdeaSource.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.UTCIdeaSource.Size = new System.Drawing.Size(776, 348);
			this.UTCIdeaSource.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
			this.UTCIdeaSource.TabIndex = 85;
			ultraTab1.TabPage = this.ultraTabPageControl2;
			ultraTab1.Text = "职责描述";
			ultraTab2.TabPage = this.ultraTabPageControl1;
			ultraTab2.Text = "职责指标";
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
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.UGOAStaffTarget);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(772, 325);
			// 
			// UGOAStaffTarget
			// 
			this.UGOAStaffTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Hidden = true;
			appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
			ultraGridColumn3.CellAppearance = appearance2;
			ultraGridColumn3.Header.Caption = "指标";
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Width = 229;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn4.CellAppearance = appearance3;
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
			// frmWorkGoingTo
			// 
			this.c1SizerLight1.SetAutoResize(this, true);
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 500);
			this.Controls.Add(this.UTCIdeaSource);
			this.Controls.Add(this.GBWelcome);
			this.Name = "frmWorkGoingTo";
			this.Text = "上班";
			this.Load += new System.EventHandler(this.frmWorkGoingTo_Load);
			this.Controls.SetChildIndex(this.UBSave, 0);
			this.Controls.SetChildIndex(this.UBClose, 0);
			this.Controls.SetChildIndex(this.GBWelcome, 0);
			this.Controls.SetChildIndex(this.UTCIdeaSource, 0);
			this.GBWelcome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).EndInit();
			this.UTCIdeaSource.ResumeLayout(false);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmWorkGoingTo_Load(object sender, System.EventArgs e)
		{
			this.InitControl();
			this.SetDefaultValue();
		}

		/// <summary>
		/// 初始化控制
		/// </summary>
		private void InitControl()
		{
			this.Text = "上班";
		}

		/// <summary>
		/// 设置默认值
		/// </summary>
		private void SetDefaultValue()
		{
			// Time comes from the server, not the local clock, and becomes both StatDate and
			// BeginTime of any new record.
			this.dtToday = RENRILIA.Base.WinMain.WebServicesLayer.GetSysTime();
			this.ULWelcome.Text = string.Format("{0},早上好，现在是{1} {2}，开始工作了，加油啊！"
				, RENRILIA.Base.WinMain.frmMain.operatorName, this.dtToday.DayOfWeek.ToString(), this.dtToday.ToShortTimeString());
		}

		private void UBClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void UBSave_Click(object sender, System.EventArgs e)
		{
			DataSet dsOAStatDaliy = new OAStatDailyData();
			
			//验证今天是否能够打卡。
			DateTime tomorrow = this.dtToday.AddDays(1);
			// Matches rows for this operator or this machine whose StatDate is after today's
			// midnight and before tomorrow's; single quotes in both IDs are doubled before going
			// into the filter.
			string strCondition = String.Format("WHERE (StaffID='{0}' OR CPUProcessorId='{1}') AND StatDate > '{2:yyyy-MM-dd}' AND StatDate < '{3:yyyy-MM-dd}'"
				, Convert.ToString(RENRILIA.Base.WinMain.frmMain.operatorID).Replace("'", "''")
				, Convert.ToString(RENRILIA.Base.WinMain.Helper.GetMachineID()).Replace("'", "''"), this.dtToday, tomorrow);
			dsOAStatDaliy = WSLayer.GetOAStatDailyByCondition(strCondition);
		
			if (dsOAStatDaliy.Tables["OAStatDaily"].Rows.Count > 0)
			{
				// The operator match is checked before the machine match, so an operator who has
				// already clocked in gets that message even if the machine also matches.
				DataRow[] drs = dsOAStatDaliy.Tables[0].Select(String.Format("StaffID='{0}'", RENRILIA.Base.WinMain.frmMain.operatorID));
				if (drs.Length > 0)
				{
					Helper.MsgInformation("今天已经打卡了，祝你工作愉快！");
					return;
				}

				drs = dsOAStatDaliy.Tables[0].Select(String.Format("CPUProcessorId='{0}'", RENRILIA.Base.WinMain.Helper.GetMachineID()));
				if (drs.Length > 0)
				{
					Helper.MsgInformation("本机器已经打过卡！请用自己的机器打卡！");
					return;
				}
			}
			else
			{
				// Reached only when no row matched; the row is added to the table, then filled,
				// and saved together with an empty target dataset.
				DataRow drNewOAStateDaliy = dsOAStatDaliy.Tables["OAStatDaily"].NewRow();
				dsOAStatDaliy.Tables["OAStatDaily"].Rows.Add(drNewOAStateDaliy);
				
				drNewOAStateDaliy["StaffID"] = RENRILIA.Base.WinMain.frmMain.operatorID;
				drNewOAStateDaliy["StatDate"] = this.dtToday;
				drNewOAStateDaliy["BeginTime"] = this.dtToday;
				drNewOAStateDaliy["CPUProcessorId"] = RENRILIA.Base.WinMain.Helper.GetMachineID();

				DataSet dsOAStateTarget = new OAStatDailyTargetData();
				bool bSuccess = WSLayer.SaveOAStatDaily(ref dsOAStatDaliy, ref dsOAStateTarget);
				if (bSuccess)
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
