/*
 * Collects BLRelationshipSetupForCPListEntry delegates from BLRelationshipClassifierAttribute
 * markings whose IsCPRecord is false. The true ones belong to CPRecordValueResolverCallback.
 */
using BL.Compile.Interface;

namespace BL.Compile.Service.Callback
{
    internal class CPListEntryValueResolverCallback : IdentifiedCallback<BLRelationshipSetupForCPListEntry, BLRelationshipClassifierAttribute>
    {
        // override
        public override bool IsTargetAttribute(BLRelationshipClassifierAttribute attr)
        {
            return !attr.IsCPRecord;
        }
    }
}
