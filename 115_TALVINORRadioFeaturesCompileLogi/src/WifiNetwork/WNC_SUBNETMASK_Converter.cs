/*
 * Ties WNC_SUBNETMASK to four integer fields joined with '.', for TPLUS at version 09.01.00. One
 * unpack-only converter lists the parts in order, and four pack-only converters each name
 * WNC_SUBNETMASK, the '.' separator and a position. The index that each class passes must match
 * the place of its field in that list.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SUBNETMASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The order of this array is what gives indices 0 to 3 their meaning below.
        /// </summary>
        public WNC_SUBNETMASK_Converter()
            :
            base('.', new string[] {
                "WNC_SUBNETMASK0",
                "WNC_SUBNETMASK1",
                "WNC_SUBNETMASK2",
                "WNC_SUBNETMASK3" })
        { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK0", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SUBNETMASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK0_Converter() : base("WNC_SUBNETMASK", '.', 0) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK1", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SUBNETMASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK1_Converter() : base("WNC_SUBNETMASK", '.', 1) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK2", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SUBNETMASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 2 refers to WNC_SUBNETMASK2, the third name in the list.
        /// </summary>
        public WNC_SUBNETMASK2_Converter() : base("WNC_SUBNETMASK", '.', 2) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_SUBNETMASK3", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_SUBNETMASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK3_Converter() : base("WNC_SUBNETMASK", '.', 3) { }
    }
}
