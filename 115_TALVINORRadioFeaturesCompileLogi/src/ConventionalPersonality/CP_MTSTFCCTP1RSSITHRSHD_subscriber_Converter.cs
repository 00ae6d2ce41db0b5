/*
 * Packs the subscriber-group field CP_MTSTFCCTP1RSSITHRSHD from its sibling
 * CP_MTSTFCCTP1RSSITHRSHD_SUBS rather than from its own value. It unpacks from its own codeplug
 * value. Both directions use the 130 offset.
 */
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Conevrter for CP_MTSTFCCTP1RSSITHRSHD subscriber product
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_MTSTFCCTP1RSSITHRSHD", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.SUBSCRIBERGROUP)]
    public class CP_MTSTFCCTP1RSSITHRSHD_subscriber_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // The converted result is discarded; the call only holds the field to the integer type
            // before it is written.
            this.ConvertTo<IIntegerField>(dlField);
            IIntegerField dlFieldOfAnother = dlField.GetSibling("CP_MTSTFCCTP1RSSITHRSHD_SUBS") as IIntegerField;
            // A sibling value of -90 gives codeplug 40, which UnPack turns back into -90.
            dlField.CPValue = dlFieldOfAnother.Value + 130;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);
            field.Value = System.Convert.ToInt32(field.CPValue, NumberFormatInfo.InvariantInfo) - 130;
        }
    }
}
