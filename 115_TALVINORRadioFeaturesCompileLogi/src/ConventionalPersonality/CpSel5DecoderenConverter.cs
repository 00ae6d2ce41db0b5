/*
 * Packs CP_SEL5DECODEREN for ProductFamily.APX_4000Q, APX_6500, APX_7000 and APX_N70 as a bit mask
 * of the decoder definitions selected by the record. Only records where IsIn5ToneChannel holds are
 * scanned, and all other records pack 0.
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
    /// CP_SEL5DECODEREN convert.
    /// 2017878-43683680-CP_SEL5DECODEREN
    /// 2017878-38512734-CP_SEL5DECODEREN
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SEL5DECODEREN.ElementName, ProductFamily.APX_4000Q | ProductFamily.APX_6500 | ProductFamily.APX_7000 | ProductFamily.APX_N70)]
    public class CpSel5DecoderenConverter : CPIntegerConverter
    {
        /// <summary>
        /// CP_SEL5DECODEREN Pack.
        /// </summary>
        /// <param name="dlField">The field instance</param>
        public override void Pack(IField dlField)
        {
            int val = 0;
            if (dlField.IsIn5ToneChannel())
            {
                var decodereflist = dlField.GetSiblingNotNull<IRecSet>(BlElementsConst.RSET_DECODERDEFINITIONSELECTIONS.ElementName);
                new System.Collections.Generic.List<IRecord>(decodereflist).ForEach(ref_record =>
                {
                    var ref_field = ref_record.GetFieldNotNull<IRefField>(BlElementsConst.REF_DECODERDEFINITIONREFERENCE.ElementName);
                    // A selection entry whose reference is empty adds no bit.
                    if (ref_field.SelRecord != null)
                    {
                        var selitem = ref_field.SelRecord.RecNum;
                        // Each selected definition sets the bit at its record number. References
                        // to records 0 and 2 give 1 | 4 = 5, and a definition selected twice still
                        // sets only one bit.
                        val |= 1 << selitem;
                    }
                });
            }

            // The value is assigned even when nothing was selected, so the field always gets a
            // value, with 0 as the default.
            dlField.CPValue = val;
        }
    }
}
