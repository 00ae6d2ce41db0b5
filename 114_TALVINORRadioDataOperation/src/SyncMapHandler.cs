/*
 * Specializes the base sync map handler by overriding only CurrentPAC, which always returns
 * ASTRO25; all other behavior is inherited.
 */
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using CommonError;
using BL.Core.Interface;
using BL.MapOfSyncProperties;

namespace TALVINOR.RadioDataOperation
{
    public class SyncMapHandler : BaseSyncMapHandler
    {
        public SyncMapHandler() { }

        protected override PACType CurrentPAC
        {
            get{return PACType.ASTRO25; }
        }

    }
}
