using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Flexible Capacity Plus variant of the receive group rule; the first Capacity Plus call must
    /// be a group call.
    /// </summary>
    class FlexibleCapacityPlusRXGroupListItemsSpecialOperation : BaseSpecialOperations
    {
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            // check if the current operation is valid for adding items to FLEXIBLECAPPLUSRXTG_LEDITEM coll set
            if (refFieldName != "FLEXIBLECAPPLUSRXTGDLL_LEDITEM")
            {
                return false;
            }
            var parentRec = targetRec;
            if (parentRec == null)
            {
                return false;
            }

            // get cpc call and check if it is group call
            var capPlusCallRecSet = parentRec.GetChild("CapacityPlusCalls") as IRecSet;
            IRecord bssModeRecord = null;
            if (capPlusCallRecSet != null && capPlusCallRecSet.Any())
            {
                bssModeRecord = capPlusCallRecSet[0];
            }

            // Either a missing call set or an empty one refuses the addition.
            if (capPlusCallRecSet == null || bssModeRecord == null)
            {
                return false;
            }

            return bssModeRecord.IsCapacityPlusGroupCall();
        }
    }
}
