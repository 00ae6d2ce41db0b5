/*
 * Handles DMR3 system sets. Adding a system makes sure that every RF-site record under its
 * DMR3Sites has at least one DMR3Channels record. Removing systems runs the base removal first,
 * then finds visible conventional personalities of DMR3 trunking type whose CP_DMR3SYSTEM value
 * equals a removed system's ID, and resets those references.
 */
using BL.Core.Interface;
using BL.Utility;
using BL.Utility.Extentions;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class SetCategoryDmr3SystemsNormal : SetCategorNormal
    {
        public SetCategoryDmr3SystemsNormal(IRecSet recSet)
            : base(recSet)
        {

        }

        protected override void AddRecords(AddSetsContext context)
        {
            IRecord dmr3SystemRecord = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(this.RecSet);
            // If the editor returns no record, no sites or channels are touched.
            if (dmr3SystemRecord == null)
                return;

            IRecSet siteRecSet = dmr3SystemRecord.GetRecSetFromSelf("DMR3Sites");
            foreach (IRecord siteRecord in siteRecSet)
            {
                // The site kind is read from the field named by the record set's weak-type field
                // name; only RF sites get a default channel.
                string specialOperationType = (siteRecord.GetChild(siteRecSet.WeakTypeFieldName) as IListField).Value;
                if (specialOperationType == SLIST_TYPE_Lov.RFSITE.Key)
                {
                    IRecSet channelRecSet = siteRecord.GetRecSetFromSelf("DMR3Channels");
                    // A channel is added only when the site has none, so existing channels are
                    // left alone.
                    if (!channelRecSet.Any())
                    {
                        RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(channelRecSet);
                    }
                }
            }
        }

        public override void RemoveSet(IList<Set> setList)
        {
            base.RemoveSet(setList);

            // The references are reset after the base removal, using each removed set's ID.
            ResetConventionalPersonalityReference(setList);
        }

        private void ResetConventionalPersonalityReference(IList<Set> setList)
        {
            foreach (Set set in setList)
            {
                IEnumerable<IRefField> personalityFields = GetConventionalPersonalityDmr3SystemFields(set.ID);

                foreach (IRefField personalityField in personalityFields)
                {
                    personalityField.ResetReference(true);
                }
            }
        }

        private IEnumerable<IRefField> GetConventionalPersonalityDmr3SystemFields(System.Guid? systemId)
        {
            // Without a system ID there is nothing to match, so the sequence is empty.
            if (!systemId.HasValue)
            {
                yield break;
            }

            // Personalities are looked up in the sibling record set named
            // "ConventionalPersonality"; if it is absent, nothing is yielded.
            IRecSet personalityRecSet = this.RecSet?.GetSibling<IRecSet>("ConventionalPersonality");
            if (personalityRecSet is null)
            {
                yield break;
            }

            foreach (INode personalityRecord in personalityRecSet.Children.Where(x => x.Visible))
            {
                var personalityTypeField = personalityRecord.GetChildNotNull<IListField>("CP_PERSTYPE");
                if (personalityTypeField != null && !personalityTypeField.Value.NotEqualsOrdinal(CP_PERSTYPE_Lov.DMR3TRUNKING.Key))
                {
                    IRefField dmr3SystemField = personalityRecord.GetChildNotNull<IRefField>("CP_DMR3SYSTEM");
                    // The reference value is compared ordinally with the GUID's default string
                    // form; since the method uses yield, this filtering runs only while the caller
                    // enumerates.
                    if (dmr3SystemField != null && !dmr3SystemField.Value.NotEqualsOrdinal(systemId.Value.ToString()))
                    {
                        yield return dmr3SystemField;
                    }
                }
            }
        }
    }
}
