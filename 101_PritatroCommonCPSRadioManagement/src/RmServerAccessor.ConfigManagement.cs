using System;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor
    {
        /// <summary>
        /// Only the desktop program opens a configuration read from a radio in its editor; the
        /// server's configurations are loaded by ID.
        /// </summary>
        UIModels.Configuration IServerAccessor.LoadConfiguration()
        {
            throw new NotSupportedException("The configuration of a radio read by the desktop program is not kept on the radio management server.");
        }
    }
}
