using System;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS.DeviceFilter
{
    /// <summary>
    /// Picks the connected device that matches the archive, or gives the reason none does.
    /// </summary>
    public interface IFilter
    {
        DeviceInfo MatchedDevice { get; }

        bool Verify(out Exception exception);
    }
}
