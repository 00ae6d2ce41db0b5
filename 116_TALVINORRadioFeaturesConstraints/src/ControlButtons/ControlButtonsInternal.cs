/*
 * Keeps paired short-press and long-press button function fields consistent. A static table maps
 * each short-press field name to its long-press partner and back. EmergencyOnOrOff_ValueSetter
 * looks up the partner of the field it runs on and derives this field's value from the partner's.
 * Emergency on and off are split across the pair, channel up and down are mirrored, and voice
 * control activation on one side clears the other. Paired values left behind after the partner
 * changes are cleared. A separate rule makes SURC_VOLUMEBOOST editable unless the volume
 * second-click action is unassigned.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.ControlButtons
{
    [ConstraintSettingClass("ControlButtons", ConstraintLevel.Internal)]
    public static class ControlButtonsInternal
    {
        /// <summary>
        /// Two-way lookup from a button field name to the name of its opposite-press field; filled
        /// once by the static constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<string, string> _reverseNodeMapping;

        /// <summary>
        /// Registers 29 short/long pairs, giving 58 keys. Dictionary.Add throws on a duplicate key,
        /// so a name used in two pairs would make the type initializer fail and every rule in this
        /// class unusable.
        /// </summary>
        static ControlButtonsInternal()
        {
            _reverseNodeMapping = new Dictionary<string, string>();
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCYORGBTNSHORT, CONSTCONSTANTS.CBP_ACCYORGBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_TOPBTNSHORT, CONSTCONSTANTS.CBP_TOPBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBP_ACCYORGBTNSHORT, CONSTCONSTANTS.TBP_ACCYORGBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBP_TOPBTNSHORT, CONSTCONSTANTS.TBP_TOPBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_ACCYNODOTBTNSHORT, CONSTCONSTANTS.TBM_ACCYNODOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_ACCY1DOTBTNSHORT, CONSTCONSTANTS.TBM_ACCY1DOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_ACCY2DOTBTNSHORT, CONSTCONSTANTS.TBM_ACCY2DOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_P4BTNSHORT, CONSTCONSTANTS.TBM_P4BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_P3BTNSHORT, CONSTCONSTANTS.TBM_P3BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_P2BTNSHORT, CONSTCONSTANTS.TBM_P2BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.TBM_P1BTNSHORT, CONSTCONSTANTS.TBM_P1BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCYNODOTBTNSHORT, CONSTCONSTANTS.CBP_ACCYNODOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCY1DOTBTNSHORT, CONSTCONSTANTS.CBP_ACCY1DOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCY2DOTBTNSHORT, CONSTCONSTANTS.CBP_ACCY2DOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_ACCYNODOTBTNSHORT, CONSTCONSTANTS.CBM_ACCYNODOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_ACCY1DOTBTNSHORT, CONSTCONSTANTS.CBM_ACCY1DOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_ACCY2DOTBTNSHORT, CONSTCONSTANTS.CBM_ACCY2DOTBTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_P4BTNSHORT, CONSTCONSTANTS.CBM_P4BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_P3BTNSHORT, CONSTCONSTANTS.CBM_P3BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_P2BTNSHORT, CONSTCONSTANTS.CBM_P2BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBM_P1BTNSHORT, CONSTCONSTANTS.CBM_P1BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_F2BTNSHORT, CONSTCONSTANTS.CBP_F2BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_F1BTNSHORT, CONSTCONSTANTS.CBP_F1BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_S3BTNSHORT, CONSTCONSTANTS.CBP_S3BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_S2BTNSHORT, CONSTCONSTANTS.CBP_S2BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_S1BTNSHORT, CONSTCONSTANTS.CBP_S1BTNLONG);
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCESSORY3DOTSHORTPRESSFUNCTION, CONSTCONSTANTS.CBP_ACCESSORY3DOTLONGPRESSFUNCTION);
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION, CONSTCONSTANTS.CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION);
            AddFieldToMapping(CONSTCONSTANTS.CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION, CONSTCONSTANTS.CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION);
        }

        /// <summary>
        /// Adds both directions so the setter can find the partner whether it runs on the
        /// short-press field or the long-press field.
        /// </summary>
        private static void AddFieldToMapping(string shortPress, string longPress)
        {
            _reverseNodeMapping.Add(shortPress, longPress);
            _reverseNodeMapping.Add(longPress, shortPress);
        }

        /// <summary>
        /// Every field this setter is registered on has an entry in the mapping. A field added here
        /// without a matching AddFieldToMapping call would make the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_TOPBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_TOPBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_F1BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_F1BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_F2BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_F2BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_S1BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_S1BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_S2BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_S2BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_S3BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_S3BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P1BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P1BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P2BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P2BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P3BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P3BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P4BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_P4BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCYORGBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCYORGBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCYNODOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCYNODOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCY1DOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCY1DOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCY2DOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCY2DOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCESSORY3DOTSHORTPRESSFUNCTION)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCESSORY3DOTLONGPRESSFUNCTION)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_ACCYNODOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_ACCYNODOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_ACCY1DOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_ACCY1DOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_ACCY2DOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.CBM_ACCY2DOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBP_TOPBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBP_TOPBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P1BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P1BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P2BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P2BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P3BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P3BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P4BTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_P4BTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBP_ACCYORGBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBP_ACCYORGBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_ACCYNODOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_ACCYNODOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_ACCY1DOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_ACCY1DOTBTNLONG)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_ACCY2DOTBTNSHORT)]
        [HostNode(ProgramModes.All, ConstraintType.PassiveValueSetter, CONSTCONSTANTS.TBM_ACCY2DOTBTNLONG)]
        public static void EmergencyOnOrOff_ValueSetter(INode self)
        {
            // The partner is a sibling in the same record, found by name through the mapping.
            IListField modePairNode = self.GetSiblingNotNull<IListField>(_reverseNodeMapping[self.Name]);
            IListField editedNode = self.Cast<IListField>();
            // originalValue is kept for the default branch and the final comparison; newValue
            // starts equal to it, so cases that set nothing leave the field as it is.
            string originalValue = editedNode.Value;
            string newValue = originalValue;

            // The decision uses the partner's current value; this field's own value matters only
            // in the default branch.
            switch (modePairNode.Value)
            {
                // Emergency on and off are complementary. For example, with the short press set to
                // EMERGENCYON and the long press UNASSIGNED, running on the long press turns it
                // into EMERGENCYOFF.
                case "EMERGENCYON":
                    newValue = "EMERGENCYOFF";
                    break;
                case "EMERGENCYOFF":
                    newValue = "EMERGENCYON";
                    break;
                // Channel up and down are mirrored rather than split, so both presses carry the
                // same channel direction.
                case "CHANNELUP":
                    newValue = "CHANNELUP";
                    break;
                case "CHANNELDOWN":
                    newValue = "CHANNELDOWN";
                    break;
                // Voice control activation on the partner sets this field to UNASSIGNED, whatever
                // it held.
                case "VOICECONTROLACTIVATION":
                    newValue = "UNASSIGNED";
                    break;
                // The partner holds some other function, so values that only make sense as part of
                // a pair are cleared. For example, after the short press changes from EMERGENCYON
                // to another function, the long press still holding EMERGENCYOFF lands here and
                // becomes UNASSIGNED.
                default:
                    // VOICECONTROLACTIVATION stays only while the partner is UNASSIGNED; any other
                    // partner value clears it. Any value not listed here is kept.
                    if (originalValue == "EMERGENCYON" ||
                        originalValue == "EMERGENCYOFF" ||
                        originalValue == "CHANNELUP" ||
                        originalValue == "CHANNELDOWN" ||
                        (originalValue == "VOICECONTROLACTIVATION" && modePairNode.Value != "UNASSIGNED"))
                    {
                        newValue = "UNASSIGNED";
                    }
                    break;
            }

            // The field is written only when the derived value differs, so an unchanged field is
            // not reassigned.
            if (originalValue.NotEqualsOrdinal(newValue))
            {
                editedNode.Value = newValue;
            }
        }

        /// <summary>
        /// SURC_VOLUMEBOOST
        /// Editable(updated when CBP_VOLUME2NDCLICKACTION value changed)
        ///   “SURC_VOLUMEBOOST” edit box is editable unless "CBP_VOLUME2NDCLICKACTION" in Control Button group is “Unassigned”
        /// </summary>
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.SURC_VOLUMEBOOST)]
        public static bool SURC_VOLUMEBOOST_Editable(INode self)
        {
            // Reads the sibling CBP_VOLUME2NDCLICKACTION list field of the same record.
            IListField node = self.GetSiblingNotNull<IListField>(CONSTCONSTANTS.CBP_VOLUME2NDCLICKACTION);
            // The local holds the UNASSIGNED entry of the second-click action list of values; its
            // Key is what the field's Value is compared against.
            KeyValuePair<string, int?> emergencyAlarm = Consts.CBP_VOLUME2NDCLICKACTION_Lov.UNASSIGNED;
            // The boost is editable for every second-click action except UNASSIGNED.
            return node.Value.NotEqualsOrdinal(emergencyAlarm.Key);
        }
    }
}
