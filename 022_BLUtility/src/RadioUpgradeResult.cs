/*
 * Holds a DeviceInfo and a PbaObject together; both properties start null.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;

namespace BL.Utility
{
    public class RadioUpgradeResult
    {
        public DeviceInfo DeviceInfo { get; set; }

        public PbaObject Pba { get; set; }
    }
}
