/*
 * Links RS_PROCID to eight sub-fields, for BPLUS only. On unpack, one converter hands the eight
 * names to its base to produce RS_PROCID. On pack, each sub-field has its own converter that names
 * RS_PROCID and a position. The names run from 01_00 to 02_03, but the positions are a flat 0 to
 * 7, so a name's position is (first number − 1) × 4 + second number. The list order in
 * RS_PROCID_Converter is what gives each position its meaning, so reordering the list shifts every
 * sub-field.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_PROCID", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID_Converter : ConcatedBytesString2Integer_UnpackOnlyConverter
    {
        /// <summary>
        /// The position in this array is the index that each pack-only class below passes;
        /// RS_PROCID01_00 comes first, hence 0.
        /// </summary>
        public RS_PROCID_Converter()
            : base(new string[] { 
            "RS_PROCID01_00" ,
            "RS_PROCID01_01",
            "RS_PROCID01_02",
            "RS_PROCID01_03",
            "RS_PROCID02_00",
            "RS_PROCID02_01",
            "RS_PROCID02_02",
            "RS_PROCID02_03",
            })
        { }

    }

    /// <summary>
    /// Each class of this kind differs only in its attribute field name and its index. Adding a
    /// sub-field needs both a new class and a matching entry in the list above.
    /// </summary>
    [BLValueConverter("Radios", "RS_PROCID01_00", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID01_00_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID01_00_Converter()
            : base("RS_PROCID", 0) { }

    }
    [BLValueConverter("Radios", "RS_PROCID01_01", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID01_01_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID01_01_Converter()
            : base("RS_PROCID", 1) { }

    }
    [BLValueConverter("Radios", "RS_PROCID01_02", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID01_02_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID01_02_Converter()
            : base("RS_PROCID", 2) { }

    }
    [BLValueConverter("Radios", "RS_PROCID01_03", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID01_03_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID01_03_Converter()
            : base("RS_PROCID", 3) { }

    }
    /// <summary>
    /// This is the first name of the second group: (2 − 1) × 4 + 0 = 4, which follows
    /// RS_PROCID01_03 at 3.
    /// </summary>
    [BLValueConverter("Radios", "RS_PROCID02_00", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID02_00_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID02_00_Converter()
            : base("RS_PROCID", 4) { }

    }
    [BLValueConverter("Radios", "RS_PROCID02_01", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID02_01_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID02_01_Converter()
            : base("RS_PROCID", 5) { }

    }
    [BLValueConverter("Radios", "RS_PROCID02_02", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID02_02_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID02_02_Converter()
            : base("RS_PROCID", 6) { }

    }
    /// <summary>
    /// This is the last entry: (2 − 1) × 4 + 3 = 7, the final index of the eight-name list.
    /// </summary>
    [BLValueConverter("Radios", "RS_PROCID02_03", ProductFamily.BPLUS, Version = "")]
    public class RS_PROCID02_03_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public RS_PROCID02_03_Converter()
            : base("RS_PROCID", 7) { }

    }
}
