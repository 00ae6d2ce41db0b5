using System;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Program Device context.
    /// </summary>
    public class ProgramDeviceContext : ContextBase
    {
        /// <summary>
        /// Initializes a new instance of the ProgramDeviceContext class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="archiveGuid">The archive unique id.</param>
        public ProgramDeviceContext(Configuration config, System.Guid archiveGuid)
        {
            Config = config;
            ArchiveGuid = archiveGuid;

            // A new context starts without a connected device and with both flags off.
            ConnectedDeviceInfo = null;
            PreserveRadioIdentity = false;
            OkOperation = false;
        }

        /// <summary>
        /// Program Device context.
        /// </summary>
        /// <param name="config">
        /// The configuration.
        /// </param>
        /// <param name="archiveGuid">
        /// The archive unique id.
        /// </param>
        /// <param name="preserveRadioIdentity">
        /// The preserve radio identity.
        /// </param>
        public ProgramDeviceContext(Configuration config, System.Guid archiveGuid, bool preserveRadioIdentity) : this(config, archiveGuid)
        {
            this.PreserveRadioIdentity = preserveRadioIdentity;
        }

        /// <summary>
        /// Gets or sets the read device configuration.
        /// </summary>
        public Configuration Config { get; set; }

        /// <summary>
        /// Gets the ArchiveGuid of Radio.
        /// </summary>
        public System.Guid ArchiveGuid { get; }

        /// <summary>
        /// Gets or sets the connected device info.
        /// </summary>
        public DeviceInfo ConnectedDeviceInfo { get; set; }

        /// <summary>
        /// Gets a value indicating whether preserved radio identity or not
        /// </summary>
        public bool PreserveRadioIdentity { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the Radio supports OK operation
        /// </summary>
        public bool OkOperation { get; set; }
    }
}
