/*
 * Runs the startup path and both attendance forms end to end against a throwaway SQLite file. The
 * constructor redirects the database path and resets the static operator fields, and Dispose
 * deletes the file. Because those fields are process-wide statics, tests are kept from running in
 * parallel. Modal message boxes block the click that raised them, so a timer captures and closes
 * each box.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using RENRILIA.Base.WinMain;
using RENRILIA.Cargo.Base;
using RENRILIA.Cargo.WinOA;
using RENRILIA.WebServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENRILIA.Cargo.WinOA.Tests
{
	/// <summary>
	/// 上班、下班两个窗体：在 Xvfb 下显示，点击其按钮，读出消息框，再经 WSLayer 读回所存的记录。
	/// </summary>
	public class WorkFormsTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test starts from a file no other
		/// test has touched.
		/// </summary>
		private string databasePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

		public WorkFormsTests()
		{
			OAWebService.DatabasePath = this.databasePath;
			// Reset for every test, since Start_MenuOpensEachFormAsChild and
			// GoingTo_SecondClockInToday_IsRefused overwrite these statics.
			frmMain.operatorID = "S001";
			frmMain.operatorName = "张三";
		}

		public void Dispose()
		{
			File.Delete(this.databasePath);
		}

		/// <summary>
		/// 在计时器中读出并关闭消息框，同时执行 action；返回消息框的文字，没有消息框时为 null
		/// </summary>
		private static string ReadMessageBox(Action action)
		{
			string text = null;
			// A Windows Forms timer fires on this thread's message loop, which MessageBox.Show
			// keeps pumping while it blocks, so the tick runs before action returns.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// MessageBoxForm and msgbox_text are internal to Mono's Windows Forms and are
					// reached by reflection, so this capture depends on running under Mono.
					if (form.GetType().Name == "MessageBoxForm")
					{
						text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
						timer.Stop();
						form.BeginInvoke(new MethodInvoker(form.Close));
						break;
					}
				}
			};
			timer.Start();
			action();
			timer.Stop();
			return text;
		}

		private static string Click(Form form, string button)
		{
			// The button is looked up by Name among the form's direct controls, where frmBaseMng
			// adds UBSave and UBClose; UltraButton derives from Button, so the cast holds.
			return ReadMessageBox(((Button)form.Controls[button]).PerformClick);
		}

		private static T Show<T>() where T : Form, new()
		{
			T form = new T();
			form.Show();
			return form;
		}

		private static DataRowCollection StoredRecords()
		{
			return WSLayer.GetOAStatDailyByCondition("").Tables["OAStatDaily"].Rows;
		}

		[Fact]
		public void Start_MenuOpensEachFormAsChild()
		{
			// In C#, null + "上班" + ";" gives "上班;", so the list builds with no leading separator
			// and stays null if no child opens.
			string children = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				timer.Stop();
				frmMain main = (frmMain)Application.OpenForms["frmMain"];
				ToolStripMenuItem menu = (ToolStripMenuItem)main.MainMenuStrip.Items["MIAttendance"];
				menu.DropDownItems["MIWorkGoingTo"].PerformClick();
				menu.DropDownItems["MIWorkGettingOff"].PerformClick();
				foreach (Form child in main.MdiChildren)
				{
					children += child.Text + ";";
				}
				main.Close();
			};
			timer.Start();
			Program.Main(new string[] { "S002", "李四" });

			Assert.Equal("S002", frmMain.operatorID);
			Assert.Equal("李四", frmMain.operatorName);
			Assert.Equal("上班;下班;", children);
		}

		[Fact]
		public void Start_WithoutOperator_SaysHowToStart()
		{
			// With no arguments, Main shows its hint and returns before Application.Run, so the
			// timer is pumped by the message box's own loop.
			string text = ReadMessageBox(delegate { Program.Main(new string[0]); });

			Assert.Contains("工号和姓名", text);
		}

		[Fact]
		public void GoingTo_SaveStoresTodaysRecord()
		{
			DateTime before = DateTime.Now;
			frmWorkGoingTo form = Show<frmWorkGoingTo>();
			// BeginTime must lie between before and after, and both are taken before the click, so
			// the clock-in time is fixed when the form is created or shown, not at Save.
			DateTime after = DateTime.Now;

			Assert.StartsWith("张三,早上好", form.Controls["GBWelcome"].Controls["ULWelcome"].Text);
			Assert.Equal("打卡成功！", Click(form, "UBSave"));
			DataRow record = StoredRecords()[0];
			Assert.Equal("S001", record["StaffID"]);
			Assert.Equal(Environment.MachineName, record["CPUProcessorId"]);
			Assert.InRange((DateTime)record["BeginTime"], before, after);
			Assert.Equal(record["BeginTime"], record["StatDate"]);
			Assert.Equal(DBNull.Value, record["EndTime"]);
			form.Close();
		}

		[Fact]
		public void GoingTo_SecondClockInToday_IsRefused()
		{
			Click(Show<frmWorkGoingTo>(), "UBSave");

			Assert.Equal("今天已经打卡了，祝你工作愉快！", Click(Show<frmWorkGoingTo>(), "UBSave"));
			// Same machine, different operator: the refusal now comes from the machine check, and
			// the row count stays one.
			frmMain.operatorID = "S002";
			Assert.Equal("本机器已经打过卡！请用自己的机器打卡！", Click(Show<frmWorkGoingTo>(), "UBSave"));
			Assert.Equal(1, StoredRecords().Count);
		}

		[Fact]
		public void GettingOff_AfterClockIn_SetsEndTimeOnThatRecord()
		{
			Click(Show<frmWorkGoingTo>(), "UBSave");
			frmWorkGettingOff form = Show<frmWorkGettingOff>();

			Assert.StartsWith("张三,下午好", form.Controls["GBWelcome"].Controls["ULWelcome"].Text);
			Assert.Equal("打卡成功！", Click(form, "UBSave"));
			DataRow record = StoredRecords()[0];
			Assert.Equal(1, StoredRecords().Count);
			Assert.NotEqual(DBNull.Value, record["BeginTime"]);
			Assert.True((DateTime)record["EndTime"] >= (DateTime)record["BeginTime"]);
		}

		[Fact]
		public void GettingOff_WithoutClockIn_StoresNewRecord()
		{
			DateTime before = DateTime.Now;

			Assert.Equal("打卡成功！", Click(Show<frmWorkGettingOff>(), "UBSave"));
			DataRow record = StoredRecords()[0];
			Assert.Equal("S001", record["StaffID"]);
			Assert.Equal(Environment.MachineName, record["CPUProcessorId"]);
			Assert.InRange((DateTime)record["EndTime"], before, DateTime.Now);
			Assert.Equal(record["EndTime"], record["StatDate"]);
			Assert.Equal(DBNull.Value, record["BeginTime"]);
		}

		[Fact]
		public void Close_ClosesEachForm()
		{
			Form goingTo = Show<frmWorkGoingTo>();
			Form gettingOff = Show<frmWorkGettingOff>();

			Click(goingTo, "UBClose");
			Click(gettingOff, "UBClose");

			// Close on a form opened with Show, not ShowDialog, also disposes it.
			Assert.True(goingTo.IsDisposed);
			Assert.True(gettingOff.IsDisposed);
		}

		[Fact]
		public void Save_WhenServerRefuses_SaysFailed()
		{
			StoredRecords();
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + this.databasePath))
			{
				connection.Open();
				// The trigger aborts every insert; the resulting SqliteException is a DbException,
				// the kind SaveOAStatDaily catches and reports as false.
				new SqliteCommand("CREATE TRIGGER Refuse BEFORE INSERT ON OAStatDaily BEGIN SELECT RAISE(ABORT, 'refused'); END", connection).ExecuteNonQuery();
			}

			Assert.Equal("打卡失败！", Click(Show<frmWorkGoingTo>(), "UBSave"));
			// Clock-out fails too, because with no clock-in row it has to insert.
			Assert.Equal("打卡失败！", Click(Show<frmWorkGettingOff>(), "UBSave"));
			Assert.Equal(0, StoredRecords().Count);
		}
	}
}
