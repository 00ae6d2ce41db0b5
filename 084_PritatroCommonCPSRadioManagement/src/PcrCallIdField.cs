/*
 * Builds the call ID column field for a call set in two ways. From a live record, the field wraps
 * the record's own ID field, or for QuikCallIICalls its code A, code B and call-format list
 * fields, so reads follow the record. From a fetched summary plus a name/value list, the field is
 * a snapshot made once from those values. GetCallIdFieldName maps each set type to the field
 * holding its ID, and BuildQcIICallIdGuiInfo gives both QuikCall II paths the same string-editor
 * settings. QuikCall II IDs show translated code A alone for long tone, or "A-B" for any other
 * format.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Special field type for CallId field
    /// </summary>
    internal class PcrCallIdField
    {
        /// <summary>
        /// Every field made here gets this same name, whatever the set type, so one column holds
        /// the ID for all call sets.
        /// </summary>
        private static readonly string FieldName = "PeudoCallId";

        /// <summary>
        /// Live-record path: QuikCallIICalls gets a combined field over three list fields; every
        /// other set type wraps the ID field that GetCallIdFieldName names for its set.
        /// </summary>
        public static FieldBase Make(IRecord record)
        {
            if (record.RecSet.Name == "QuikCallIICalls")
            {
                // The combined field keeps these field objects and reads their Value each time its
                // Text is asked for.
                var codeAField = (IListField)record["QU_CODEA"];
                var codeBField = (IListField)record["QU_CODEB"];
                var typeField = (IListField)record["QU_CALLFORMAT"];
                return new QcIICallIdField(codeAField, codeBField, typeField) { Name = FieldName };
            }

            string callIdFieldName = GetCallIdFieldName(record.RecSet.Name);
            return Make(record, callIdFieldName);
        }

        /// <summary>
        /// Summary path used by the call list provider. fieldList holds the fields fetched for this
        /// record, so each First() below needs its name to be present and throws
        /// InvalidOperationException if it is not.
        /// </summary>
        public static FieldBase Make(RecordSummary setSummary, List<Field> fieldList)
        {
            FieldBase fieldResult;

            string setType = setSummary.RecordType;
            if (setType == "QuikCallIICalls")
            {
                string fieldValueA = fieldList.Where(rc => rc.Name == "QU_CODEA").Select(rc => rc.Value).First();
                string fieldValueB = fieldList.Where(rc => rc.Name == "QU_CODEB").Select(rc => rc.Value).First();
                string fieldValueType = fieldList.Where(rc => rc.Name == "QU_CALLFORMAT").Select(rc => rc.Value).First();

                string text;

                // Long tone shows only code A; any other format shows "A-B", each code translated
                // through the resources.
                if (fieldValueType == global::TALVINOR.RadioFeatures.Consts.QU_CALLFORMAT_Lov.LONG_TONE.Key)
                {
                    text = RFResourceRepository.RFResources.ResourceManager.GetString(fieldValueA);
                }
                else
                {
                    // ResourceManager.GetString returns null for a key it does not find, and
                    // string concatenation turns that null into an empty side of the dash.
                    text = RFResourceRepository.RFResources.ResourceManager.GetString(fieldValueA) + "-" + RFResourceRepository.RFResources.ResourceManager.GetString(fieldValueB);
                }

                // Gives the snapshot the same seven-character string editor that the live
                // QcIICallIdField uses.
                GuiFieldInfo guiFieldInfo = BuildQcIICallIdGuiInfo();
                fieldResult = new TextField { Name = FieldName, GuiFieldInfo = guiFieldInfo, Text = text };
            }
            else
            {
                string callIdFieldName = GetCallIdFieldName(setType);
                // Other set types use their ID field name and the set's GUI info to pick between a
                // numeric and a text snapshot.
                fieldResult = Make(fieldList, callIdFieldName, setType);
            }

            return fieldResult;
        }

        /// <summary>
        /// Chooses the snapshot type from the editor that the GUI info names for the ID field:
        /// RMNumericFieldEditor gives an IntField, and any other control type gives a TextField.
        /// </summary>
        private static FieldBase Make(List<Field> fieldList, string callIdFieldName, string setType)
        {
            string callId = fieldList.Where(rc => rc.Name == callIdFieldName).Select(rc => rc.Value).First();

            GuiFieldInfo guiFieldInfo = GuiInfoProvider.GetFieldGuiInfo(setType, callIdFieldName);
            if (guiFieldInfo.ControlType == "RMNumericFieldEditor")
            {
                // The fetched value is text, so int.Parse converts it with the current culture;
                // "1234" becomes 1234, while non-numeric text or a number outside the int range
                // makes it throw.
                return new IntField
                {
                    Name = FieldName,
                    GuiFieldInfo = guiFieldInfo,
                    Value = int.Parse(callId, System.Globalization.CultureInfo.CurrentCulture)
                };
            }
            else
            {
                // string control type
                return new TextField { Name = FieldName, GuiFieldInfo = guiFieldInfo, Text = callId };
            }
        }

        /// <summary>
        /// Chooses the wrapper by the live field's interface: a string field gets
        /// CallIdStringField, an integer field CallIdIntRangeField, and any other kind throws
        /// NotSupportedException.
        /// </summary>
        private static FieldBase Make(IRecord record, string fieldName)
        {
            IField callIdField = record[fieldName];
            if (callIdField is IStrField)
            {
                return new CallIdStringField(callIdField as IStrField) { Name = FieldName };
            }

            if (callIdField is IIntegerField)
            {
                return new CallIdIntRangeField(callIdField as IIntegerField) { Name = FieldName };
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Maps a set type to the name of the field that holds its call ID and returns null for any
        /// type not listed. Both public Make overloads handle QuikCallIICalls before they call
        /// here.
        /// </summary>
        private static string GetCallIdFieldName(string setType)
        {
            switch (setType)
            {
                case "FiveToneCalls":
                    return "S5CLDLL_5TCALLADD";

                case "MDCCalls":
                    return "AU_CALLLSTID";

                case "QuikCallIICalls":
                    return "QU_CODEA";

                case "DigitalCalls":
                    return "DU_CALLLSTID";

                case "CapacityPlusCalls":
                    return "CAPPLUSUCL_CALLLSTID";

                case "PhoneCalls":
                    return "PHNUCLELL_CALLID";

                case "AnalogCalls":
                    return "TIIUCLELL_CALLID";

                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills the defaults first and then sets MaxLength to 7, so the cap replaces whatever
        /// length the defaults gave. Seven characters fit "A-B" with three characters per code.
        /// </summary>
        private static GuiFieldInfo BuildQcIICallIdGuiInfo()
        {
            var guiFieldInfo = new GuiFieldInfo { ControlType = "RMStringFieldEditor" };
            GuiInfoProvider.SetGuiDefaultValue(ref guiFieldInfo);
            guiFieldInfo.MaxLength = 7;
            return guiFieldInfo;
        }

        /// <summary>
        /// Int Value field, and value range [-2147483648, 2147483647]
        /// </summary>
        private class IntField : FieldBase, INumericEdit, IControlType
        {
            /// <summary>
            /// Passes null to the base; Value is assigned directly from the parsed snapshot.
            /// </summary>
            public IntField()
                : base(null)
            {
            }

            public override bool IsApplicable
            {
                get { return true; }
            }

            /// <summary>
            /// Not editable, and Increase and Decrease below do nothing.
            /// </summary>
            public override bool IsEditable
            {
                get { return false; }
            }

            public override bool IsValid
            {
                get { return true; }
            }

            public override bool IsVisible
            {
                get { return true; }
            }

            /// <summary>
            /// Min and Max cover the whole int range, the same range int.Parse accepts when Value
            /// is filled.
            /// </summary>
            public decimal Max
            {
                get
                {
                    return int.MaxValue;
                }
            }

            public decimal Min
            {
                get
                {
                    return int.MinValue;
                }
            }

            public decimal[][] RangeSection
            {
                get { return null; }
            }

            public decimal Step
            {
                get
                {
                    return 1;
                }
            }

            public decimal Value { get; set; }

            public IList<KeyValuePair<decimal, string>> CustomValueChoiceMap
            {
                // Returns a new empty array on each read, so the editor gets no named values.
                get { return new KeyValuePair<decimal, string>[0]; }
            }

            public void Increase()
            {
            }

            public void Decrease()
            {
            }

            public GuiFieldInfo GuiFieldInfo
            {
                get; 
                set;
            }

            public string ControlType
            {
                get
                {
                    // Null when no GUI info was assigned.
                    return GuiFieldInfo != null ? GuiFieldInfo.ControlType : null;
                }
            }

            public override string ValueForCompare
            {
                // Invariant culture keeps the compared text the same whatever the user's locale.
                get { return Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
            }

            public override bool IsPasteable
            {
                get
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Text Value field
        /// </summary>
        private class TextField : PureTextField, IControlType
        {
            public GuiFieldInfo GuiFieldInfo
            {
                get;
                set;
            }

            public string ControlType
            {
                get
                {
                    return GuiFieldInfo != null ? GuiFieldInfo.ControlType : null;
                }
            }

            public override string ValueForCompare
            {
                // Compares on the shown text.
                get { return Text; }
            }
        }

        /// <summary>
        /// Sub class for QC II call type
        /// </summary>
        private class QcIICallIdField : NormalListField, IControlType
        {
            private readonly IListField _codeAField;
            private readonly IListField _codeBField;
            private readonly IListField _typeField;

            /// <summary>
            /// Code A goes to the NormalListField base; code B and the call format are kept here
            /// for building and parsing Text.
            /// </summary>
            public QcIICallIdField(IListField codeAField, IListField codeBField, IListField typeField)
                : base(codeAField)
            {
                _codeAField = codeAField;
                _codeBField = codeBField;
                _typeField = typeField;
            }

            public override string Text
            {
                get
                {
                    // Worked out from the current field values on every read, so the text follows
                    // changes made through the underlying fields.
                    if (_typeField.Value == global::TALVINOR.RadioFeatures.Consts.QU_CALLFORMAT_Lov.LONG_TONE.Key)
                    {
                        return RFResourceRepository.RFResources.ResourceManager.GetString(_codeAField.Value);
                    }
                    else
                    {
                        return RFResourceRepository.RFResources.ResourceManager.GetString(_codeAField.Value) + "-" + RFResourceRepository.RFResources.ResourceManager.GetString(_codeBField.Value);
                    }
                }

                set
                {
                    // Parses typed text back into codes. Empty text, text with more than one dash,
                    // or a code that matches no translated choice leaves the fields unchanged.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return;
                    }

                    // Example: "X - Y" splits into "X " and " Y", which trim to "X" and "Y";
                    // "X-Y-Z" gives three parts and is ignored.
                    string[] valuePair = value.Split('-');
                    if (valuePair.Length > 2)
                    {
                        return;
                    }

                    // A single code sets code A and switches the format to long tone inside
                    // DoModifyBlValue, and code B keeps its old value.
                    if (valuePair.Length == 1)
                    {
                        string codeA = valuePair[0].Trim();
                        string toneAValue = FindMatchValue(_codeAField.ValueChoiceMap, codeA);
                        if (toneAValue != null)
                        {
                            DoModifyBlValue(() =>
                            {
                                _codeAField.Value = toneAValue;
                                _typeField.Value = global::TALVINOR.RadioFeatures.Consts.QU_CALLFORMAT_Lov.LONG_TONE.Key;
                            }, false);
                        }
                    }
                    else
                    {
                        string codeA = valuePair[0].Trim();
                        string codeB = valuePair[1].Trim();

                        string toneAValue = FindMatchValue(_codeAField.ValueChoiceMap, codeA);
                        string toneBValue = FindMatchValue(_codeBField.ValueChoiceMap, codeB);

                        // Both codes must match before anything is written, so a pair with one
                        // unknown code changes nothing. After that the format becomes two tone.
                        if (toneAValue != null && toneBValue != null)
                        {
                            _codeAField.Value = toneAValue;
                            _codeBField.Value = toneBValue;
                            _typeField.Value = global::TALVINOR.RadioFeatures.Consts.QU_CALLFORMAT_Lov.TWO_TONE.Key;
                        }
                    }
                }
            }

            /// <summary>
            /// The same seven-character limit as the GUI info from BuildQcIICallIdGuiInfo.
            /// </summary>
            public override int MaxLength
            {
                get { return 7; }
            }

            private GuiFieldInfo guiFieldInfo;

            public GuiFieldInfo GuiFieldInfo
            {
                get
                {
                    // Built on first read and reused for later reads of this field.
                    if (guiFieldInfo == null)
                    {
                        guiFieldInfo = BuildQcIICallIdGuiInfo();
                    }
                    return guiFieldInfo;
                }
            }

            /// <summary>
            /// Matches by translated text: each choice name is looked up in the resources and
            /// compared with the typed code by exact, case-sensitive string equality. The first
            /// match returns the choice name, which is the value assigned back to the list field.
            /// No match returns null.
            /// </summary>
            private static string FindMatchValue(IList<KeyValuePair<int, ValueChoiceInfo>> choiceMap, string codeA)
            {
                string fieldValue = null;
                foreach (var i in choiceMap)
                {
                    string choiceValue = RFResourceRepository.RFResources.ResourceManager.GetString(i.Value.Name);
                    if (choiceValue == codeA)
                    {
                        fieldValue = i.Value.Name;
                        break;
                    }
                }
                return fieldValue;
            }

            public string ControlType
            {
                get
                {
                    return GuiFieldInfo.ControlType;
                }
            }
        }
    }
}
