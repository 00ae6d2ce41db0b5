using System.Linq;
using BL.Core.Interface;
using BL.Utility;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Allows receive group list entries only when the list's first Capacity Plus call is a group
    /// call.
    /// </summary>
    class CapacityPlusGroupListItemsSpecialOperation : BaseSpecialOperations
    {
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            // check if the current operation is valid for adding items to the capacity plus receive group list
            if (refFieldName != "CAPPLUS_RXTG_UCLCOMP")
            {
                return false;
            }
            var parentRec = targetRec;
            if (parentRec == null)
            {
                return false;
            }
            // get cpc call
            IRecord bssModeRecord = null;
            // Only the first call record is examined; an absent or empty call set refuses the
            // addition.
            var capPlusCallRecSet = parentRec.GetChild("CapacityPlusCalls") as IRecSet;
            if (capPlusCallRecSet != null && capPlusCallRecSet.Any())
            {
                bssModeRecord = capPlusCallRecSet[0];
            }
            if (bssModeRecord == null)
            {
                return false;
            }

            // if the call type is group call, return true, else return false
            string callType = bssModeRecord.GetFieldNotNull<IListField>("CAPPLUSUCL_CALLTYPE").Value;
            // Any call type other than the group call key, including private calls, returns false.
            if (callType == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key)
            {
                return true;
            }
            return false;
        }
    }
}
