/*
 * Produces the call type column for call sets. The text is the translated name of the set type,
 * found under "ID_Set_" plus the type, and for MDCCalls, CapacityPlusCalls and DigitalCalls it is
 * followed by "-" and the translated call type value. The live-record path returns a field that
 * works this text out from the record on each read. The summary path works it out once from the
 * fetched name/value list into a plain text field. Both switches name the same set types and
 * call-type fields, and the summary path depends on the call list provider fetching those fields.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Special field type for CallType field
    /// </summary>
    internal class PcrCallTypeField
    {
        /// <summary>
        /// The column name shared by both paths.
        /// </summary>
        private static readonly string FieldName = "CallType";

        public static FieldBase Make(IRecord record)
        {
            // The field reads the record on demand, so its text reflects later changes to the
            // set's call-type field.
            FieldBase result = new PcrCallTypeFieldNormal(record);
            result.Name = FieldName;
            return result;
        }

        /// <summary>
        /// Other set types, such as FiveToneCalls or PhoneCalls, get only the translated set name.
        /// First() throws when a needed call-type value is missing from fieldList.
        /// </summary>
        public static FieldBase Make(RecordSummary setSummary, List<Field> fieldList)
        {
            var result = new PureTextField { Name = FieldName };
            string setType = setSummary.RecordType;
            // GetString returns null for a missing key, so the compound types would then show only
            // "-" and the call type.
            string fieldValue = RFResourceRepository.RFResources.ResourceManager.GetString("ID_Set_" + setType);
            switch (setType)
            {
                case "MDCCalls":
                    string callType = fieldList.Where(rc => rc.Name == "AU_CALLTYPE").Select(rc => rc.Value).First();
                    fieldValue = fieldValue + "-" +
                        RFResourceRepository.RFResources.ResourceManager.GetString(
                            callType);
                    break;

                case "CapacityPlusCalls":
                    string capplusUcCallType = fieldList.Where(rc => rc.Name == "CAPPLUSUCL_CALLTYPE").Select(rc => rc.Value).First();
                    fieldValue = fieldValue + "-" +
                        RFResourceRepository.RFResources.ResourceManager.GetString(
                            capplusUcCallType);
                    break;

                case "DigitalCalls":
                    // DU_CALLTYPE is in the provider's fetch list for DigitalCalls, like the
                    // call-type fields of the other call sets.
                    string duUcCallType = fieldList.Where(rc => rc.Name == "DU_CALLTYPE").Select(rc => rc.Value).First();
                    fieldValue = fieldValue + "-" +
                        RFResourceRepository.RFResources.ResourceManager.GetString(
                            duUcCallType);
                    break;
            }

            result.Text = fieldValue;
            return result;
        }

        /// <summary>
        /// CallType field normal processing
        /// </summary>
        private class PcrCallTypeFieldNormal : FieldBase, IStringEdit
        {
            private readonly IRecord record;

            /// <summary>
            /// The base gets the record's set-name field, while Text reads the record directly.
            /// </summary>
            public PcrCallTypeFieldNormal(IRecord record)
                : base(record[ConfigEditorConst.SetName])
            {
                this.record = record;
            }

            public override bool IsEditable
            {
                get { return false; }
            }

            public string Text
            {
                get
                {
                    // Worked out on every read from the record's set name and, for three set
                    // types, its call-type field.
                    string fieldValue = RFResourceRepository.RFResources.ResourceManager.GetString("ID_Set_" + record.RecSet.Name);
                    switch (record.RecSet.Name)
                    {
                        case "MDCCalls":
                            fieldValue = fieldValue + "-" +
                                RFResourceRepository.RFResources.ResourceManager.GetString(
                                    record["AU_CALLTYPE"].StrValue());
                            break;
                        case "CapacityPlusCalls":
                            fieldValue = fieldValue + "-" +
                                RFResourceRepository.RFResources.ResourceManager.GetString(
                                    record["CAPPLUSUCL_CALLTYPE"].StrValue());
                            break;
                        case "DigitalCalls":
                            fieldValue = fieldValue + "-" +
                                RFResourceRepository.RFResources.ResourceManager.GetString(
                                    record["DU_CALLTYPE"].StrValue());
                            break;
                    }
                    return fieldValue;
                }

                // Ignores any assigned value, because the text is always derived.
                set
                {
                }
            }

            public int MaxLength
            {
                get { return 1024; }
            }

            /// <summary>
            /// ToString and ValueForCompare return the same derived text, so display and comparison
            /// agree.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }

            public override string ValueForCompare
            {
                get { return Text; }
            }

            public override bool IsPasteable
            {
                get
                {
                    return false;
                }
            }
        }
    }
}
