using System.Linq;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// Decides whether a zone channel may be referenced from the voice revert list; it must be a
    /// conventional Capacity Plus voice channel.
    /// </summary>
    class CapacityPlusVoiceListSpecialOperations : BaseSpecialOperations
    {
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            // check if the current operation is valid for adding items to CAPPLUS_VOICEREVERT_PERSIT coll set
            if (refFieldName != "TP_PERSIT")
            {
                return false;
            }

            // get zone personality, get rec of target personality from zone personality
            IRecord zonePersRec = RefFieldUtil.GetRecordFromRefField(targetRec.GetFieldNotNull<IRefField>("ZP_PERSIT"));
            if (zonePersRec == null)
            {
                return false;
            }

            // Personalities from any other record set are refused before the voice mode check.
            if (zonePersRec.RecSet.Name != "ConventionalPersonality")
            {
                return false;
            }

            // target personality mode type is not cap plus personality then return false
            if (!zonePersRec.IsCpcVoiceChannel())
            {
                return false;
            }


            return true;
        }
    }
}
