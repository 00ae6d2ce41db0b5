/*
 * Loads the call list rows under a parent set with one server query and turns each returned record
 * into a Set. Each Set's preloaded fields are a call type column and a call ID column.
 * setTypesAndFieldName tells the server which set types to return and which fields to send with
 * each record summary. BuildCallSet hands those name/value lists to PcrCallTypeField and
 * PcrCallIdField, whose summary overloads look the same names up with First(). The names listed
 * here must therefore cover every field those two builders read for a set type.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// PCR call list provider
    /// </summary>
    internal static class PcrCallListItemProvider
    {
        /// <summary>
        /// Each entry pairs a set type with the fields to fetch for its records. The bool is the
        /// list-field flag and is false for every entry. FiveToneCalls, PhoneCalls and AnalogCalls
        /// list only their ID field. MDC, Digital and Capacity Plus also list the call-type field
        /// that PcrCallTypeField appends to the set name, and QuikCall II lists both codes and the
        /// call format.
        /// </summary>
        private static readonly List<KeyValuePair<string, List<KeyValuePair<string, bool /*isListField*/>>>> setTypesAndFieldName =
            new List<KeyValuePair<string, List<KeyValuePair<string, bool>>>>
                {
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>(
                        "FiveToneCalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // string field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("S5CLDLL_5TCALLADD", false)
                            }),
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>(
                        "MDCCalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // int field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("AU_CALLLSTID", false),
                                new KeyValuePair<string, bool>("AU_CALLTYPE", false)
                            }),
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>(
                        "DigitalCalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // int field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("DU_CALLLSTID", false),
                                new KeyValuePair<string, bool>("DU_CALLTYPE", false)
                            }),
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>("CapacityPlusCalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // int field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("CAPPLUSUCL_CALLLSTID", false),
                                new KeyValuePair<string, bool>("CAPPLUSUCL_CALLTYPE", false)
                            }),
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>("PhoneCalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // int field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("PHNUCLELL_CALLID", false)
                            }),
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>("AnalogCalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // int field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("TIIUCLELL_CALLID", false)
                            }),
                    new KeyValuePair<string, List<KeyValuePair<string, bool>>>("QuikCallIICalls",
                        new List<KeyValuePair<string, bool>>
                            {
                                // int field don't add "FlagIsListField" information.
                                new KeyValuePair<string, bool>("QU_CODEA", false),
                                new KeyValuePair<string, bool>("QU_CODEB", false),
                                new KeyValuePair<string, bool>("QU_CALLFORMAT", false)
                            })
                };

        public static IList<Set> FetchItems(Guid parentSetId)
        {
            var returnList = new List<Set>();

            // The 0 and int.MaxValue arguments ask for the whole range of records in a single call
            // instead of a page.
            var allRecords = ServerAccessor.GetInstance(true, false).ListDBRecordFields(parentSetId, setTypesAndFieldName, 0, int.MaxValue);

            // The returned sets keep the order in which the server returns the records, one Set
            // per record.
            foreach (var item in allRecords)
            {
                Set set = BuildCallSet(item);

                returnList.Add(set);
            }

            return returnList;
        }

        /// <summary>
        /// Fields are not built here. PreloadFieldsBuilder is a callback that builds them from the
        /// captured summary and field list each time it is invoked. The builder's own parameter is
        /// unused, and Parent is the captured localSet.
        /// </summary>
        private static Set BuildCallSet(KeyValuePair<RecordSummary, List<Field>> item)
        {
            var localSet = ConfigEditorUtility.ToUiModel(item.Key);
            localSet.PreloadFieldsBuilder = set =>
                {
                    var fields = new FieldCollection();

                    // The call type field is added before the call ID field, which fixes their
                    // order in the collection.
                    FieldBase callTypeField = PcrCallTypeField.Make(item.Key, item.Value);
                    callTypeField.Parent = localSet;
                    fields.Add(callTypeField);

                    FieldBase callIdField = PcrCallIdField.Make(item.Key, item.Value);
                    callIdField.Parent = localSet;
                    fields.Add(callIdField);
                    return fields;
                };
            return localSet;
        }
    }
}
