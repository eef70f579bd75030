/*
 * Builds a DataSet holding one table, OAStatDaily, whose six columns have the same names as the
 * SQLite table OAWebService creates, so adapters can fill and update it column by column.
 */
using System;
using System.Data;

namespace RENRILIA.Cargo.Common.Data
{
	/// <summary>
	/// 每日考勤数据集，含表 OAStatDaily
	/// </summary>
	public class OAStatDailyData : DataSet
	{
		public OAStatDailyData()
		{
			DataTable table = this.Tables.Add("OAStatDaily");
			// 主键，保存时由数据库编号
			table.Columns.Add("OAStatDailyID", typeof(long));
			table.Columns.Add("StaffID", typeof(string));
			table.Columns.Add("StatDate", typeof(DateTime));
			table.Columns.Add("BeginTime", typeof(DateTime));
			table.Columns.Add("EndTime", typeof(DateTime));
			table.Columns.Add("CPUProcessorId", typeof(string));
		}
	}
}
