using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Field)]
    public static class CapPlus
    {
        /// <summary>
        /// Precheck of CapacityPlus for matrix Repeater CON to:
        /// DATACONV
        /// VOICECONV
        /// LINKEDVOICECONV
        /// LINKEDDATACONV
        /// DMR3TRUNK
        /// only one record of each group can be added for all CON
        /// </summary>
        /// <param name="self">
        /// ConventionalPersonality RecSet
        /// </param>
        /// <param name="weakType">new value setting</param>
        /// <returns>
        /// true: Set operation in RecSet is valid. refer new value
        /// false: invalid
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.RDX4551)]
        [ReferSet("ConventionalPersonality")]
        [HostNode("AddPrecheckByType", "RecSet")]
        public static bool MatrixRepeaterConventionalPersonality_CapacityPlus_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only CP_PERSTYPE is a supported precheck key; any other key throws rather than being
            // silently allowed.
            if (weakType.Key != "CP_PERSTYPE")
            {
                throw new NotSupportedException();
            }

            var newValue = weakType.Value.ToString();
            // A null record means a new record is being added, so every existing record counts
            // against the limit.
            return MatrixRepeaterSingleCapacityPlusDataVoiceCheck(self.Cast<IRecSet>(), null, newValue);
        }

        /// <summary>
        /// Valid constraint of CapacityPlus for matrix Repeater CON
        /// </summary>
        /// <param name="node">
        /// ConventionalPersonality record
        /// </param>
        /// <returns>
        /// true: record is valid.
        /// false: invalid.
        /// </returns>
        [ReferSet("ConventionalPersonality")]
        [HostNode("Valid", "Record")]
        [ProductCPVersion(Product = ProductFamily.RDX4551)]
        public static bool MatrixRepeaterConventionalPersonality_CapacityPlus_Invalid(INode node)
        {
            var curRec = node.Cast<IRecord>();
            var channelType = curRec.GetChannelType();
            var isValid = MatrixRepeaterSingleCapacityPlusDataVoiceCheck(curRec.RecSet, curRec, channelType);

            if (!isValid)
            {
                node.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_PERSTYPE_CAPACITY_PLUS);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Check CON record (except for current record) when editing a CapPlus record（DATACONV, VOICECONV or DMR3TRUNK）.
        /// </summary>
        /// <param name="recSet">
        /// Conventional CON Recordset
        /// </param>
        /// <param name="record">Record to check. Input null to check if adding new record into recordset.</param>
        /// <param name="toCheckChannelType">
        /// Channel type fo the current record.
        /// </param>
        /// <returns>
        /// true: valid
        /// false: invalid
        /// </returns>
        private static bool MatrixRepeaterSingleCapacityPlusDataVoiceCheck(IRecSet recSet, IRecord record, string toCheckChannelType)
        {
            // Each inner array is one group, and at most one record per group may exist in the
            // set. For example, a VOICECONV and a DATACONV record conflict. DMR3TRUNKING is listed
            // twice so that it forms a group of its own.
            string[][] conLimitGroups = new string[][]
                {
                    new[] { CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key, CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key },
                    new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key, CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key },
                    new[] { CP_PERSTYPE_Lov.DMR3TRUNKING.Key, CP_PERSTYPE_Lov.DMR3TRUNKING.Key },
                };
            foreach (var choice in conLimitGroups)
            {
                // A type belongs to at most one group, so the loop stops after the first match.
                // Types that are not in any group are never limited.
                if (choice.Contains(toCheckChannelType))
                {
                    int existingCount = CountOfOtherRecordsWithFieldValues(
                            recSet, record, "CP_PERSTYPE", choice);
                    // Any other record in the same group makes the check fail. The limit is one
                    // per group, not one per type.
                    if (existingCount > 0)
                    {
                        return false;
                    }

                    break;
                }
            }

            return true;
        }

        private static int CountOfOtherRecordsWithFieldValues(IRecSet recSet, IRecord record, string fieldID, IList<string> strValues)
        {
            int count = 0;
            for (int i = 0; i < recSet.TotalNum; ++i)
            {
                // Comparison is by reference, so the record being validated is excluded from its
                // own count.
                if (record != recSet[i])
                {
                    var fl = recSet[i].GetFieldNotNull<IListField>(fieldID);
                    if (strValues.Contains(fl.Value))
                    {
                        ++count;
                    }
                }
            }

            return count;
        }
    }
}
