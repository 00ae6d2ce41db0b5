/*
 * Holds value converters that translate fields between their editable Value and their CPValue
 * form. Each converter is bound by attribute to a record-set name, a field name and a product
 * family. The GeneralSettings "_CPS" converters only ever unpack: their sealed Pack does nothing,
 * and UnPack fills the field from the matching field of the first "Radios" record through the
 * inherited radio converter logic. The three version converters pack the parts of an
 * "R<major>.<mid>.<minor>" string, and another converter joins those parts back into it. Most
 * DMR3Systems converters compute a value from this or other records at pack time and throw
 * NotSupportedException on unpack. One maps a list value to 0, 1 or 2 in both directions.
 */
using System;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    namespace GeneralSettings
    {
        [BLValueConverter("GeneralSettings", "RC_RADIOALIAS_CPS", ProductFamily.MBP, "", EnabledInRM = false)]
        public class RC_RADIOALIAS_CPS_Converter : Radio.RC_RADIOALIAS_Converter
        {
            /// <summary>
            /// The inherited checkCPValueForUnpack flag is cleared because UnPack reads its value
            /// from the "Radios" record rather than from this field's own CPValue.
            /// </summary>
            public RC_RADIOALIAS_CPS_Converter()
            {
                checkCPValueForUnpack = false;
            }

            public override void UnPack(IField dlField)
            {
                // The source is RC_RADIOALIAS of the first "Radios" record, so that record set
                // must not be empty.
                IStrField rc_radioalias = ((dlField as INodePath).GetRecSetOfTopLevel("Radios")[0] as INode).GetChild("RC_RADIOALIAS") as IStrField;
                IStrField dest = dlField as IStrField;
                if ((dest != null) && (rc_radioalias != null))
                {
                    // Hands the source's raw CPValue to the inherited Unpack overload, which
                    // writes the result into dest.
                    Unpack(dest, rc_radioalias.CPValue);
                }
                else
                {
                    // A missing source field or a destination that is not a string field stops the
                    // unpack instead of leaving the field unset.
                    throw new Exception("Error Unpacking : " + dlField.FullName);
                }
            }

            /// <summary>
            /// Sealed and empty, so this mirror field is never written back during packing, and
            /// subclasses cannot re-enable packing.
            /// </summary>
            public sealed override void Pack(IField dlField)
            {

            }

        }
        [BLValueConverter("GeneralSettings", "RC_RADIOALIAS_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        public class RC_RADIOALIAS_CPS_EXTENDED_FOR_EMPTYNAME_CASE_Converter : Radio.RC_RADIOALIAS_EXTENDED_FOR_EMPTYNAME_CASE_Converter
        {
            public RC_RADIOALIAS_CPS_EXTENDED_FOR_EMPTYNAME_CASE_Converter()
            {
                checkCPValueForUnpack = false;
            }

            public override void UnPack(IField dlField)
            {
                IStrField rc_radioalias = ((dlField as INodePath).GetRecSetOfTopLevel("Radios")[0] as INode).GetChild("RC_RADIOALIAS") as IStrField;
                IStrField dest = dlField as IStrField;
                if ((dest != null) && (rc_radioalias != null))
                {
                    // Unlike the MBP variant, this passes the whole source field to UnpackField
                    // and assigns the returned string.
                    dest.Value = UnpackField(rc_radioalias);
                }
                else
                {
                    throw new Exception("Error Unpacking : " + dlField.FullName);
                }
            }

            public sealed override void Pack(IField dlField)
            {

            }

        }

        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID0_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID1_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID2_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID3_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID4_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID5_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID6_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        [BLValueConverter("GeneralSettings", "RC_SEL5RADIOID7_CPS", ProductFamily.MTP9250, "", EnabledInRM = false)]
        public class RC_SEL5RADIOID_CPS_Converter : Radio.RC_SEL5RADIOID_Converter
        {
            public RC_SEL5RADIOID_CPS_Converter()
            {
                checkCPValueForUnpack = false;
            }

            public override void UnPack(IField dlField)
            {
                string srcFieldName_in_Radios = string.Empty;
                // Each of the eight registered names maps to the same name without the "_CPS"
                // suffix. For example, RC_SEL5RADIOID3_CPS reads RC_SEL5RADIOID3. Any other name
                // reaching this converter throws.
                switch (dlField.Name)
                {
                    case "RC_SEL5RADIOID0_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID0";
                        break;
                    case "RC_SEL5RADIOID1_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID1";
                        break;
                    case "RC_SEL5RADIOID2_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID2";
                        break;
                    case "RC_SEL5RADIOID3_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID3";
                        break;
                    case "RC_SEL5RADIOID4_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID4";
                        break;
                    case "RC_SEL5RADIOID5_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID5";
                        break;
                    case "RC_SEL5RADIOID6_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID6";
                        break;
                    case "RC_SEL5RADIOID7_CPS":
                        srcFieldName_in_Radios = "RC_SEL5RADIOID7";
                        break;
                    default:
                        throw new Exception("Unhandled Field : " + dlField.FullName);
                }
                // The lookup goes to the first "Radios" record, so that record set must hold at
                // least one record.
                IField srcField = ((dlField as INodePath).GetRecSetOfTopLevel("Radios")[0] as INode).GetChild(srcFieldName_in_Radios) as IField;
                IStrField dest = dlField as IStrField;
                if ((srcField != null) && (dest != null))
                {
                    dest.Value = UnpackField(srcField);
                }
                else
                {
                    throw new Exception("Error Unpacking : " + dlField.FullName);
                }
            }

            public sealed override void Pack(IField dlField)
            {

            }

        }

        [BLValueConverter("GeneralSettings", "RC_SUBSCRIBERID_CPS", ProductFamily.MTP9550, "", EnabledInRM = false)]
        public class RC_SUBSCRIBER_ID_CPS_Converter : Radio.RC_SUBSCRIBER_ID_Converter
        {
            public RC_SUBSCRIBER_ID_CPS_Converter()
            {
                this.checkCPValueForUnpack = false;
            }

            public override void UnPack(IField dlField)
            {
                // Same mirroring pattern as the aliases, but for an integer field: the destination
                // must be an IIntegerField, and the inherited UnpackField must return a value that
                // can be assigned to it.
                IField rcField = ((dlField as INodePath).GetRecSetOfTopLevel("Radios")[0] as INode).GetChild("RC_SUBSCRIBERID") as IField;
                IIntegerField destField = dlField as IIntegerField;
                if ((destField != null) && (rcField != null))
                {
                    destField.Value = UnpackField(rcField);
                }
                else
                {
                    throw new Exception("Error Unpacking : " + dlField.FullName);
                }
            }

            public sealed override void Pack(IField dlField)
            {
            }

        }

        [BLValueConverter("Radios", "RI_APPVERS", ProductFamily.MTM5400, "")]
        public class RIAppVersionConverter : UnpackOnlyConverter
        {

            public override void UnPack(IField dlField)
            {
                // The three sibling parts are read without null checks, so every one must exist
                // next to RI_APPVERS.
                IStrField dest = ConvertTo<IStrField>(dlField);
                IStrField MajorV = dlField.GetSibling("RI_MAJAPPVERS") as IStrField;
                IStrField MidV = dlField.GetSibling("RI_MIDAPPVERS") as IStrField;
                IStrField MinorV = dlField.GetSibling("RI_MINAPPVERS") as IStrField;



                // Joins the raw part values behind an "R". For example, parts "3", "12" and "05"
                // give "R3.12.05". The invariant number format keeps the output independent of the
                // machine's culture.
                dest.Value = String.Format(CultureInfo.InvariantCulture.NumberFormat, "R{0}.{1}.{2}", MajorV.CPValue, MidV.CPValue, MinorV.CPValue);
            }
        }

        [BLValueConverter("Radios", "RI_MAJAPPVERS", ProductFamily.MTM5400, "")]
        public class RI_MAJAPPVERS_Converter : PackOnlyConverter
        {

            public override void Pack(IField dlField)
            {
                IStrField destField = ConvertTo<IStrField>(dlField);
                //expected string "Rxx.yy.zz"
                string strTarget = ConvertTo<IStrField>((dlField.GetSibling("RI_APPVERS") as IField)).Value;
                // For "R12.34.56", Split('.') gives "R12", "34" and "56". Substring(1) drops the
                // leading character of the first part, giving "12". A longer part keeps only its
                // first two characters, so "R123" becomes "12".
                string majorV = strTarget.Split('.')[0].Substring(1);
                if (majorV.Length > 2)
                    majorV = majorV.Substring(0, 2);
                destField.CPValue = majorV;
            }
        }

        [BLValueConverter("Radios", "RI_MIDAPPVERS", ProductFamily.MTM5400, "")]
        public class RI_MIDAPPVERS_Converter : PackOnlyConverter
        {

            public override void Pack(IField dlField)
            {
                IStrField destField = ConvertTo<IStrField>(dlField);
                //expected string "Rxx.yy.zz"
                string strTarget = ConvertTo<IStrField>((dlField.GetSibling("RI_APPVERS") as IField)).Value;
                // Index 1 needs at least one '.' in the string. For "R12.345.6" this part is
                // "345", which is cut to "34".
                string midV = strTarget.Split('.')[1];
                if (midV.Length > 2)
                    midV = midV.Substring(0, 2);
                destField.CPValue = midV;
            }
        }

        [BLValueConverter("Radios", "RI_MINAPPVERS", ProductFamily.MTM5400, "")]
        public class RI_MINAPPVERS_Converter : PackOnlyConverter
        {

            public override void Pack(IField dlField)
            {
                IStrField destField = ConvertTo<IStrField>(dlField);
                //expected string "Rxx.yy.zz"
                string strTarget = ConvertTo<IStrField>((dlField.GetSibling("RI_APPVERS") as IField)).Value;
                // Index 2 needs at least two dots. A part such as "567" is cut to "56".
                string minorV = strTarget.Split('.')[2];
                if (minorV.Length > 2)
                    minorV = minorV.Substring(0, 2);
                destField.CPValue = minorV;
            }
        }

    }

    namespace DMR3Systems
    {
        /// <summary>
        /// convert isr masked to plain value
        /// </summary>
        [BLValueConverter("DMR3Systems", "ERS_MAXPREEMPTIONINTERRUPTATTEMPTS", ProductFamily.MTIF3, "")]
        public class MaxPreemptionInterruptAttemps_Converter : CPIntegerConverter
        {
            public override void Pack(IField dlField)
            {
                // Pack ignores the edited Value and always writes the field's DefaultOriginal. The
                // next class does the same for its field.
                dlField.CPValue = (dlField as IIntegerField).DefaultOriginal;
            }
        }
        /// <summary>
        /// convert isr masked to plain value 
        /// </summary>
        [BLValueConverter("DMR3Systems", "DMR3SYS_INFRASTRUCTUREMAXIMUMVOICEINTERRUPTATTEMPTS", ProductFamily.MTIF5, "")]
        public class MaxVoiceInterruptAttemps_Converter : CPIntegerConverter
        {
            public override void Pack(IField dlField)
            {
                dlField.CPValue = (dlField as IIntegerField).DefaultOriginal;
            }
        }

        [BLValueConverter("DMR3Systems", "DMR3SYS_BASE_IP_ADDRESS", ProductFamily.MOTOTRBO_ENT, "")]
        public class BaseIP_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {

                IStrField field = ConvertTo<IStrField>(dlField);
                // Settings come from the first "TCNetwork" record, so that set must not be empty.
                IRecord tc_network = (dlField as INodePath).GetRecSetOfTopLevel("TCNetwork")[0];
                IStrField cmss_ip_base = ConvertTo<IStrField>(tc_network.GetField("cmss_ip_base"));
                string[] byte_ip = cmss_ip_base.Value.Split('.');
                byte_ip[3] = (int.Parse(byte_ip[3], NumberFormatInfo.InvariantInfo) + 1).ToString(NumberFormatInfo.InvariantInfo);
                field.CPValue = String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", byte_ip[0], byte_ip[1], byte_ip[2], byte_ip[3]);
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }

        [BLValueConverter("DMR3Systems", "DMR3SYS_BASE_UDP_PORT", ProductFamily.MOTOTRBO_ENT, "")]
        public class BaseUdpPort_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                IRecord tc_network = (dlField as INodePath).GetRecSetOfTopLevel("TCNetwork")[0];
                // The integer Value of BASEUDPPORT is copied straight into this field's CPValue.
                dlField.CPValue = ConvertTo<IIntegerField>(tc_network.GetField("BASEUDPPORT")).Value;
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }

        [BLValueConverter("DMR3Systems", "DMR3SYS_INACTIVITYCHECKTIMER", ProductFamily.MOTOTRBO_CAPMAX, "")]
        public class Inactivity_Check_Timer_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                IDecimalField field = ConvertTo<IDecimalField>(dlField);
                // Stores four times the entered value. For example, 2.5 packs as 10. Value itself
                // is left unchanged, and Hour2Millisecond_Converter reads Value.
                field.CPValue = field.Value * 4;
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }

        [BLValueConverter("DMR3Systems", "SA_NUMBER_OF_SITES", ProductFamily.MOTOTRBO_CAPMAX, "")]
        public class SA_NUMBER_OF_SITES_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                IRecSet sites = (dlField.Parent as INodePath).GetRecSetFromSelf("DMR3Sites");
                // The site count is the highest SLIST_SITEID among the DMR3Sites records under
                // this field's parent, not the number of records. For example, IDs 1, 2 and 5 give
                // 5.
                dlField.CPValue = sites.Max<IRecord>(s => ConvertTo<IIntegerField>(s.GetField("SLIST_SITEID")).Value);
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }

        [BLValueConverter("DMR3Systems", "SA_TIME_STAMP", ProductFamily.MOTOTRBO_CAPMAX, "")]
        [BLValueConverter("DMR3Systems", "TC_TIME_STAMP", ProductFamily.MOTOTRBO_CAPMAX, "")]
        public class SA_TIME_STAMP_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                // DateTime ticks are 100-nanosecond intervals since the start of year 1 in UTC.
                // Each pack stores the current time, so repeated compiles produce different
                // values.
                long now = DateTime.UtcNow.Ticks;
                dlField.CPValue = now;
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }

        [BLValueConverter("DMR3Systems", "DMR3SYS_RADIO_STUN_STATE", ProductFamily.DP3400, "")]
        public class DMR3SYS_RADIO_STUN_STATE_Converter : CPIntegerConverter
        {
            public override void Pack(IField dlField)
            {
                // Always packs 0, whatever the field holds.
                dlField.CPValue = 0;
            }
        }

        [BLValueConverter("DMR3Systems", "DMR3SYS_TIMESTAMP", ProductFamily.DP3400, "")]
        public class DMR3SYS_TIMESTAMP_Converter : CPStringConverter
        {
            public override void Pack(IField dlField)
            {
                IRecord parent = dlField.Parent as IRecord;
                if (parent != null)
                {
                    // The owning record's Timestamp bytes are written as a hex string. A field
                    // whose parent is not an IRecord falls back to the base string packing.
                    dlField.CPValue = SharedUtility.Utility.ConvertByteArrayToHexString(parent.Timestamp);
                    return;
                }
                base.Pack(dlField);
            }
        }

        /// <summary>
        /// to remove all '-' from UUID
        /// </summary>
        [BLValueConverter("DMR3Systems", "DMR3SYS_UUID", ProductFamily.DP3400, "")]
        public class DMR3SYS_UUID_Converter : CPStringConverter
        {
            public override void Pack(IField dlField)
            {
                IRecord parent = dlField.Parent as IRecord;
                if (parent != null)
                {
                    // For example, "0a1b-2c3d" becomes "0a1b2c3d". Fields without a record parent
                    // use the base packing.
                    dlField.CPValue = parent.UUID.Replace("-", "");
                    return;
                }
                base.Pack(dlField);
            }
        }
    }

    namespace DMR3Systems
    {
        [BLValueConverter("MNISSystem", "MNISSYS_AUTOMATIC_DEREGISTRATION_TIMER", ProductFamily.MOTOTRBO_ENT, "")]
        public class Hour2Millisecond_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                IRecord dmr3system = (dlField as INodePath).GetRecSetOfTopLevel("DMR3Systems")[0];
                decimal inact_time_h = ConvertTo<IDecimalField>(dmr3system.GetField("DMR3SYS_INACTIVITYCHECKTIMER")).Value;

                // Converts hours to milliseconds at 3,600,000 per hour. For example, 0.5 hours
                // becomes 1,800,000. The hours come from the Value, not the packed ×4 CPValue, of
                // DMR3SYS_INACTIVITYCHECKTIMER in the first "DMR3Systems" record.
                dlField.CPValue = 3600000 * inact_time_h;
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }
    }

    // DMR3Systems values for support second -> msecond conversion
    namespace DMR3Systems
    {
        /// <summary>
        /// convert second to millisecond timers from U-interface
        /// </summary>
        [BLValueConverter("DMR3Systems", "DMR3SYS_TP_TIMER", ProductFamily.MOTOTRBO_ENT, "")]
        [BLValueConverter("DMR3Systems", "DMR3SYS_TNP_TIMER", ProductFamily.MOTOTRBO_ENT, "")]
        [BLValueConverter("MNISSystem", "MNISSYS_TRANSMISSION_TOT", ProductFamily.MOTOTRBO_ENT, "")]
        // FS 2296
        [BLValueConverter("DMR3Systems", "DMR3SYS_TDENREG", ProductFamily.MCD5000, "03.00.00")]
        // FS 142 V4.0
        [BLValueConverter("DMR3Systems", "DMR3SYS_COMPREHENSIVEHUNTINGTIMER", ProductFamily.MOTOTRBO_CAPMAX, "03.00.00")]
        // FS 825 V5.0
        [BLValueConverter("DMR3Systems", "ERS_EMERALDGROUPVOICECALLHANG", ProductFamily.MCD5000, "03.00.00")]
        // FS 825 V5.0
        [BLValueConverter("DMR3Systems", "ERS_EMERALDINDIVIDUALVOICECALLHANG", ProductFamily.MCD5000, "03.00.00")]
        // FS 825 V5.0
        [BLValueConverter("DMR3Systems", "ERS_EMERALDEMERGENCYVOICECALLHANG", ProductFamily.MCD5000, "03.00.00")]
        // FS 142 V6.0
        [BLValueConverter("DMR3Systems", "DMR3SYS_TNOSIG", ProductFamily.MOTOTRBO_CAPMAX, "03.00.00")]
        // FS 142 V6.0
        [BLValueConverter("DMR3Systems", "DMR3SYS_TRECONNECT", ProductFamily.MOTOTRBO_CAPMAX, "03.00.00")]
        // FS 142 V7.0
        [BLValueConverter("DMR3Systems", "DMR3SYS_TFWPAYLOAD", ProductFamily.MOTOTRBO_CAPMAX, "03.00.00")]
        public class Second2Millisecond_Converter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                
                // Integer and decimal fields are both scaled by 1000. For example, 30 becomes
                // 30000 and 1.5 becomes 1500. Any other field type throws.
                if(dlField is IIntegerField)
                {
                    IIntegerField numberField = ConvertTo<IIntegerField>(dlField);
                    dlField.CPValue = (numberField.Value * 1000);
                }
                else if(dlField is IDecimalField)
                {
                    IDecimalField numberField = ConvertTo<IDecimalField>(dlField);
                    numberField.CPValue = (numberField.Value * 1000);
                }
                else
                {
                    throw new Exception("unexpected type");
                }
            }

            public override void UnPack(IField dlField)
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// convert text value to integer in Enum
        /// FS 3143
        /// </summary>
        [BLValueConverter("DMR3Systems", "DMR3SYS_INTER_REPEATERMESSAGINGDELAY", ProductFamily.DP3400, "")]
        public class DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Converter : CPIntegerConverter
        {
            public override void Pack(IField dlField)
            {
                IListField delayField = dlField as IListField;
                if (delayField != null)
                {
                    // The list keys STR_60, STR_90 and STR_150 pack as 0, 1 and 2. Any other key
                    // leaves CPValue as it was.
                    if (delayField.Value == DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_60.Key)
                    {
                        delayField.CPValue = 0;
                    }
                    else if (delayField.Value == DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_90.Key)
                    {
                        delayField.CPValue = 1;
                    }
                    else if (delayField.Value == DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_150.Key)
                    {
                        delayField.CPValue = 2;
                    }
                }
                else
                {
                    throw new Exception("incorrect type : " + dlField.FullName);
                }
            }

            public override void UnPack(IField dlField)
            {
                IListField delayField = dlField as IListField;
                if (delayField != null)
                {
                    // Convert.ToInt32 returns 0 for a null CPValue, so a missing value unpacks as
                    // STR_60. Numbers other than 0 to 2 leave Value unchanged.
                    int value = Convert.ToInt32(delayField.CPValue, NumberFormatInfo.InvariantInfo);
                    if (value == 0)
                    {
                        delayField.Value = DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_60.Key;
                    }
                    else if (value == 1)
                    {
                        delayField.Value = DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_90.Key;
                    }
                    else if (value == 2)
                    {
                        delayField.Value = DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_150.Key;
                    }
                }
                else
                {
                    throw new Exception("incorrect type : " + dlField.FullName);
                }
            }
        }
        
    }
}
