/*
 * Ties WNC_STATICIPADDRESS to four integer fields joined with '.', registered for TPLUS at version
 * 09.01.00. The unpack-only converter gives the part names in order, and each pack-only converter
 * names WNC_STATICIPADDRESS, the '.' separator and its position. Position n in the list always
 * goes with the field whose name ends in n.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_STATICIPADDRESS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The four names here fix the positions 0 to 3 used by the classes below; a fifth name
        /// would need its own pack-only class.
        /// </summary>
        public WNC_STATICIPADDRESS_Converter()
            :
            base('.', new string[] {
                "WNC_STATICIPADDRESS0",
                "WNC_STATICIPADDRESS1",
                "WNC_STATICIPADDRESS2",
                "WNC_STATICIPADDRESS3" })
        { }
    }
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS0", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_STATICIPADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 is the first name in the list above.
        /// </summary>
        public WNC_STATICIPADDRESS0_Converter() : base("WNC_STATICIPADDRESS", '.', 0) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS1", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_STATICIPADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS1_Converter() : base("WNC_STATICIPADDRESS", '.', 1) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS2", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_STATICIPADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS2_Converter() : base("WNC_STATICIPADDRESS", '.', 2) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_STATICIPADDRESS3", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_STATICIPADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS3_Converter() : base("WNC_STATICIPADDRESS", '.', 3) { }
    }
}
