/*
 * Supplies the passive value setter for the BR_MNOS list field of the Sites set, so the field's
 * value is always taken from the virtual radio options and never from what was there before.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Sites
{
    [ConstraintSettingClass("Sites", ConstraintLevel.External)]
    public static class SitesExternal
    {
        /// <summary>
        /// "BR_MNOS" field's Value Setter constraint
        /// </summary>
        /// <param name="self">
        /// the field node.
        /// </param>
        [ReferSetAttribute("VirtualRadioOptions")]
        [HostNode("PassiveValueSetter", "BR_MNOS")]
        public static void BR_MNOS_ValueSetter(INode self)
        {
            var node = self.Cast<IListField>();
            // When LcpExtendedEnabled is true the key STR_20 is written, otherwise STR_15.
            node.Value = FieldsHandlerCreatorExtension.CreateVirtualOptionsFields(self).LcpExtendedEnabled ? BR_MNOS_Lov.STR_20.Key : BR_MNOS_Lov.STR_15.Key;
        }   
    }
}
