/*
 * A radio profile for a simulated device that carries the buffered device pair and reports its
 * RadioID property as RadioIdString.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.DeviceDiscovery;
using Pritatro.Common.Communication.Pba;

namespace Common.Communication.Simulator
{
    internal class VirtualRadioProfile : RadioProfileBase
    {
        internal KeyValuePair<DeviceInfo, PbaObject> Device { get; set; }
        internal string RadioID { get; set; }

        public override string RadioIdString => RadioID;
    }
}
