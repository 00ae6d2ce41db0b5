/*
 * Packs the integer BR_EMERALDREPEATERBASEUDPPORT from the site selected in the parent record's
 * CP_DMR3Sites reference, reading that site's SLIST_BASEUDPPORT; with no selection the
 * CPIntegerConverter base packs the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "BR_EMERALDREPEATERBASEUDPPORT", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class BR_EMERALDREPEATERBASEUDPPORT_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord cpEmerald = ((((INode)dlField).Parent as IRecord).GetField("CP_DMR3Sites") as IRefField).SelRecord;
            // No personality-type check is made here, so any selected site overrides the field's
            // own stored value.
            if (cpEmerald != null)
            {
                IIntegerField udpPort = cpEmerald.GetField("SLIST_BASEUDPPORT") as IIntegerField;

                dlField.CPValue = udpPort.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
