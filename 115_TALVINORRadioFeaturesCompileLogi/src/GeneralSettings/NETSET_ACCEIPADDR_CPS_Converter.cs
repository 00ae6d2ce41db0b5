/*
 * Builds the dotted IP address field NETSET_ACCEIPADDR_CPS from the four integer fields
 * NETSET_ACCEIPADDR0 to NETSET_ACCEIPADDR3 through the shared ConcatWith_UnpackOnlyConverter. The
 * base receives '.' as the separator, a true flag, the "Radios" set name and the part fields in
 * order. The registration sets EnabledInRM to false.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Network", "NETSET_ACCEIPADDR_CPS", ProductFamily.AstroSpectra, "", EnabledInRM = false)]
    public class NETSET_ACCEIPADDR_CPS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public NETSET_ACCEIPADDR_CPS_Converter()
            : base('.', true, "Radios", "NETSET_ACCEIPADDR0", "NETSET_ACCEIPADDR1", "NETSET_ACCEIPADDR2", "NETSET_ACCEIPADDR3")
        {
        }
    }
}
