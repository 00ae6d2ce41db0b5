/*
 * Through the ConcatWith string-field base converters, unpack joins RAI_MAJSECVERS, RAI_MIDSECVERS
 * and RAI_MINSECVERS into RAI_APVN with '.'. Pack gives each section field its position in
 * RAI_APVN: 0 for major, 1 for middle and 2 for minor. The separator, field names and positions
 * must stay in step between the unpack converter and the three pack converters.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //RAI-MajSecVers: Major Section of Version field. (From APVN.MajSecVers)
    //RAI-MidSecVers: Middle Section of Version field. (From APVN.MidSecVers)
    //RAI-MinSecVers: Minor Section of Version field. (From APVN.MinSecVers)
    //RAI-APVN: Radio's application software version number (Major.Middle.Minor)

    [BLValueConverter("GeneralSettings", "RAI_APVN", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RAI_APVN_Converter_Trunking3600 : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        /// <summary>
        /// The name order here must match the indexes 0, 1 and 2 that the section converters pass.
        /// </summary>
        public RAI_APVN_Converter_Trunking3600()
            : base('.', new string[] {"RAI_MAJSECVERS",
                "RAI_MIDSECVERS",
                "RAI_MINSECVERS"
            })
        {
        }
    }

    [BLValueConverter("GeneralSettings", "RAI_MAJSECVERS", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RAI_MAJSECVERS_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RAI_MAJSECVERS_Converter() : base("RAI_APVN", '.', 0)
        {
        }
    }

    [BLValueConverter("GeneralSettings", "RAI_MIDSECVERS", ProductFamily.CAPACITY_PLUS_MULTI, "")]

    public class RAI_MIDSECVERS_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RAI_MIDSECVERS_Converter() : base("RAI_APVN", '.', 1)
        {
        }
    }

    [BLValueConverter("GeneralSettings", "RAI_MINSECVERS", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RAI_MINSECVERS_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RAI_MINSECVERS_Converter() : base("RAI_APVN", '.', 2)
        {
        }
    }
}
