/*
 * Converters that move radio settings between an editable value (Value) and a codeplug value
 * (CPValue): each Pack writes CPValue from Value, and each UnPack rebuilds Value from CPValue.
 * Each class is bound by its BLValueConverter attribute to a group, a field name, product families
 * and a version string. Many read sibling fields, so one edited value can be split over several
 * codeplug fields: pack-only converters fill the extra parts, and a single unpack joins them back.
 * Examples are the 127-character text halves, the low and high length bytes, and the three
 * voting-mode flags.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Maps the beacon duration to a step count in the codeplug. The value 360 is stored as 0, so
    /// both directions treat it apart from the scaled range.
    /// </summary>
    [BLValueConverter("LinkEstablishment", "RC_BEACONDUR", ProductFamily.XS1000 | ProductFamily.XS2000, "")]
    public class RcBeaconintPackConverter : AbstractBLValueConverter
    {
        
        /// <summary>
        /// Reads Value and Step from the sibling named RC_BEACONDUR, divides one by the other and
        /// stores the quotient. For example, Value 120 with Step 30 packs to 4.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField netIntField = dlField.Cast<IIntegerField>();
            IIntegerField beaconDurationField = netIntField.GetSibling<IIntegerField>("RC_BEACONDUR");
            // When no such sibling exists, Pack writes nothing and CPValue keeps whatever it held
            // before.
            if ((beaconDurationField != null))
            {
                // 360 is tested before the division, so it never becomes Value / Step; it packs to
                // the reserved code 0.
                if ((beaconDurationField.Value == 360))
                {
                    netIntField.CPValue = 0;
                }
                else
                {
                    netIntField.CPValue = (beaconDurationField.Value / beaconDurationField.Step);
                }
            }
        }
        
        /// <summary>
        /// Reverses Pack: code 0 becomes 360, and any other code is multiplied by the sibling's
        /// Step. For example, 4 with Step 30 gives 120. Unlike Pack, the sibling lookup here must
        /// succeed.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IIntegerField netIntField = dlField.Cast<IIntegerField>();
            int value = 0;
            IIntegerField beaconDurationField = netIntField.GetSiblingNotNull<IIntegerField>("RC_BEACONDUR");
            // CPValue is turned into an int with the invariant culture, so the codeplug value
            // parses the same way on any machine culture.
            value = Convert.ToInt32(beaconDurationField.CPValue, NumberFormatInfo.InvariantInfo);
            // Because 0 means 360 here, a step count of zero can never unpack to a duration of 0.
            if ((value == 0))
            {
                netIntField.Value = 360;
            }
            else
            {
                netIntField.Value = (value * beaconDurationField.Step);
            }
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// Registered for BR_CAPPLUSRSTCHIP and handed the separator '.' and its four parts,
    /// BR_CAPPLUSRSTCHIP0 to BR_CAPPLUSRSTCHIP3, in that order. All joining and unpacking is done
    /// by the base class.
    /// </summary>
    [BLValueConverter("LinkEstablishment", "BR_CAPPLUSRSTCHIP", ProductFamily.XS1000 | ProductFamily.XS2000, "")]
    public class RestchannelSiteipConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public RestchannelSiteipConverter() : 
                base('.', "BR_CAPPLUSRSTCHIP0", "BR_CAPPLUSRSTCHIP1", "BR_CAPPLUSRSTCHIP2", "BR_CAPPLUSRSTCHIP3")
        {
        }
    }
}


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Unpack-only. Builds the server id from three octets of the job-ticket gateway address. Octet
    /// 0 is not used.
    /// </summary>
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETSERVERID", ProductFamily.MTP850Ex, "11.00.00")]
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETSERVERID", ProductFamily.MTP950MU, "")]
    public class JobticketsServeridConverter : UnpackOnlyConverter
    {
        
        /// <summary>
        /// Octet 3 becomes the low byte, octet 2 is shifted left by 8 and octet 1 by 16. For
        /// example, octets 1=10, 2=1 and 3=5 give 5 + 256 + 655360 = 655621.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IIntegerField para1ValField = dlField.GetSiblingNotNull<IIntegerField>("NETSET_JOBTICKETGATEWAYIPADDRESS3");
            IIntegerField para2ValField = dlField.GetSiblingNotNull<IIntegerField>("NETSET_JOBTICKETGATEWAYIPADDRESS2");
            IIntegerField para3ValField = dlField.GetSiblingNotNull<IIntegerField>("NETSET_JOBTICKETGATEWAYIPADDRESS1");
            // The parts are added rather than OR-ed. The bytes stay separate only while each octet
            // is within 0–255; a larger octet carries into the next byte.
            dlField.Cast<IIntegerField>().Value = (Convert.ToInt32(para1ValField.CPValue, NumberFormatInfo.InvariantInfo) + ((Convert.ToInt32(para2ValField.CPValue, NumberFormatInfo.InvariantInfo) << 8) + (Convert.ToInt32(para3ValField.CPValue, NumberFormatInfo.InvariantInfo) << 16)));
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// Registered for the whole gateway address and handed the separator '.' plus the four octet
    /// fields, in order 0 to 3. The four pack-only converters below each fill one of those octet
    /// fields.
    /// </summary>
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS", ProductFamily.MTP850Ex, "11.00.00")]
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS", ProductFamily.MTP950MU, "")]
    public class JobticketsserveripConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public JobticketsserveripConverter() : 
                base('.', "NETSET_JOBTICKETGATEWAYIPADDRESS0", "NETSET_JOBTICKETGATEWAYIPADDRESS1", "NETSET_JOBTICKETGATEWAYIPADDRESS2", "NETSET_JOBTICKETGATEWAYIPADDRESS3")
        {
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// Pack-only. Fills octet field 0 from NETSET_JOBTICKETGATEWAYIPADDRESS, using '.' as the
    /// separator and part index 0.
    /// </summary>
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS0", ProductFamily.MTP850Ex, "11.00.00")]
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS0", ProductFamily.MTP950MU, "")]
    public class NetsetJobTicketGatewayIpAddress0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetJobTicketGatewayIpAddress0Converter() : 
                base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 0)
        {
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// The same as octet 0, but takes the part at index 1 of the '.'-separated gateway address.
    /// </summary>
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS1", ProductFamily.MTP850Ex, "11.00.00")]
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS1", ProductFamily.MTP950MU, "")]
    public class NetsetJobTicketGatewayIpAddress1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetJobTicketGatewayIpAddress1Converter() : 
                base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 1)
        {
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// The same pattern with part index 2. The server id converter reads this octet as its middle
    /// byte.
    /// </summary>
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS2", ProductFamily.MTP850Ex, "11.00.00")]
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS2", ProductFamily.MTP950MU, "")]
    public class NetsetJobTicketGatewayIpAddress2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetJobTicketGatewayIpAddress2Converter() : 
                base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 2)
        {
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// The same pattern with part index 3. The server id converter reads this octet as its low
    /// byte.
    /// </summary>
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS3", ProductFamily.MTP850Ex, "11.00.00")]
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS3", ProductFamily.MTP950MU, "")]
    public class NetsetJobTicketGatewayIpAddress3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetJobTicketGatewayIpAddress3Converter() : 
                base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 3)
        {
        }
    }
}


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTicketsTemplatesListItems {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Pack-only second half of a template text. It stores everything after the first 127
    /// characters of JTTDLL_ORIGINALTEXT.
    /// </summary>
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ORIGINALTEXTPART2", ProductFamily.MTP850Ex, "09.00.00")]
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ORIGINALTEXTPART2", ProductFamily.MTP950MU, "")]
    public class OriginalText2PackOnlyConverter : PackOnlyConverter
    {
        
        public override void Pack(IField dlField)
        {
            IStrField algiOriginalText2ValListField = dlField.Cast<IStrField>();
            IStrField algiOriginalText1ValListField = algiOriginalText2ValListField.GetSiblingNotNull<IStrField>("JTTDLL_ORIGINALTEXT");
            // The test is strictly greater than 127. A text of exactly 127 characters packs an
            // empty second part, and a 200-character text packs characters 127 to 199, which is 73
            // characters.
            algiOriginalText2ValListField.CPValue = ((algiOriginalText1ValListField.Value.Length > 127) ? algiOriginalText1ValListField.Value.Substring(127) : string.Empty);
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTicketsTemplatesListItems {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// Splits a template text over two codeplug fields. Pack keeps the first 127 characters here,
    /// and the JTTDLL_ORIGINALTEXTPART2 converter stores the rest.
    /// </summary>
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ORIGINALTEXT", ProductFamily.MTP850Ex, "09.00.00")]
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ORIGINALTEXT", ProductFamily.MTP950MU, "")]
    public class OriginaltextConverter : AbstractBLValueConverter
    {
        
        /// <summary>
        /// Texts of 127 characters or fewer are stored whole. Longer ones are cut to their first
        /// 127 characters, so with the part-2 converter a 200-character text becomes 127 + 73.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IStrField algiOriginalText1ValListField = dlField.Cast<IStrField>();
            algiOriginalText1ValListField.CPValue = ((algiOriginalText1ValListField.Value.Length > 127) ? algiOriginalText1ValListField.Value.Substring(0, 127) : algiOriginalText1ValListField.Value);
        }
        
        /// <summary>
        /// Rebuilds the full text as the codeplug value of JTTDLL_ORIGINALTEXT followed by the
        /// codeplug value of JTTDLL_ORIGINALTEXTPART2, and writes it to this field's Value.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IStrField algiOriginalText2ValListField = dlField.Cast<IStrField>();
            IStrField algiOriginalText1ValListField = dlField.GetSiblingNotNull<IStrField>("JTTDLL_ORIGINALTEXT");
            IStrField algiOriginalText2ValField = dlField.GetSiblingNotNull<IStrField>("JTTDLL_ORIGINALTEXTPART2");
            // Both halves are joined with no separator, so a 127 + 73 split comes back as the
            // original 200 characters.
            algiOriginalText2ValListField.Value = (algiOriginalText1ValListField.CPValue.ToString() + algiOriginalText2ValField.CPValue.ToString());
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTicketsTemplatesListItems {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// The text length spans two codeplug bytes. Pack here keeps only the low byte, and the
    /// JTTDLL_ITEMLENGTHFORTEXTHIGH converter stores the next byte.
    /// </summary>
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ITEMLENGTHFORTEXT", ProductFamily.MTP850Ex, "09.00.00")]
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ITEMLENGTHFORTEXT", ProductFamily.MTP950MU, "")]
    public class TextlengthConverter : AbstractBLValueConverter
    {
        
        public override void Pack(IField dlField)
        {
            IIntegerField textLengthField = dlField.Cast<IIntegerField>();
            // Masking with 255 keeps bits 0–7. For example, a length of 300 packs 44 here, and the
            // high-byte converter packs 1.
            textLengthField.CPValue = (textLengthField.Value & 255);
        }
        
        /// <summary>
        /// Rebuilds the length as high byte × 256 plus low byte, read from the two sibling fields'
        /// codeplug values.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IIntegerField textLengthField = dlField.Cast<IIntegerField>();
            IIntegerField lowByteField = textLengthField.GetSiblingNotNull<IIntegerField>("JTTDLL_ITEMLENGTHFORTEXT");
            IIntegerField highByteField = textLengthField.GetSiblingNotNull<IIntegerField>("JTTDLL_ITEMLENGTHFORTEXTHIGH");
            // The high byte is shifted left by 8 and the low byte added. For example, high 1 and
            // low 44 give 256 + 44 = 300, which matches the packing example.
            textLengthField.Value = ((((int)((ulong)(highByteField.CPValue))) << 8) 
                        + ((int)((ulong)(lowByteField.CPValue))));
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTicketsTemplatesListItems {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// Pack-only high byte of JTTDLL_ITEMLENGTHFORTEXT. Together with the low-byte converter it
    /// covers lengths from 0 to 65535.
    /// </summary>
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ITEMLENGTHFORTEXTHIGH", ProductFamily.MTP850Ex, "09.00.00")]
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ITEMLENGTHFORTEXTHIGH", ProductFamily.MTP950MU, "")]
    public class TextLengthHighPackOnlyConverter : PackOnlyConverter
    {
        
        public override void Pack(IField dlField)
        {
            IIntegerField highByteField = dlField.Cast<IIntegerField>();
            IIntegerField textLengthField = highByteField.GetSiblingNotNull<IIntegerField>("JTTDLL_ITEMLENGTHFORTEXT");
            // Shifting right by 8 and masking drops every bit above bit 15. For example, 70000 >>
            // 8 is 273, and 273 & 255 packs as 17, so such a length does not come back intact.
            highByteField.CPValue = ((textLengthField.Value >> 8) 
                        & 255);
        }
    }
}


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.IndoorLocations {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Packs the location state from the sibling enable flag: 0 when
    /// INDOORLOCATIONDLH_INDOORLOCATIONENABLE is false, and 1 otherwise.
    /// </summary>
    [BLValueConverter("IndoorLocations", "INDOORLOCATIONDLH_INDOORLOCATIONSTATE", ProductFamily.MTP950, "")]
    public class IndoorLocationStateConverter : CPIntegerConverter
    {
        
        public override void Pack(IField dlField)
        {
            if (dlField.GetSiblingNotNull<IBoolField>("INDOORLOCATIONDLH_INDOORLOCATIONENABLE").Value == false)
            {
                dlField.CPValue = 0;
            }
            else
            {
                dlField.CPValue = 1;
            }
        }
    }
}


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Pack-only. The suppressor-enabled flag is true only when RC_ANALOGHOWLINGSUPPRESSORMODE
    /// holds the STANDARD key; every other mode packs false.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_ANALOGHOWLINGSUPPRESSORENABLED", ProductFamily.MTP850Ex, "")]
    public class AnalogHowlingSuppressorConverter : PackOnlyConverter
    {
        
        public override void Pack(IField dlField)
        {
            string mode = dlField.GetSiblingNotNull<IListField>("RC_ANALOGHOWLINGSUPPRESSORMODE").Value;
            if ((mode == TALVINOR.RadioFeatures.Consts.RC_ANALOGHOWLINGSUPPRESSORMODE_Lov.STANDARD.Key))
            {
                dlField.Cast<IBoolField>().CPValue = true;
            }
            else
            {
                dlField.Cast<IBoolField>().CPValue = false;
            }
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Turns the separate year, month and day codeplug fields into one date string. Pack is empty,
    /// and the day part is written back by DateStringToBCDDayConverter.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_VIRTUALMANUALUTCDATE", ProductFamily.MTP850Ex, "21.10.00")]
    public class BcdToDateStringConverter : AbstractBLValueConverter
    {
        
        public BcdToDateStringConverter()
        {
            this.checkCPValueForUnpack = false;
        }
        
        /// <summary>
        /// The century is the current year divided by 100, written as text, with the year field's
        /// codeplug text appended. A two-digit year therefore lands in the current century, while a
        /// one-digit text yields a number one digit shorter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IStrField yearStr = dlField.GetSiblingNotNull<IStrField>("RC_MANUALTIMEYEAR");
            IStrField monthStr = dlField.GetSiblingNotNull<IStrField>("RC_MANUALTIMEMONTH");
            IStrField dayStr = dlField.GetSiblingNotNull<IStrField>("RC_MANUALTIMEDAY");
            string dateStr = (DateTime.Now.Year / 100).ToString(NumberFormatInfo.InvariantInfo) + yearStr.CPValue.ToString();
            // The year, month and day texts are parsed as ints. A month outside 1–12, or a day
            // that does not exist in that month, makes the DateTime constructor throw.
            DateTime dateVal = new DateTime(
                    Convert.ToInt32(dateStr), 
                    Convert.ToInt32(monthStr.CPValue), 
                    Convert.ToInt32(dayStr.CPValue));
            // The date is formatted with ShortDatePattern under the invariant culture, so the same
            // codeplug bytes give the same string on any machine.
            dlField.Cast<IStrField>().Value = string.Intern(dateVal.ToString(TALVINOR.RadioFeatures.Consts.DateTimeConstants.ShortDatePattern, CultureInfo.InvariantCulture));
        }
        
        public override void Pack(IField dlField)
        {
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Joins the hour and minute codeplug texts into one time string. Pack is empty, so this field
    /// only reads its two siblings.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_VIRTUALMANUALUTCTIME", ProductFamily.MTP850Ex, "21.10.00")]
    public class BcdToTimeStringConverter : AbstractBLValueConverter
    {
        
        public BcdToTimeStringConverter()
        {
            this.checkCPValueForUnpack = false;
        }
        
        public override void UnPack(IField dlField)
        {
            IStrField hourStr = dlField.GetSiblingNotNull<IStrField>("RC_MANUALTIMEHOUR");
            IStrField minuteStr = dlField.GetSiblingNotNull<IStrField>("RC_MANUALTIMEMINUTE");
            // The texts are joined as they are around TimeSeparator_Colon. Any leading zeros come
            // only from the sibling values, because no padding is added here.
            dlField.Cast<IStrField>().Value = string.Intern(hourStr.CPValue.ToString() + TALVINOR.RadioFeatures.Consts.DateTimeConstants.TimeSeparator_Colon + minuteStr.CPValue.ToString());
        }
        
        public override void Pack(IField dlField)
        {
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Offsets the RSSI threshold by 130 between the two forms. For example, -100 in the editor is
    /// stored as 30, and 30 unpacks back to -100.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BP_MTSTFCCTP1RSSITHRSHD", ProductFamily.MTP950, "")]
    public class BpMtstfcctp1RssiThrshdConverter : BL.Compile.Interface.Converters.ExpressionConverter
    {
        
        public BpMtstfcctp1RssiThrshdConverter()
        {
            this.GUI2CP = new ConvertInteger(
                    delegate (int value) {
                        return (value + 130);
                    });
            this.CP2GUI = new ConvertInteger(
                    delegate (int value) {
                        return (value - 130);
                    });
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Utility;
    using TALVINOR.RadioFeatures.Utility;
    
    
    /// <summary>
    /// Pack-only bit 0 of the voting-mode code. It is true for ANALOG_SATELLITE_RECEIVER on any
    /// model, and for DIGITAL_SATELLITE_RECEIVER only when DeviceRelatedUtil reports IsBandit or
    /// IsAndros on the VirtualRadioModel record.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_ANLGRXOLEN", ProductFamily.MTP900New, "")]
    public class BrAnlgrxolenConverter : PackOnlyConverter
    {
        
        public override void Pack(IField dlField)
        {
            // The model checks use the first record of the top-level VirtualRadioModel set.
            IRecord virtualRecord = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isBandit = DeviceRelatedUtil.IsBandit(virtualRecord);
            bool isAndros = DeviceRelatedUtil.IsAndros(virtualRecord);
            IListField mode = dlField.GetSiblingNotNull<IListField>("BR_VOTINGMODE");
            // Because of this rule, digital satellite receiver mode also sets this bit on those
            // two models, so BrVotingmodeUnpackConverter reads back code 3 there and code 2 on
            // other models.
            if (((isBandit && (mode.Value == TALVINOR.RadioFeatures.Consts.BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)) || 
                        ((isAndros && (mode.Value == TALVINOR.RadioFeatures.Consts.BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)) || 
                        (mode.Value == TALVINOR.RadioFeatures.Consts.BR_VOTINGMODE_Lov.ANALOG_SATELLITE_RECEIVER.Key))))
            {
                dlField.Cast<IBoolField>().CPValue = true;
            }
            else
            {
                dlField.Cast<IBoolField>().CPValue = false;
            }
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Packs the rate as (Value − 15) / 5 and unpacks as (code + 3) × 5. For example, 30 packs to
    /// 3, and 3 unpacks to (3 + 3) × 5 = 30.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_CWIDRATE", ProductFamily.XS1000 | ProductFamily.XS2000, "")]
    public class BrCwidrateConverter : AbstractBLValueConverter
    {
        
        public override void Pack(IField dlField)
        {
            IIntegerField source = dlField.Cast<IIntegerField>();
            // The cast to int truncates toward zero. So 17 gives 0.4, packs 0 and comes back as
            // 15, and 12 gives −0.6, also packs 0 and comes back as 15.
            source.CPValue = ((int)((Convert.ToInt32(source.Value) - 15) / 5d));
        }
        
        public override void UnPack(IField dlField)
        {
            IIntegerField source = dlField.Cast<IIntegerField>();
            // A stored code of 0 therefore unpacks to 15, and every result is a multiple of 5.
            source.Value = ((Convert.ToInt32(source.CPValue, NumberFormatInfo.InvariantInfo) + 3) * 5);
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Pack-only bit 1 of the voting-mode code: true only for DIGITAL_SATELLITE_RECEIVER, whatever
    /// the radio model.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_DVSR", ProductFamily.MTP900New, "")]
    public class BrDvsrConverter : PackOnlyConverter
    {
        
        public override void Pack(IField dlField)
        {
            string mode = dlField.GetSiblingNotNull<IListField>("BR_VOTINGMODE").Value;
            if ((mode == TALVINOR.RadioFeatures.Consts.BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key))
            {
                dlField.Cast<IBoolField>().CPValue = true;
            }
            else
            {
                dlField.Cast<IBoolField>().CPValue = false;
            }
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Stores the value in half steps offset by 6.5. The code is (v + 6.5) × 2, and unpacking gives
    /// (code − 13) / 2.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_RPTGNMTPLFTR", ProductFamily.XS1000 | ProductFamily.XS2000, "")]
    public class BrRptgnmtplftrConverter : AbstractBLValueConverter
    {
        
        public override void Pack(IField dlField)
        {
            INumericField source = dlField.Cast<INumericField>();
            // For example, 1.5 packs to 16, and 16 unpacks to (16 − 13) / 2 = 1.5. The int cast
            // truncates, so 1.2 gives 15.4, packs 15 and comes back as 1.0.
            source.CPValue = ((int)((Convert.ToDouble(source.GetFieldValue(), NumberFormatInfo.InvariantInfo) + 6.5) * 2d));
        }
        
        public override void UnPack(IField dlField)
        {
            INumericField source = dlField.Cast<INumericField>();
            // The division is by 2d, so odd codes keep their half. For example, 0 unpacks to −6.5.
            source.SetFieldValue(((Convert.ToInt32(source.CPValue, NumberFormatInfo.InvariantInfo) - 13) / 2d));
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Pack-only bit 2 of the voting-mode code, written to BR_DVE: true only when BR_VOTINGMODE
    /// holds DIGITAL_VOTER.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_DVE", ProductFamily.MTP900New, "")]
    public class BrVotingmodePackConverter : PackOnlyConverter
    {
        
        public override void Pack(IField dlField)
        {
            string mode = dlField.GetSiblingNotNull<IListField>("BR_VOTINGMODE").Value;
            if ((mode == TALVINOR.RadioFeatures.Consts.BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key))
            {
                dlField.Cast<IBoolField>().CPValue = true;
            }
            else
            {
                dlField.Cast<IBoolField>().CPValue = false;
            }
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Unpack-only. Rebuilds BR_VOTINGMODE from the three flags that the three pack-only converters
    /// above write.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_VOTINGMODE", ProductFamily.MTP900New, "")]
    public class BrVotingmodeUnpackConverter : UnpackOnlyConverter
    {
        
        public override void UnPack(IField dlField)
        {
            IBoolField if_bool_dve = dlField.GetSiblingNotNull<IBoolField>("BR_DVE");
            IBoolField if_bool_dvsr = dlField.GetSiblingNotNull<IBoolField>("BR_DVSR");
            IBoolField if_bool_anlgrxol = dlField.GetSiblingNotNull<IBoolField>("BR_ANLGRXOLEN");
            // The bits are DVE << 2, DVSR << 1 and ANLGRXOLEN in bit 0. Tracing the pack rules
            // gives: digital voter 4, analog satellite 1, digital satellite 2, or 3 on the models
            // where bit 0 is also set.
            int cpValue = (((Convert.ToInt32(if_bool_dve.CPValue, NumberFormatInfo.InvariantInfo) << 2) 
                        | ((Convert.ToInt32(if_bool_dvsr.CPValue, NumberFormatInfo.InvariantInfo) << 1) 
                        | Convert.ToInt32(if_bool_anlgrxol.CPValue, NumberFormatInfo.InvariantInfo))));
            IListField if_list_vmode = dlField.Cast<IListField>();
            // The 3-bit code is turned back into the list's string value through the field's
            // ValueChoiceMap. The list's choices must therefore carry these codes as their
            // codeplug values.
            if_list_vmode.Value = if_list_vmode.ValueChoiceMap.FindStringValueByCPValue(cpValue);
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    
    
    /// <summary>
    /// Stores the timer in units of 1000 with a 300 offset. For example, code 2 unpacks to 2 × 1000
    /// − 300 = 1700, and 1700 packs to (1700 + 300) / 1000 = 2.
    /// </summary>
    [BLValueConverter("GeneralSettings", "CTMSG_SARQACKWAITTIMER", ProductFamily.MTP900New, "")]
    public class CtmsgSarqackwaittimerConverter : BL.Compile.Interface.Converters.ExpressionConverter
    {
        
        public CtmsgSarqackwaittimerConverter()
        {
            this.CP2GUI = new ConvertInteger(
                    delegate (int value) {
                        return ((value * 1000) - 300);
                    });
            this.GUI2CP = new ConvertInteger(
                    delegate (int value2) {
                        // This is integer division, so values between steps are cut down. For
                        // example, 1500 packs to 1800 / 1000 = 1 and comes back as 700.
                        return ((value2 + 300) 
                                    / 1000);
                    });
        }
    }
}
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings {
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using BL.Utility;
    using System;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System.Data;
    using System.Windows;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;
    
    
    /// <summary>
    /// Writes the day part of the date held in RC_VIRTUALMANUALUTCDATE. UnPack is empty, because
    /// BcdToDateStringConverter reads this field back.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_MANUALTIMEDAY", ProductFamily.MTP850Ex, "21.10.00")]
    class DateStringToBCDDayConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // The date text is parsed with the invariant culture, so it has to be in a form that
            // culture accepts. Otherwise Convert.ToDateTime throws a FormatException.
            DateTime dateVal = Convert.ToDateTime(dlField.GetSiblingNotNull<IStrField>("RC_VIRTUALMANUALUTCDATE").Value, 
                CultureInfo.InvariantCulture);
            // The DayWithLeadZero pattern is used, and that string becomes this field's codeplug
            // value as it is.
            string hour = dateVal.ToString(TALVINOR.RadioFeatures.Consts.DateTimeConstants.DayWithLeadZero, CultureInfo.InvariantCulture);
            dlField.Cast<IStrField>().CPValue = hour;
        }
        public override void UnPack(IField dlField)
        {
        }
    }
}
