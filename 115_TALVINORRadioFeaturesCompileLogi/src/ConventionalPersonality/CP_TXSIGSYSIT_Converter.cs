/*
 * One converter serves both the TX and RX signaling system reference fields. Pack checks the
 * sibling CP_PERSTYPE. For any of the nine listed personality types, the reference is forced to
 * the first SignalingSystems record. For any other type, BLRefFieldConverter packs the user's
 * selection. UnPack is inherited.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_TXSIGSYSIT", ProductFamily.Subscriber | ProductFamily.StudentLpgr, "")]
    [BLValueConverterAttribute("ConventionalPersonality", "CP_RXSIGSYSIT", ProductFamily.Subscriber | ProductFamily.StudentLpgr, "")]
    public class CP_TXSIGSYSIT_Converter : BLRefFieldConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refField = ConvertTo<IRefField>(dlField);
            // The whole top-level set is fetched, but only index 0 is used, so the set must be
            // non-empty for the listed types.
            IRecSet signalSys = dlField.GetRecSetOfTopLevel("SignalingSystems");
            IListField persTypeField = dlField.GetSibling("CP_PERSTYPE") as IListField;
            if (persTypeField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.DMM.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key
                || persTypeField.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                // For these personality types, the stored selection is overridden and not
                // consulted.
                Pack(refField, signalSys[0]);
            }
            else
            {
                // Other personality types keep whatever record the user referenced.
                base.Pack(dlField);
            }
        }
    }
}
