using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The data structure for PCR Manage System
    /// </summary>
    public class PCRManageSystem : EntityWrapper<DMR3System>
    {
        public PCRManageSystem() : base(new DMR3System())
        {
        }

        /// <summary>
        /// A null summary is replaced by a new empty system, so Entity is never null.
        /// </summary>
        public PCRManageSystem(DMR3System summary) : base(summary ?? new DMR3System())
        {
        }

        /// <summary>
        /// Gets and sets the alias of the system.
        /// </summary>
        public string SystemAlias
        {
            get
            {
                return EntitySummary.SystemAlias;
            }

            set
            {
                // Null is stored as an empty string, so the alias never reads back as null.
                EntitySummary.SystemAlias = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets and sets the uuid of the system
        /// </summary>
        public System.Guid? SystemUuid
        {
            get
            {
                return EntitySummary.SystemUuid;
            }

            set
            {
                // Null is stored as Guid.Empty, so reads give Guid.Empty, not null.
                EntitySummary.SystemUuid = value ?? System.Guid.Empty;
            }
        }

        /// <summary>
        /// Gets and sets the value of 'Authentication Required'
        /// </summary>
        public bool AuthenticationRequired
        {
            get
            {
                // The flag is kept as text; empty or unparsable text reads as false.
                if (string.IsNullOrEmpty(EntitySummary.AuthenticationRequired))
                {
                    return false;
                }

                bool result;

                bool.TryParse(EntitySummary.AuthenticationRequired, out result);
                return result;
            }

            set
            {
                // Writes "True" or "False", which bool.TryParse reads back.
                EntitySummary.AuthenticationRequired = value.ToString();
            }
        }

        /// <summary>
        /// Gets and sets the available sites list
        /// </summary>
        public List<PCRSACSelSite> AvailableSiteList { get; set; }

        /// <summary>
        /// Gets the raw data object.
        /// </summary>
        private DMR3System EntitySummary
        {
            get
            {
                return Entity;
            }
        }

        /// <summary>
        /// Gets the raw data object.
        /// </summary>
        /// <returns>the raw object</returns>
        public DMR3System GetRawObject()
        {
            // Returns the live entity itself, not a copy.
            return EntitySummary;
        }
    }
}
