/*
 * Keeps the short-press and long-press assignments of each programmable button in step for the
 * emergency and channel actions. Every hosted field is one half of a short/long pair, registered
 * in _reverseNodeMapping by the static constructor. When the setter runs for a field, it reads the
 * field's partner through that map and adjusts the field itself. EMERGENCYON on one side forces
 * EMERGENCYOFF on the other and the reverse, while CHANNELUP and CHANNELDOWN are copied unchanged.
 * If the partner holds none of these four values, a leftover one of them in this field is cleared
 * to UNASSIGNED.
 */
using BL.Core.Interface;
using System.Collections.Generic;
using TALVINOR.RadioFeatures.Constraints.ControlButtons;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ControlButtons
{
    #region ControlButtons Set
    [ConstraintSettingClass(ControlButtons.CONSTRL_BTNS, ConstraintLevel.ApplicationField)]
    public static class ControlButtons_Internal
    {
        #region EmergencyOnOrOff

        /// <summary>
        /// 1.CBP_TOPBTNSHORT should update CBP_TOPBTNLONG when changed value to EmergencyOn/EmergencyOff
        /// 2.CBP_TOPBTNLONG should update CBP_TOPBTNSHORT when changed value to EmergencyOn/EmergencyOff
        /// </summary>
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_TOPBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_TOPBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_F1BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_F1BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_F2BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_F2BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_S1BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_S1BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_S2BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_S2BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_S3BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_S3BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P1BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P1BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P2BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P2BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P3BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P3BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P4BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_P4BTNLONG.Id)]
        
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCYORGBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCYORGBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCYNODOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCYNODOTBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCY1DOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCY1DOTBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCY2DOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBP_ACCY2DOTBTNLONG.Id)]

        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_ACCYNODOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_ACCYNODOTBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_ACCY1DOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_ACCY1DOTBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_ACCY2DOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, CBM_ACCY2DOTBTNLONG.Id)]

        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBP_TOPBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBP_TOPBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P1BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P1BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P2BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P2BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P3BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P3BTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P4BTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_P4BTNLONG.Id)]

        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBP_ACCYORGBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBP_ACCYORGBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_ACCYNODOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_ACCYNODOTBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_ACCY1DOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_ACCY1DOTBTNLONG.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_ACCY2DOTBTNSHORT.Id)]
        [HostNode(ControlButtons.PASSIVE_VALUE_SETTER, TBM_ACCY2DOTBTNLONG.Id)]
        public static void EmergencyOnOrOff_ValueSetter(INode self)
        {
            // The map is keyed by field id, but the lookup uses the node's Name, so the two must
            // agree. A name missing from the map makes the indexer throw KeyNotFoundException;
            // hosting a new field without registering its pair in the static constructor leads
            // there.
            IListField pairNode = self.GetSibling(_reverseNodeMapping[self.Name]) as IListField;
            // Both the field and its partner are treated as list fields holding
            // EmergencyOnOrOff_Lov values.
            IListField thisNode = self as IListField;
            // The partner's value decides this field's new value. This field's current value only
            // matters in the default branch.
            switch (pairNode.Value)
            {
                // Emergency on and off are complementary: with the partner on EMERGENCYON, this
                // field becomes EMERGENCYOFF. So a short press set to EMERGENCYON ends up paired
                // with a long press of EMERGENCYOFF. Writing only when the value differs leaves a
                // field that is already in step untouched.
                case EmergencyOnOrOff_Lov.EMERGENCYON:
                    if (thisNode.Value != EmergencyOnOrOff_Lov.EMERGENCYOFF)
                    {
                        thisNode.Value = EmergencyOnOrOff_Lov.EMERGENCYOFF;
                    }
                    break;
                // This mirrors the case above: a partner on EMERGENCYOFF makes this field
                // EMERGENCYON.
                case EmergencyOnOrOff_Lov.EMERGENCYOFF:
                    if (thisNode.Value != EmergencyOnOrOff_Lov.EMERGENCYON)
                    {
                        thisNode.Value = EmergencyOnOrOff_Lov.EMERGENCYON;
                    }
                    break;
                // Channel steps are copied rather than swapped, so both presses of the button end
                // up with CHANNELUP.
                case EmergencyOnOrOff_Lov.CHANNELUP:
                    if (thisNode.Value != EmergencyOnOrOff_Lov.CHANNELUP)
                    {
                        thisNode.Value = EmergencyOnOrOff_Lov.CHANNELUP;
                    }
                    break;
                // CHANNELDOWN is copied the same way, giving both presses the same action.
                case EmergencyOnOrOff_Lov.CHANNELDOWN:
                    if (thisNode.Value != EmergencyOnOrOff_Lov.CHANNELDOWN)
                    {
                        thisNode.Value = EmergencyOnOrOff_Lov.CHANNELDOWN;
                    }
                    break;
                default:
                    // Here the partner holds none of the four linked values. If this field holds
                    // one of them, it is cleared; for example, when the partner moves from
                    // EMERGENCYON to an unrelated action, this field drops its EMERGENCYOFF. Any
                    // unrelated value in this field is kept, so two independent actions can
                    // coexist on one button.
                    if ((thisNode.Value == EmergencyOnOrOff_Lov.EMERGENCYON) ||
                        (thisNode.Value == EmergencyOnOrOff_Lov.EMERGENCYOFF) ||
                        (thisNode.Value == EmergencyOnOrOff_Lov.CHANNELUP) ||
                        (thisNode.Value == EmergencyOnOrOff_Lov.CHANNELDOWN))
                    {
                        // UNASSIGNED is not one of the four linked values. When the partner is
                        // next evaluated, it also falls into the default branch, and its own
                        // unrelated value stays as it is.
                        thisNode.Value = EmergencyOnOrOff_Lov.UNASSIGNED;
                    }
                    break;
            }
        }

        /// <summary>
        /// Dictionary used for store Long->Short, Short->Long mappings
        /// </summary>
        private static Dictionary<string, string> _reverseNodeMapping = new Dictionary<string, string>();
        /// <summary>
        /// Runs once before the class is first used, after the _reverseNodeMapping initializer, so
        /// the dictionary already exists when pairs are added. Every short/long field hosted by the
        /// setter must be registered here. The pairs cover the CBP, CBM, TBP and TBM button groups.
        /// </summary>
        static ControlButtons_Internal()
        {
            AddFieldToMapping(CBP_ACCYORGBTNSHORT.Id, CBP_ACCYORGBTNLONG.Id);
            AddFieldToMapping(CBP_TOPBTNSHORT.Id, CBP_TOPBTNLONG.Id);
            AddFieldToMapping(TBP_ACCYORGBTNSHORT.Id, TBP_ACCYORGBTNLONG.Id);
            AddFieldToMapping(TBP_TOPBTNSHORT.Id, TBP_TOPBTNLONG.Id);

            AddFieldToMapping(TBM_ACCYNODOTBTNSHORT.Id, TBM_ACCYNODOTBTNLONG.Id);
            AddFieldToMapping(TBM_ACCY1DOTBTNSHORT.Id, TBM_ACCY1DOTBTNLONG.Id);
            AddFieldToMapping(TBM_ACCY2DOTBTNSHORT.Id, TBM_ACCY2DOTBTNLONG.Id);
            AddFieldToMapping(TBM_P4BTNSHORT.Id, TBM_P4BTNLONG.Id);
            AddFieldToMapping(TBM_P3BTNSHORT.Id, TBM_P3BTNLONG.Id);
            AddFieldToMapping(TBM_P2BTNSHORT.Id, TBM_P2BTNLONG.Id);
            AddFieldToMapping(TBM_P1BTNSHORT.Id, TBM_P1BTNLONG.Id);

            AddFieldToMapping(CBP_ACCYNODOTBTNSHORT.Id, CBP_ACCYNODOTBTNLONG.Id);
            AddFieldToMapping(CBP_ACCY1DOTBTNSHORT.Id, CBP_ACCY1DOTBTNLONG.Id);
            AddFieldToMapping(CBP_ACCY2DOTBTNSHORT.Id, CBP_ACCY2DOTBTNLONG.Id);

            AddFieldToMapping(CBM_ACCYNODOTBTNSHORT.Id, CBM_ACCYNODOTBTNLONG.Id);
            AddFieldToMapping(CBM_ACCY1DOTBTNSHORT.Id, CBM_ACCY1DOTBTNLONG.Id);
            AddFieldToMapping(CBM_ACCY2DOTBTNSHORT.Id, CBM_ACCY2DOTBTNLONG.Id);

            AddFieldToMapping(CBM_P4BTNSHORT.Id, CBM_P4BTNLONG.Id);
            AddFieldToMapping(CBM_P3BTNSHORT.Id, CBM_P3BTNLONG.Id);
            AddFieldToMapping(CBM_P2BTNSHORT.Id, CBM_P2BTNLONG.Id);
            AddFieldToMapping(CBM_P1BTNSHORT.Id, CBM_P1BTNLONG.Id);

            AddFieldToMapping(CBP_F2BTNSHORT.Id, CBP_F2BTNLONG.Id);
            AddFieldToMapping(CBP_F1BTNSHORT.Id, CBP_F1BTNLONG.Id);
            AddFieldToMapping(CBP_S3BTNSHORT.Id, CBP_S3BTNLONG.Id);
            AddFieldToMapping(CBP_S2BTNSHORT.Id, CBP_S2BTNLONG.Id);
            AddFieldToMapping(CBP_S1BTNSHORT.Id, CBP_S1BTNLONG.Id);
        }

        /// <summary>
        /// Add the field name to the Mapping dictionary used by the code. The added pair also includes the reverse relationship
        /// </summary>
        /// <param name="shortPress">Full name of the Short Press field</param>
        /// <param name="longPress">Full name of the Long Press field</param>
        private static void AddFieldToMapping(string shortPress, string longPress)
        {
            // Registers both directions so the setter can find the partner from either field.
            // Dictionary.Add throws on a repeated key. Registering an id twice, or as both a short
            // and a long, therefore makes the static constructor fail, and later access throws
            // TypeInitializationException.
            _reverseNodeMapping.Add(shortPress, longPress);
            _reverseNodeMapping.Add(longPress, shortPress);
        }

        #endregion
    }
    #endregion
}
