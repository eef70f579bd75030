/*
 * Static pass-throughs that forward daily attendance queries and saves to the OA web service, with
 * no logic of their own.
 */
using System;
using System.Data;
using RENRILIA.Cargo.Common.Data;

namespace RENRILIA.Cargo.Base
{
	/// <summary>
	/// 业务 Web 服务的访问层
	/// </summary>
	public class WSLayer
	{
		/// <summary>
		/// 取符合条件（WHERE 子句）的每日考勤记录
		/// </summary>
		public static OAStatDailyData GetOAStatDailyByCondition(string condition)
		{
			// The condition string is passed on unchanged.
			return RENRILIA.WebServices.OAWebService.GetOAStatDailyByCondition(condition);
		}

		/// <summary>
		/// 保存每日考勤及当天指标中新增和修改的行，返回是否成功
		/// </summary>
		public static bool SaveOAStatDaily(ref DataSet dsOAStatDaily, ref DataSet dsOAStatDailyTarget)
		{
			// Both data sets go to the service in one call, and its result is returned as is.
			return RENRILIA.WebServices.OAWebService.SaveOAStatDaily(dsOAStatDaily, dsOAStatDailyTarget);
		}
	}
}
