using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Data transfer model used when adding SAC Records.
    /// </summary>
    public class AddSACRecordContext : ContextBase
    {
        private SACDeviceType sacDeviceType;
        private string systemUuid;

        /// <summary>
        /// Initializes an instance of the AddSACRecordContext class.
        /// </summary>
        /// <param name="uuid">The system UUID.</param>
        public AddSACRecordContext(string uuid)
        {
            this.systemUuid = uuid;
            // A new record defaults to the DGP device type until the user picks another.
            this.sacDeviceType = SACDeviceType.DGP;
        }

        /// <summary>
        /// Gets or sets the SAC Device Type
        /// </summary>
        public SACDeviceType SACDeviceType
        {
            get
            {
                return this.sacDeviceType;
            }
            set
            {
                // Assigning the same device type raises nothing, and nothing is raised while
                // IsLoading is set.
                if (value != this.sacDeviceType)
                {
                    this.sacDeviceType = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SACDeviceType");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the system UUID.
        /// </summary>
        public string SystemUuid
        {
            get
            {
                return this.systemUuid;
            }
            set
            {
                if (value != this.systemUuid)
                {
                    this.systemUuid = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SystemUuid");
                    }
                }
            }
        }

        /// <summary>
        /// Generates the SAC Record.
        /// </summary>
        /// <returns>The generated record, if the generation succeeds, or else null.</returns>
        public PCRManageSystemSACInfo GenerateSACRecord()
        {
            // The record is built for the device type selected at the time of the call.
            PCRManageSystemSACInfo sacRecord = 
                PCRManageSystemSACInfo.CreateNewPCRManageSystemSACInfo(this.SACDeviceType);
            Guid sysUuid;
            // SystemUuid is assigned only when systemUuid parses. Otherwise the record keeps
            // whatever SystemUuid the factory gave it.
            if (Guid.TryParse(this.systemUuid, out sysUuid))
            {
                sacRecord.SystemUuid = sysUuid;
            }
            // The validator is attached whether or not the uuid parsed.
            sacRecord.Validator = this.Validator;
            return sacRecord;
        }
    }
}
