using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Allows digital receive group list entries only when the first digital call of the target
    /// record is a group call.
    /// </summary>
    class DigitalRXGroupListItemsSpecialOperation : BaseSpecialOperations
    {
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            // check if the current operation is valid for adding items to DGMLST_RXTG_UCLCOMP coll set
            if (refFieldName != "RXTG_DGUCLCOMP")
            {
                return false;
            }
            var parentRec = targetRec;
            if (parentRec == null)
            {
                return false;
            }
            // get digital call
            IRecord bssModeRecord = null;
            // A missing child or an empty call set leaves no call to test, so the addition is
            // refused.
            var digitalCallsRecSet = parentRec.GetChild("DigitalCalls") as IRecSet;
            if (digitalCallsRecSet != null && digitalCallsRecSet.Any())
            {
                bssModeRecord = digitalCallsRecSet[0];
            }
            if (bssModeRecord == null)
            {
                return false;
            }

            // if the call type is group call, return true, else return false
            return bssModeRecord.IsDigitalGroupCall();
        }
    }
}
