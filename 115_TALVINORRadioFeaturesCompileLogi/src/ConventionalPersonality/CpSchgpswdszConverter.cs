/*
 * Packs CP_SCHGPSWDSZ for EMERALD_DEVICES from one of two list fields, converting the value
 * through that source field's own choice map. Records where IsInCapmaxChannel holds and a DMR3
 * channel is selected use the channel's S1SCHGPSWDSZ. Other records use the sibling
 * CP_S1SCHGPSWDSZ, which CpS1Schgpswdszconverter unpacks from this field.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// 2017878-26060735-CP_SCHGPSWDSZ
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SCHGPSWDSZ.ElementName, ProductFamily.EMERALD_DEVICES)]
    public class CpSchgpswdszConverter : CPListConverter
    {
        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            var parent = dlField.Parent.Cast<IRecord>();
            IRecord sitesetchann = null;
            if (dlField.IsInCapmaxChannel())
            {
                // A null SelRecord leaves sitesetchann null, and the sibling path below applies.
                sitesetchann = parent.GetFieldNotNull<IRefField>(BlElementsConst.DMR3_CHANNELS.ElementName).SelRecord;
            }

            if (sitesetchann != null)
            {
                var sch = sitesetchann.GetFieldNotNull<IListField>(BlElementsConst.DMR3Channel.S1SCHGPSWDSZ);
                // The channel field's current string is mapped to its packed number through that
                // field's own choice map.
                dlField.CPValue = this.GetCPValueFromChoiceMap(sch, sch.Value);
                return;
            }

            // Without a selected channel, the sibling supplies the value, so a record with an
            // empty DMR3_CHANNELS reference also ends here.
            var sFmRef = dlField.Cast<IListField>().GetSiblingNotNull<IListField>(BlElementsConst.CP_S1SCHGPSWDSZ.ElementName);
            dlField.CPValue = this.GetCPValueFromChoiceMap(sFmRef, sFmRef.Value);
        }
    }
}
