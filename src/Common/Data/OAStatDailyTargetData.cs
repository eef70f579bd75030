using System.Data;

namespace RENRILIA.Cargo.Common.Data
{
	/// <summary>
	/// 当天指标数据集，随每日考勤一同保存
	/// </summary>
	public class OAStatDailyTargetData : DataSet
	{
	}
}
