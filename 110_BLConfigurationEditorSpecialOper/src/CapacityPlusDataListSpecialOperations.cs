using System.Linq;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Decides whether a zone channel may be referenced from the data revert list; it may only when
    /// it points at a conventional personality that is a Capacity Plus data channel.
    /// </summary>
    class CapacityPlusDataListSpecialOperations : BaseSpecialOperations
    {
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            // check if the current operation is valid for adding items to CAPPLUS_DATAREVERT_PERSIT coll set
            if (refFieldName != "DATAREVERT_PERSIT")
            {
                return false;
            }

            // get zone personality, get rec of target personality from zone personality
            IRecord zonePersRec = RefFieldUtil.GetRecordFromRefField(targetRec.GetFieldNotNull<IRefField>("ZP_PERSIT"));
            if (zonePersRec == null)
            {
                return false;
            }

            // The mode check below is only meaningful for conventional personality records, so
            // others are refused first.
            if (zonePersRec.RecSet.Name != "ConventionalPersonality")
            {
                return false;
            }

            // target personality mode type is not cap plus personality then return false
            if (!zonePersRec.IsCpcDataChannel())
            {
                return false;
            }

            return true;
        }
    }
}
