/*
 * Ties the sync-map handling to the ASTRO PAC type and passes the whole-configuration sync
 * decision unchanged to the base handler.
 */
using BL.MapOfSyncProperties;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioDataOperation
{
    public class SyncMapHandler : BaseSyncMapHandler
    {
        public SyncMapHandler() : base()
        {
        }

        /// <summary>
        /// The result is whatever the base handler returns for the same record set name and data
        /// usage.
        /// </summary>
        public override bool IfRecordModificationImpactWholeConfigurationSync(string TopRecSetName, DataUsage dataUsage = DataUsage.Normal)
        {
            return base.IfRecordModificationImpactWholeConfigurationSync(TopRecSetName, dataUsage);
        }

        private bool IsFNESet(string TopRecSetName)
        {
            // Only these two exact names count as fixed network equipment sets; the comparison is
            // case-sensitive.
            if(TopRecSetName == "ASTRO25FixedNetworkEquipment" || TopRecSetName == "CommonTypeIIFixedNetworkEquipment")
            {
                return true;
            }
            return false;
        }

        protected override PACType CurrentPAC
        {
            get
            {
                return PACType.ASTRO;
            }
        }
    }
}
