using System;

using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;

namespace CommonUtility
{
    /// <summary>
    /// <see cref="DeviceInfo"/> class extension methods encapsulations.
    /// </summary>
    public static class DeviceInfoExtensions
    {
        /// <summary>
        /// Verifies if <paramref name="deviceInfo"/> represents a Virtual Radio connection.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This extension method exists because of the way we currently deal with Virtual Radios:
        /// When a VR is discovered, it is by design pre-disposed with RDT n' Control. Then, when
        /// a client commits to use that VR, the connection is re-established with APX CPS/Control.
        /// The problem here is that the same object ended up having two different connection types
        /// <em>at the same time</em> (RDT n' Control); as RDT is a "truth", we first check this
        /// connection property and only if it's not true, we check RadioID.</para>
        /// <para>This is a fundamental legacy problem; we should make it so that this architecture
        /// flaw gets corrected in the next major API version. The workaround given here is enough
        /// in the meantime.</para>
        /// </remarks>
        /// <param name="deviceInfo">This <see cref="DeviceInfo"/> instance.</param>
        /// <returns>true if it represents a <em>Virtual Radio</em> device, false otherwise.</returns>
        public static bool IsVirtualRadio(this DeviceInfo deviceInfo)
        {
            // Connection type 1024 is checked first, because a virtual radio can carry both
            // connection types at once. RadioID is then matched by its "VR_" prefix, ignoring
            // case. A null ConnectionInfo or RadioID throws.
            return ((int)deviceInfo.ConnectionInfo.ConnectionType == 1024)
                || deviceInfo.RadioID.StartsWith("VR_", StringComparison.OrdinalIgnoreCase);
        }
    }
}
