/*
 * Ties WNC_DEFAULTGATEWAY to four integer fields joined with '.', registered for TPLUS at version
 * 09.01.00. One unpack-only converter lists the four part names in order. Four pack-only
 * converters each name WNC_DEFAULTGATEWAY, the same separator and their own position. The list
 * order and the indices must agree, since index n refers to the name ending in n.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_DEFAULTGATEWAY_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The generic argument here is IIntegerField, unlike the date converters, which use
        /// IStrField.
        /// </summary>
        public WNC_DEFAULTGATEWAY_Converter()
            :
            base('.', new string[] {
                "WNC_DEFAULTGATEWAY0",
                "WNC_DEFAULTGATEWAY1",
                "WNC_DEFAULTGATEWAY2",
                "WNC_DEFAULTGATEWAY3" })
        { }
    }
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY0", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_DEFAULTGATEWAY0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 is the first name in the list above; the other three classes follow as 1, 2 and
        /// 3.
        /// </summary>
        public WNC_DEFAULTGATEWAY0_Converter() : base("WNC_DEFAULTGATEWAY", '.', 0) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY1", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_DEFAULTGATEWAY1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY1_Converter() : base("WNC_DEFAULTGATEWAY", '.', 1) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY2", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_DEFAULTGATEWAY2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY2_Converter() : base("WNC_DEFAULTGATEWAY", '.', 2) { }
    }
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY3", ProductFamily.TPLUS, Version = "09.01.00")]
    public class WNC_DEFAULTGATEWAY3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY3_Converter() : base("WNC_DEFAULTGATEWAY", '.', 3) { }
    }
}
