/*
 * A sync map handler whose only change is reporting PC_ABACUS as the current PAC type.
 */
using BL.MapOfSyncProperties;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioDataOperation
{
    public class SyncMapHandler : BaseSyncMapHandler
    {
        protected override PACType CurrentPAC => PACType.PC_ABACUS;
    }
}
