/*
 * Exception carrying an error message reported by the device, prefixed with a fixed label; it can
 * only be created inside this assembly.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 当从设置获取回应时发生异常!
    /// </summary>
    public class DeviceRespondException : Exception
    {
        internal DeviceRespondException(string message)
            : base(string.Format("来至设备的错误信息:{0}", message))
        {
        }
    }
}
