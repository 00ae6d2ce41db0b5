/*
 * Collects BLRelationshipSetupForCPRecord delegates from BLRelationshipClassifierAttribute
 * markings whose IsCPRecord is true, the counterpart of CPListEntryValueResolverCallback.
 */
using BL.Compile.Interface;

namespace BL.Compile.Service.Callback
{
    internal class CPRecordValueResolverCallback : IdentifiedCallback<BLRelationshipSetupForCPRecord, BLRelationshipClassifierAttribute>
    {
        // override
        public override bool IsTargetAttribute(BLRelationshipClassifierAttribute attr)
        {
            return attr.IsCPRecord;
        }
    }
}
