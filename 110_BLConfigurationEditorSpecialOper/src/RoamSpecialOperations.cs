using BL.Core.Interface;
using BL.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Roam lists accept only channels whose personality has the multi site indicator set.
    /// </summary>
    class RoamSpecialOperations : BaseSpecialOperations
    {
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            // check if the current operation is valid for adding items to SSP_SCNVPERCOMP
            if (refFieldName != "SSP_CNVPERCOMP")
            {
                return false;
            }

            // visible to multi site non-linear personalities only
            IRecord zonePersRec = RefFieldUtil.GetRecordFromRefField(targetRec.GetFieldNotNull<IRefField>("ZP_PERSIT"));
            if (zonePersRec == null)
            {
                return false;
            }

            // A personality without this boolean field is treated the same as one with it cleared.
            var multiSiteIndBoolField = zonePersRec.GetChild("CP_MLTSTPSNLTIND") as IBoolField;
            if (multiSiteIndBoolField != null && multiSiteIndBoolField.Value)
            {
                return true;
            }

            return false;
        }
    }
}
