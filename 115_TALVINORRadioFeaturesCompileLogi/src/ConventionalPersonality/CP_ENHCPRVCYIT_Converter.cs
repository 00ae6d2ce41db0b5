using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Shared unpacking for privacy references: NONE is used when the personality type does not
    /// support privacy, or when the reference cannot be resolved.
    /// </summary>
    public class PrivacyAlias_Converter : BLRefFieldConverter
    {
        public override void UnPack(IField dlField)
        {
            bool isEnabled = FieldValueRelatedUtil.ChannelField_Applicable(dlField, new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING });
            IRefField artifact = dlField as IRefField;
            ReferenceValue refValue = artifact.CPValue as ReferenceValue;
            // The applicability test runs before the resolve status is read, so channels without
            // privacy get NONE whatever refValue holds.
            if (!isEnabled)
            {
                artifact.Value = CP_ENHCPRVCYIT_Lov.NONE.Key;
                return;
            }
            if (refValue.ResolveStatus == ResolvedStatus.NetRefMissingVal)
            {
                artifact.Value = CP_ENHCPRVCYIT_Lov.NONE.Key;
                return;
            }
            // Only an applicable, resolved reference reaches the normal reference unpacking.
            Unpack(artifact, artifact.CPValue);
        }
    }

    /// <summary>
    /// For this family the privacy index is always packed as NONE, whatever the user selected.
    /// </summary>
    [BLValueConverterAttribute("ConventionalPersonality", "CP_ENHCPRVCYIT", ProductFamily.StudentLpgr, "")] // 48
    public class CP_ENHCPRVCYIT_Converter : PrivacyAlias_Converter
    {
        public override void Pack(IField dlField)
        {
            //HardCode:
            //For 13CPzSM56759c, value of privacy index was 0xFFFFFFFF, it was rejected by validation as there is no choice
            //But CPS should accept 0xFFFFFFFF, so just set value as None
            IRefField refField = ConvertTo<IRefField>(dlField);
            Pack(refField, CP_ENHCPRVCYIT_Lov.NONE.Key);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "CP_ENHCPRVCYIT", ProductFamily.Subscriber, "")] // 134
    public class CP_ENHCPRVCYIT_Subscriber_Converter : PrivacyAlias_Converter
    {
        /// <summary>
        /// For subscribers, a prepended reference on an applicable channel packs to the first
        /// enhanced privacy key in Security; otherwise the base packing runs.
        /// </summary>
        public override void Pack(IField dlField)
        {
            //HardCode:
            //For copy and paste, if privacy index is prepend, need to find the same CP_ENHCPRVCYIT in security
            //pcrsubseq, CR220312, all pers will pack again after security pack, so need to get privacy index not just for subscriber
            bool packed = false;
            IRefField refField = ConvertTo<IRefField>(dlField);
            if (refField.IsValuePrepend)
            {
                bool isEnabled = FieldValueRelatedUtil.ChannelField_Applicable(dlField, new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING });

                if (isEnabled)
                {
                    // This assumes Security holds at least one record, because [0] is taken before
                    // the null check.
                    IRecord record = refField.GetRecSetOfTopLevel("Security")[0];
                    if (record != null)
                    {
                        var enhPrivacy = record.GetChild("EnhancedPrivacyKeys") as IRecSet;
                        if (enhPrivacy != null)
                        {
                            // An empty key set leaves packed false, so the base packing handles
                            // the field.
                            if (enhPrivacy.TotalNum > 0)
                            {
                                Pack(refField, enhPrivacy[0]);
                                packed = true;
                            }
                        }
                    }
                }
            }
            if (!packed)
            {
                base.Pack(dlField);
            }
        }
    }
}
