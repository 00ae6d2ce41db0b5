/*
 * Ties WNC_SECONDARYDNSSERVER to four integer fields joined with '.', for TPLUS at version
 * 09.01.00. One unpack-only class lists the four part names, and four pack-only classes each point
 * back to WNC_SECONDARYDNSSERVER with the same separator and their position. Each index must equal
 * the place of its field in the list, since the name suffix and the index are kept equal by hand.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SECONDARYDNSSERVER_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The separator and the list must stay consistent with the '.' and the indices that the
        /// pack-only classes below pass.
        /// </summary>
        public WNC_SECONDARYDNSSERVER_Converter()
            :
            base('.', new string[] {
                "WNC_SECONDARYDNSSERVER0",
                "WNC_SECONDARYDNSSERVER1",
                "WNC_SECONDARYDNSSERVER2",
                "WNC_SECONDARYDNSSERVER3" })
        { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER0", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SECONDARYDNSSERVER0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER0_Converter() : base("WNC_SECONDARYDNSSERVER", '.', 0) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER1", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SECONDARYDNSSERVER1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER1_Converter() : base("WNC_SECONDARYDNSSERVER", '.', 1) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER2", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SECONDARYDNSSERVER2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER2_Converter() : base("WNC_SECONDARYDNSSERVER", '.', 2) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SECONDARYDNSSERVER3", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SECONDARYDNSSERVER3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 is the last of the four entries; no index 4 exists for this group.
        /// </summary>
        public WNC_SECONDARYDNSSERVER3_Converter() : base("WNC_SECONDARYDNSSERVER", '.', 3) { }
    }
}
