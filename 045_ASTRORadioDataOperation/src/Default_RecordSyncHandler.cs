/*
 * Uses the base record sync conversion unchanged, and only forwards the record set map to the base
 * constructor.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
    public class Default_RecordSyncHandler : Base_RecordSyncHandler
    {
        public Default_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }
    }
}
