/*
 * Defines an unauthenticated POST to deviceInfo that reports the device's OS version, name and
 * unique ID, with the OS name fixed as Android.
 */
using VellaDor.HTTP;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
    public class DeviceInfoRespone : BaseResponse
    {
        public string statusCode;
        public int code;
        public string message;
	}

	public class DeviceInfoRequest : BaseRequest<DeviceInfoRespone,DeviceInfoRequest>
	{
		public DeviceInfoRequest()
		{
		}

		public override void BeforeSend()
		{
			// sys_os is a constant, so every request reports Android whatever it runs on; the
			// other three values come from Unity's SystemInfo.
			AddField ("sys_os", "Android");
			AddField("sys_version",SystemInfo.operatingSystem);
			AddField("sys_name",SystemInfo.deviceName);
			AddField("sys_uid",SystemInfo.deviceUniqueIdentifier);
		}

		public override string Route
		{
			get
			{
				return "deviceInfo";
			}
		}

		protected override bool RequireAuthorization
		{
			get
			{
				return false;
			}
		}
		public override HTTPMethods Method
		{
			get
			{
				return HTTPMethods.POST;
			}
		}
	}
}
