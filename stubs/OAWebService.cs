// 替身：Web 服务的服务器。真正的服务器在此无法获得，这里在进程内代替它，
// 数据存放在 SQLite 文件中（Mono.Data.Sqlite）。
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using RENRILIA.Cargo.Common.Data;

namespace RENRILIA.WebServices
{
	/// <summary>
	/// 两个 Web 服务访问层所调用的服务
	/// </summary>
	public class OAWebService
	{
		/// <summary>
		/// 数据库文件，默认为工作目录下的 WinOA.db，新建时建表
		/// </summary>
		public static string DatabasePath = "WinOA.db";

		/// <summary>
		/// 服务器的时间
		/// </summary>
		public static DateTime GetSysTime()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// 取符合条件（WHERE 子句）的每日考勤记录
		/// </summary>
		public static OAStatDailyData GetOAStatDailyByCondition(string condition)
		{
			OAStatDailyData ds = new OAStatDailyData();
			using (SqliteConnection connection = Open())
			using (SqliteDataAdapter adapter = new SqliteDataAdapter("SELECT * FROM OAStatDaily " + condition, connection))
			{
				adapter.Fill(ds.Tables["OAStatDaily"]);
			}
			return ds;
		}

		/// <summary>
		/// 保存两个数据集各表中新增和修改的行，返回是否成功
		/// </summary>
		public static bool SaveOAStatDaily(DataSet dsOAStatDaily, DataSet dsOAStatDailyTarget)
		{
			try
			{
				using (SqliteConnection connection = Open())
				{
					foreach (DataSet ds in new DataSet[] { dsOAStatDaily, dsOAStatDailyTarget })
					{
						foreach (DataTable table in ds.Tables)
						{
							using (SqliteDataAdapter adapter = new SqliteDataAdapter("SELECT * FROM " + table.TableName, connection))
							using (SqliteCommandBuilder builder = new SqliteCommandBuilder(adapter))
							{
								adapter.Update(table);
							}
						}
					}
				}
				return true;
			}
			catch (DbException)
			{
				return false;
			}
			catch (DataException)
			{
				return false;
			}
		}

		private static SqliteConnection Open()
		{
			SqliteConnection connection = new SqliteConnection("Data Source=" + DatabasePath);
			connection.Open();
			using (SqliteCommand command = new SqliteCommand("CREATE TABLE IF NOT EXISTS OAStatDaily (OAStatDailyID INTEGER PRIMARY KEY, StaffID TEXT, StatDate DATETIME, BeginTime DATETIME, EndTime DATETIME, CPUProcessorId TEXT)", connection))
			{
				command.ExecuteNonQuery();
			}
			return connection;
		}
	}
}
