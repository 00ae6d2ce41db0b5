/*
 * Joins the four integer fields NETSET_RDIPADDR0 to NETSET_RDIPADDR3 into the dotted address field
 * NETSET_RDIPADDR_CPS with the shared unpack-only concatenating converter. It passes '.', a true
 * flag and "Radios", and the part order sets the octet order. EnabledInRM is false.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Network", "NETSET_RDIPADDR_CPS", ProductFamily.AstroSpectra, "", EnabledInRM = false)]
    public class NETSET_RDIPADDR_CPS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public NETSET_RDIPADDR_CPS_Converter()
            : base('.', true, "Radios", "NETSET_RDIPADDR0", "NETSET_RDIPADDR1", "NETSET_RDIPADDR2", "NETSET_RDIPADDR3")
        {
        }
    }
}
