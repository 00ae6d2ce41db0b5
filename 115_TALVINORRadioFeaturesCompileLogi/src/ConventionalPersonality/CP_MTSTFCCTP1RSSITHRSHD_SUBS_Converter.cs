/*
 * Gives the subscriber-group field CP_MTSTFCCTP1RSSITHRSHD_SUBS the same 130 offset as its sibling
 * CP_MTSTFCCTP1RSSITHRSHD. Pack stores its own value plus 130. UnPack ignores its own codeplug
 * value and shows the sibling's raw value minus 130, so after a read both fields show the same
 * number.
 */
using System;
using BL.Core.Interface;
using System.Globalization;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Conevrter for CP_MTSTFCCTP1RSSITHRSHD_SUBS.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_MTSTFCCTP1RSSITHRSHD_SUBS", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.SUBSCRIBERGROUP)]
    public class CP_MTSTFCCTP1RSSITHRSHD_SUBS_Converter : AbstractBLValueConverter
    {
        public CP_MTSTFCCTP1RSSITHRSHD_SUBS_Converter()
        {
            // The own-value check is turned off because UnPack takes its input from the sibling's
            // codeplug value.
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);
            field.CPValue = field.Value + 130;
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            IIntegerField  field = this.ConvertTo<IIntegerField>(dlField);
            IIntegerField  fieldOld = dlField.GetSibling("CP_MTSTFCCTP1RSSITHRSHD") as IIntegerField;
            // A sibling raw value of 40 yields -90 here.
            field.Value = Convert.ToInt32(fieldOld.CPValue, NumberFormatInfo.InvariantInfo) - 130;
        }
    }
}
