/*
 * On unpack, rebuilds the RC_GUITPT list choice from the two stored flags RC_ANLGTPTEN and
 * RC_TPTEN; the list field itself packs nothing here.
 */
using System;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     GUI&CP transformation for RC_GUITPT (ListField)
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_GUITPT",
        ProductFamily.PremierRs | ProductFamily.IPXB | ProductFamily.Mtp | ProductFamily.Mxx)]
    public class RcGuitptConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// Convert and write CP level value to GUI level.
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            var channelDataTpt = dlField.GetSiblingNotNull<IBoolField>("RC_TPTEN");
            var analogTpt = dlField.GetSiblingNotNull<IBoolField>("RC_ANLGTPTEN");
            // The analog flag is bit 1 and the channel-data flag is bit 0, so analog on with
            // channel data off gives 2, and both on gives 3.
            var guiTpt = Convert.ToInt32(analogTpt.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) * 2
                + Convert.ToInt32(channelDataTpt.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);
            var targetField = dlField.Cast<IListField>();
            // That number is looked up as a CP key in the list's choice map to get the displayed
            // string.
            targetField.Value = targetField.ValueChoiceMap.FindStringValueByCPValue(guiTpt);
        }
    }
}
