/*
 * Groups dialog contexts for adding permissions. Each one pairs a permissions model with the items
 * it applies to (configurations, shareable set identifiers or radios), while
 * AddRmWidePermissionContext carries only its model. All members are plain auto-properties that
 * raise no change notifications.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.Generic;

    public class AddConfigurationPermissionsContext : ContextBase
    {
        public AddConfigurationPermissionsModel AddConfigurationPermissionsModel
        {
            get;
            set;
        }

        public List<Configuration> Configurations
        {
            get;
            set;
        }
    }

    public class AddShareableSetPermissionsContext : ContextBase
    {
        public AddShareableSetPermissionsModel AddShareableSetPermissionsModel { get; set; }

        /// <summary>
        /// Sets are referred to here by their Guid, while configurations and radios are passed as
        /// objects.
        /// </summary>
        public List<Guid> SetEntitiesUuids { get; set; }
    }

    public class AddRadioPermissionsContext : ContextBase
    {
        public AddRadioPermissionsModel AddRadioPermissionsModel
        {
            get;
            set;
        }

        public List<RadioBase> Radios
        {
            get;
            set;
        }
    }

    public class AddRmWidePermissionContext : ContextBase
    {
        public AddRmWidePermissionModel AddRmWidePermissionModel
        {
            get;
            set;
        }
    }
}
