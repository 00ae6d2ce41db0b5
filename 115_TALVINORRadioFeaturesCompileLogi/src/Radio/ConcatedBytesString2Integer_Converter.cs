/*
 * Maps the radio field FD_FLASHID onto part fields named FD_FLASHIDgg_pp, with group gg from 01 to
 * 04 and part pp from 00 to 03, by configuring two kinds of base converter. The two FD_FLASHID
 * converters pass their unpack-only base an ordered list of part-field names. Each part converter
 * passes its pack-only base the name FD_FLASHID and a zero-based position. That position equals
 * the part's place in the unpack lists and is computed as (group − 1) × 4 + part. Renaming,
 * reordering or adding a part therefore means changing both the list and the position.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Registered under the radios collection for FD_FLASHID on MATISSE. The same key is registered
    /// again below for PARIS, so the two classes differ only in product family and in how long
    /// their lists are.
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID",
                      ProductFamily.MATISSE)]
    public class FD_FLASHID_Mat_Converter : ConcatedBytesString2Integer_UnpackOnlyConverter
    {
        /// <summary>
        /// Lists 14 parts: all four parts of groups 01 to 03, plus 04_00 and 04_01. Positions
        /// therefore run from 0 to 13, and 04_02 and 04_03 are not included.
        /// </summary>
        public FD_FLASHID_Mat_Converter()
            : base(new string[]{"FD_FLASHID01_00",
                                "FD_FLASHID01_01",
                                "FD_FLASHID01_02",
                                "FD_FLASHID01_03",
                                "FD_FLASHID02_00",
                                "FD_FLASHID02_01",
                                "FD_FLASHID02_02",
                                "FD_FLASHID02_03",
                                "FD_FLASHID03_00",
                                "FD_FLASHID03_01",
                                "FD_FLASHID03_02",
                                "FD_FLASHID03_03",
                                "FD_FLASHID04_00",
                                "FD_FLASHID04_01"})
        {
        }
    }


    /// <summary>
    /// Uses the same collection and key as the MATISSE converter above, but is registered for
    /// PARIS.
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID",
                      ProductFamily.PARIS)]
    public class FD_FLASHID_Par_Converter : ConcatedBytesString2Integer_UnpackOnlyConverter
    {
        /// <summary>
        /// Lists all 16 parts, with groups 01 to 04 each holding parts 00 to 03, so positions run
        /// from 0 to 15.
        /// </summary>
        public FD_FLASHID_Par_Converter()
            : base(new string[]{"FD_FLASHID01_00",
                                "FD_FLASHID01_01",
                                "FD_FLASHID01_02",
                                "FD_FLASHID01_03",
                                "FD_FLASHID02_00",
                                "FD_FLASHID02_01",
                                "FD_FLASHID02_02",
                                "FD_FLASHID02_03",
                                "FD_FLASHID03_00",
                                "FD_FLASHID03_01",
                                "FD_FLASHID03_02",
                                "FD_FLASHID03_03",
                                "FD_FLASHID04_00",
                                "FD_FLASHID04_01",
                                "FD_FLASHID04_02",
                                "FD_FLASHID04_03"})
        {
        }
    }


    /// <summary>
    /// The part converters for positions 0 through 13 are tagged with the APACHE family. Only the
    /// last two, 04_02 and 04_03, are tagged with PARIS.
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID01_00",
                      ProductFamily.APACHE)]
    public class FD_FLASHID01_00_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// Position 0 is the first entry of both unpack lists. Each later part adds one, and after
        /// part 03 the count rolls over to the next group.
        /// </summary>
        public FD_FLASHID01_00_Converter()
            : base("FD_FLASHID", 0)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID01_01",
                      ProductFamily.APACHE)]
    public class FD_FLASHID01_01_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID01_01_Converter()
            : base("FD_FLASHID", 1)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID01_02",
                      ProductFamily.APACHE)]
    public class FD_FLASHID01_02_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID01_02_Converter()
            : base("FD_FLASHID", 2)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID01_03",
                      ProductFamily.APACHE)]
    public class FD_FLASHID01_03_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// Part 03 is the last part in a group, so the next converter moves to group 02 at position
        /// 4.
        /// </summary>
        public FD_FLASHID01_03_Converter()
            : base("FD_FLASHID", 3)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID02_00",
                      ProductFamily.APACHE)]
    public class FD_FLASHID02_00_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// Group 02 starts at position 4, since (2 − 1) × 4 + 0 = 4.
        /// </summary>
        public FD_FLASHID02_00_Converter()
            : base("FD_FLASHID", 4)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID02_01",
                      ProductFamily.APACHE)]
    public class FD_FLASHID02_01_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID02_01_Converter()
            : base("FD_FLASHID", 5)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID02_02",
                      ProductFamily.APACHE)]
    public class FD_FLASHID02_02_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID02_02_Converter()
            : base("FD_FLASHID", 6)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID02_03",
                      ProductFamily.APACHE)]
    public class FD_FLASHID02_03_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID02_03_Converter()
            : base("FD_FLASHID", 7)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID03_00",
                      ProductFamily.APACHE)]
    public class FD_FLASHID03_00_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// Group 03 starts at position 8, since (3 − 1) × 4 + 0 = 8.
        /// </summary>
        public FD_FLASHID03_00_Converter()
            : base("FD_FLASHID", 8)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID03_01",
                      ProductFamily.APACHE)]
    public class FD_FLASHID03_01_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID03_01_Converter()
            : base("FD_FLASHID", 9)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID03_02",
                      ProductFamily.APACHE)]
    public class FD_FLASHID03_02_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// (3 − 1) × 4 + 2 = 10, which matches FD_FLASHID03_02's place in both lists.
        /// </summary>
        public FD_FLASHID03_02_Converter()
            : base("FD_FLASHID", 10)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID03_03",
                      ProductFamily.APACHE)]
    public class FD_FLASHID03_03_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID03_03_Converter()
            : base("FD_FLASHID", 11)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID04_00",
                      ProductFamily.APACHE)]
    public class FD_FLASHID04_00_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        public FD_FLASHID04_00_Converter()
            : base("FD_FLASHID", 12)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID04_01",
                      ProductFamily.APACHE)]
    public class FD_FLASHID04_01_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// Position 13 is the last entry of the 14-name MATISSE list.
        /// </summary>
        public FD_FLASHID04_01_Converter()
            : base("FD_FLASHID", 13)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID04_02",
                      ProductFamily.PARIS)]
    public class FD_FLASHID04_02_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// Positions 14 and 15 appear only in the PARIS list.
        /// </summary>
        public FD_FLASHID04_02_Converter()
            : base("FD_FLASHID", 14)
        {
        }
    }

    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "FD_FLASHID04_03",
                      ProductFamily.PARIS)]
    public class FD_FLASHID04_03_Converter : ConcatedBytesString2Integer_PackOnlyConverter
    {
        /// <summary>
        /// (4 − 1) × 4 + 3 = 15, the last index of the 16-entry PARIS list.
        /// </summary>
        public FD_FLASHID04_03_Converter()
            : base("FD_FLASHID", 15)
        {
        }
    }
}
