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

        /// <summary>
        /// A radio's licence features file is kept by the desktop program only.
        /// </summary>
        byte[] IServerAccessor.GetRadioFeatures(string radioSerialNumber)
        {
            throw new NotSupportedException("The licence features of a radio are kept by the desktop program, not on the radio management server.");
        }
    }
}
