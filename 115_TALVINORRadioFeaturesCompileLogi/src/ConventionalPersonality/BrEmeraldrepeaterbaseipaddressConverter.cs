/*
 * Registered for BR_EMERALDREPEATERBASEIPADDRESS on the PCR families; it gives its base the '.'
 * separator and the four octet field names, which the octet converters fill on Pack.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Read-only BL Value converter for DMR repeaters base IP address: BR_EMERALDREPEATERBASEIPADDRESS.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS", ProductFamily.PCR | ProductFamily.PCR5_0, "")]
    public class BrEmeraldrepeaterbaseipaddressConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Name order matters: position n here matches the index n that octet converter n passes
        /// back when it falls back.
        /// </summary>
        public BrEmeraldrepeaterbaseipaddressConverter() : base('.',
            "BR_EMERALDREPEATERBASEIPADDRESS0",
            "BR_EMERALDREPEATERBASEIPADDRESS1",
            "BR_EMERALDREPEATERBASEIPADDRESS2",
            "BR_EMERALDREPEATERBASEIPADDRESS3")
        {
        }
    }
}
