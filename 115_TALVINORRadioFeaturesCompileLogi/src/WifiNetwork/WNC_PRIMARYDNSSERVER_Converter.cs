/*
 * Ties WNC_PRIMARYDNSSERVER to four integer fields joined with '.', for TPLUS at version 09.01.00.
 * The unpack-only converter names the four parts in order. Each pack-only converter names
 * WNC_PRIMARYDNSSERVER, the '.' separator and a position. Renaming or reordering a part requires
 * changing both its list entry and the matching class's index.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_PRIMARYDNSSERVER_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The array order defines positions 0 to 3, which the four classes below rely on.
        /// </summary>
        public WNC_PRIMARYDNSSERVER_Converter()
            :
            base('.', new string[] {
                "WNC_PRIMARYDNSSERVER0",
                "WNC_PRIMARYDNSSERVER1",
                "WNC_PRIMARYDNSSERVER2",
                "WNC_PRIMARYDNSSERVER3" })
        { }
    }
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER0", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_PRIMARYDNSSERVER0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER0_Converter() : base("WNC_PRIMARYDNSSERVER", '.', 0) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER1", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_PRIMARYDNSSERVER1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER1_Converter() : base("WNC_PRIMARYDNSSERVER", '.', 1) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER2", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_PRIMARYDNSSERVER2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 2 refers to WNC_PRIMARYDNSSERVER2, the third list entry.
        /// </summary>
        public WNC_PRIMARYDNSSERVER2_Converter() : base("WNC_PRIMARYDNSSERVER", '.', 2) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER3", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_PRIMARYDNSSERVER3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER3_Converter() : base("WNC_PRIMARYDNSSERVER", '.', 3) { }
    }
}
