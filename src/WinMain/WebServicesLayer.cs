using System;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 系统 Web 服务的访问层
	/// </summary>
	public class WebServicesLayer
	{
		/// <summary>
		/// 取服务器的时间
		/// </summary>
		public static DateTime GetSysTime()
		{
			return RENRILIA.WebServices.OAWebService.GetSysTime();
		}
	}
}
