/*
 * Registers value converters for the "Network" group, each tied by its BLValueConverter attribute
 * to one field name and a product family. Most come in sets for dotted four-octet addresses: one
 * converter on the combined field names the four octet fields with a '.' separator, and four
 * converters on the octet fields each name the combined field and a position from 0 to 3. The
 * ExpressionConverter subclasses set a CP2GUI and GUI2CP integer delegate pair that maps between
 * stored and displayed values: a shift by one, a scale by six with clamping, and a 0xFF sentinel.
 * The UnpackOnlyConverter subclasses compute a field from the CPValue of other fields, so those
 * fields must already hold values when UnPack runs.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using CommonUtility;
using System;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic
{
    namespace BLValueConverters.Network
    {
        #region NETSET_STATICIPADDR
 
        /// <summary>
        /// Position 0 of the combined "MTST_MTSTGTWYIP" field; the base receives the combined field
        /// name, the '.' separator, the position and null, and the three classes below differ only
        /// in the position.
        /// </summary>
        [BLValueConverter("Network", "MTST_MTSTGTWYIP0", ProductFamily.ALL)]
        public class MTST_MTSTGTWYIP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public MTST_MTSTGTWYIP0_Converter()
                : base("MTST_MTSTGTWYIP", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "MTST_MTSTGTWYIP1", ProductFamily.ALL)]
        public class MTST_MTSTGTWYIP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public MTST_MTSTGTWYIP1_Converter()
                : base("MTST_MTSTGTWYIP", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "MTST_MTSTGTWYIP2", ProductFamily.ALL)]
        public class MTST_MTSTGTWYIP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public MTST_MTSTGTWYIP2_Converter()
                : base("MTST_MTSTGTWYIP", '.', 2, null)
            {
            }
        }

        [BLValueConverter("Network", "MTST_MTSTGTWYIP3", ProductFamily.ALL)]
        public class MTST_MTSTGTWYIP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            /// <summary>
            /// Position 3 is the last of the four; the positions run 0 to 3 in every address group
            /// of this file.
            /// </summary>
            public MTST_MTSTGTWYIP3_Converter()
                : base("MTST_MTSTGTWYIP", '.', 3, null)
            {
            }
        }

        #endregion

        #region NETSET_STATICIPADDR


        /// <summary>
        /// Combined gateway address field; the base gets the '.' separator followed by the four
        /// octet field names, and their listed order lines up with the positions 0 to 3 passed by
        /// the four converters that follow.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_GATEWAY_IP", ProductFamily.ALL)]
        public class NetworkConfigSetting_GatewayIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NetworkConfigSetting_GatewayIP_Converter()
                : base('.', "NCSB_STATIC_GATEWAY_IP0", "NCSB_STATIC_GATEWAY_IP1", "NCSB_STATIC_GATEWAY_IP2", "NCSB_STATIC_GATEWAY_IP3")
            {
            }
        }

        /// <summary>
        /// Each per-octet converter passes the combined field name, not its own, plus its position,
        /// so renaming a field means changing both the attribute strings and these constructor
        /// arguments.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_GATEWAY_IP0", ProductFamily.ALL)]
        public class NCSB_STATIC_GATEWAY_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_GATEWAY_IP0_Converter()
                : base("NCSB_STATIC_GATEWAY_IP", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_GATEWAY_IP1", ProductFamily.ALL)]
        public class NCSB_STATIC_GATEWAY_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_GATEWAY_IP1_Converter()
                : base("NCSB_STATIC_GATEWAY_IP", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_GATEWAY_IP2", ProductFamily.ALL)]
        public class NCSB_STATIC_GATEWAY_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_GATEWAY_IP2_Converter()
                : base("NCSB_STATIC_GATEWAY_IP", '.', 2, null)
            {
            }
        }

        /// <summary>
        /// Position 3 closes the gateway set; its attribute name and the fourth name listed above
        /// must stay identical.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_GATEWAY_IP3", ProductFamily.ALL)]
        public class NCSB_STATIC_GATEWAY_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_GATEWAY_IP3_Converter()
                : base("NCSB_STATIC_GATEWAY_IP", '.', 3, null)
            {
            }
        }
        #endregion

        #region NETSET_PRIMARYDNS

        /// <summary>
        /// Same pattern for the primary DNS address; the class names below shorten the prefix to
        /// PRIMARYDNS, while their attribute and base arguments keep the full field names.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP", ProductFamily.ALL)]
        public class NetworkConfigSetting_PrimaryDNS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NetworkConfigSetting_PrimaryDNS_Converter()
                : base('.', "NCSB_STATIC_PRIMARY_DNS_SERVER_IP0", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP1", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP2", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP3")
            {
            }
        }

        /// <summary>
        /// Position 0 of the primary DNS address; the base argument is the combined field name,
        /// without the trailing digit.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP0", ProductFamily.ALL)]
        public class NCSB_STATIC_PRIMARYDNS_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_PRIMARYDNS_IP0_Converter()
                : base("NCSB_STATIC_PRIMARY_DNS_SERVER_IP", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP1", ProductFamily.ALL)]
        public class NCSB_STATIC_PRIMARYDNS_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_PRIMARYDNS_IP1_Converter()
                : base("NCSB_STATIC_PRIMARY_DNS_SERVER_IP", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP2", ProductFamily.ALL)]
        public class NCSB_STATIC_PRIMARYDNS_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_PRIMARYDNS_IP2_Converter()
                : base("NCSB_STATIC_PRIMARY_DNS_SERVER_IP", '.', 2, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP3", ProductFamily.ALL)]
        public class NCSB_STATIC_PRIMARYDNS_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_PRIMARYDNS_IP3_Converter()
                : base("NCSB_STATIC_PRIMARY_DNS_SERVER_IP", '.', 3, null)
            {
            }
        }
        #endregion

        #region NETSET_SECONDARYDNS

        /// <summary>
        /// Secondary DNS address: the combined field with its four octet names in order 0 to 3.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP", ProductFamily.ALL)]
        public class NetworkConfigSetting_SecondaryDNS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NetworkConfigSetting_SecondaryDNS_Converter()
                : base('.', "NCSB_STATIC_SECONDARY_DNS_SERVER_IP0", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP1",
                      "NCSB_STATIC_SECONDARY_DNS_SERVER_IP2", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP3")
            {
            }
        }

        /// <summary>
        /// Position 0 of the secondary DNS address, paired with the first name listed above.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP0", ProductFamily.ALL)]
        public class NCSB_STATIC_SECONDARYDNS_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_SECONDARYDNS_IP0_Converter()
                : base("NCSB_STATIC_SECONDARY_DNS_SERVER_IP", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP1", ProductFamily.ALL)]
        public class NCSB_STATIC_SECONDARYDNS_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_SECONDARYDNS_IP1_Converter()
                : base("NCSB_STATIC_SECONDARY_DNS_SERVER_IP", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP2", ProductFamily.ALL)]
        public class NCSB_STATIC_SECONDARYDNS_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_SECONDARYDNS_IP2_Converter()
                : base("NCSB_STATIC_SECONDARY_DNS_SERVER_IP", '.', 2, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_SECONDARY_DNS_SERVER_IP3", ProductFamily.ALL)]
        public class NCSB_STATIC_SECONDARYDNS_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_SECONDARYDNS_IP3_Converter()
                : base("NCSB_STATIC_SECONDARY_DNS_SERVER_IP", '.', 3, null)
            {
            }
        }

        #endregion

        #region NCSB_STATIC_NTP_SERVER_IP
        /// <summary>
        /// NTP server address: the combined field with its four octet names in order 0 to 3.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP", ProductFamily.ALL)]
        public class NetworkConfigSetting_NTPServerDNS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NetworkConfigSetting_NTPServerDNS_Converter()
                : base('.', "NCSB_STATIC_NTP_SERVER_IP0", "NCSB_STATIC_NTP_SERVER_IP1",
                      "NCSB_STATIC_NTP_SERVER_IP2", "NCSB_STATIC_NTP_SERVER_IP3")
            {
            }
        }

        /// <summary>
        /// Position 0 of the NTP server address; the three classes below carry positions 1 to 3.
        /// </summary>
        [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP0", ProductFamily.ALL)]
        public class NCSB_STATIC_NTPServer_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_NTPServer_IP0_Converter()
                : base("NCSB_STATIC_NTP_SERVER_IP", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP1", ProductFamily.ALL)]
        public class NCSB_STATIC_NTPServer_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_NTPServer_IP1_Converter()
                : base("NCSB_STATIC_NTP_SERVER_IP", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP2", ProductFamily.ALL)]
        public class NCSB_STATIC_NTPServer_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_NTPServer_IP2_Converter()
                : base("NCSB_STATIC_NTP_SERVER_IP", '.', 2, null)
            {
            }
        }

        [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP3", ProductFamily.ALL)]
        public class NCSB_STATIC_NTPServer_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NCSB_STATIC_NTPServer_IP3_Converter()
                : base("NCSB_STATIC_NTP_SERVER_IP", '.', 3, null)
            {
            }
        }
        #endregion

        #region NETWORK_MTSTREGISTERTIMER

        /// <summary>
        /// Registered for ProductFamily.MTP850 only; stored and displayed values differ by exactly
        /// one.
        /// </summary>
        [BLValueConverter("Network", "MTST_RGSTRTNSMPHTMR", ProductFamily.MTP850)]
        public class MTST_RGSTRTNSMPHTMR_Converter : ExpressionConverter
        {
            public MTST_RGSTRTNSMPHTMR_Converter()
            {
                // The displayed value is the stored value plus one, so a stored 0 shows as 1 and a
                // stored 4 as 5.
                this.CP2GUI = new ConvertInteger(delegate(int value)
                {
                    return value + 1;
                });

                // Exact inverse of CP2GUI: a displayed 5 is stored as 4, and a read followed by a
                // write leaves the stored value unchanged.
                this.GUI2CP = new ConvertInteger(delegate(int value)
                {
                    return value - 1;
                });
            }
        }

        #endregion

        #region NETWORK_NCSBRTCREFRESHINTV
        /// <summary>
        /// One class serves both refresh interval fields, with one attribute per field and no
        /// product-family restriction.
        /// </summary>
        [BLValueConverter("Network", "NCSB_RTC_REFRESH_INTERVAL1", ProductFamily.ALL)]
        [BLValueConverter("Network", "NCSB_RTC_REFRESH_INTERVAL2", ProductFamily.ALL)]
        public class TENMIN2HOUR_Converter : ExpressionConverter
        {

            public TENMIN2HOUR_Converter()
            {
                // The stored value is divided by six, rounded up and clamped to the range 1 to 24
                // for display.
                this.CP2GUI = new ConvertInteger(delegate(int value)
                    {
                        // The cast to double makes the division fractional so Math.Ceiling can
                        // round up; with integer division 7/6 would already be 1. Example: 7 gives
                        // ceil(1.1667) = 2.
                        int convertval = Convert.ToInt32(Math.Ceiling((double)value / 6));
                        // The initial 1 is overwritten by whichever branch below runs.
                        int convertresult = 1;
                        // Zero or negative stored values all show as 1.
                        if (convertval < 1)
                        {
                            convertresult = 1;
                        }
                        else if (convertval > 24)
                        {
                            // Any stored value above 144 (24 × 6) yields more than 24 and shows as
                            // 24; for example 200 gives 34, which is clamped.
                            convertresult = 24;
                        }
                        else
                        {
                            convertresult = convertval;
                        }
                        return convertresult;
                    });
                // The reverse scale does no rounding: a displayed 2 is stored as 12, so a stored 7
                // that is read and written back becomes 12, and a stored 0 becomes 6.
                this.GUI2CP = new ConvertInteger(delegate(int value)
                    {
                        return value * 6;
                    });
            }

           
        }
        #endregion


        #region NETWORK_CONNTO

        

        #region RC_BTRCONNTO

        /// <summary>
        /// No product-family restriction; only one stored value is remapped, the rest pass through.
        /// </summary>
        [BLValueConverter("Network", "RC_BTRCONNTO", ProductFamily.ALL)]
        public class ReconnectTOT_min_Converter : ExpressionConverter
        {
            public ReconnectTOT_min_Converter()
            {
                // A stored 0xFF (255) shows as 31; every other stored value is shown unchanged.
                this.CP2GUI = new ConvertInteger(delegate(int value)
                {
                    return (value == 0xFF) ? 31 : value;
                });

                // A displayed 31 is written as 0xFF, the inverse of the mapping above; other
                // values pass through, so a stored 31 also shows as 31 and is written back as
                // 0xFF.
                this.GUI2CP = new ConvertInteger(delegate(int value)
                {
                    return (value == 31) ? 0xFF : value;
                });
            }
        }
        #endregion

        #region NETSET_ARSADDR
        /// <summary>
        /// Computes the ARS radio ID from octets 1 to 3 of the ARS server address; octet 0 is not
        /// read.
        /// </summary>
        [BLValueConverter("Network", "NETSET_ARSRADIOID", ProductFamily.ALL)]
        public class ARSRadioID_Converter : UnpackOnlyConverter
        {
            /// <summary>
            /// Needs the three sibling fields to exist as IIntegerField and dlField to be an
            /// IIntegerField; with `as`, a missing or differently typed field gives null and the
            /// member access throws NullReferenceException.
            /// </summary>
            public override void UnPack(IField dlField)
            {
                // Octet 3 becomes the low byte, octet 2 is shifted left by 8 and octet 1 by 16,
                // giving a 24-bit number: octets 10, 20, 30 in positions 1 to 3 give 30 + 5120 +
                // 655360 = 660490.
                IIntegerField octet3Field = ((INode)dlField).GetSibling("NETSET_ARSSVRIPADDR3") as IIntegerField;
                IIntegerField octet2Field = ((INode)dlField).GetSibling("NETSET_ARSSVRIPADDR2") as IIntegerField;
                // Each CPValue is converted with the invariant culture, so parsing does not depend
                // on the machine's regional settings; octet values are not masked to 0–255 before
                // being added.
                IIntegerField octet1Field = ((INode)dlField).GetSibling("NETSET_ARSSVRIPADDR1") as IIntegerField;
                (dlField as IIntegerField).Value = (Convert.ToInt32(octet3Field.CPValue, NumberFormatInfo.InvariantInfo)) + (Convert.ToInt32(octet2Field.CPValue, NumberFormatInfo.InvariantInfo) << 8) + (Convert.ToInt32(octet1Field.CPValue, NumberFormatInfo.InvariantInfo) << 16);
            }
        }

        /// <summary>
        /// The ARS server address set; octets 1 to 3 of this same address also feed
        /// ARSRadioID_Converter above.
        /// </summary>
        [BLValueConverter("Network", "NETSET_ARSSVRIPADDR", ProductFamily.ALL)]
        public class NETSET_ARSSVRIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NETSET_ARSSVRIPADDR_Converter()
                : base('.', "NETSET_ARSSVRIPADDR0", "NETSET_ARSSVRIPADDR1", "NETSET_ARSSVRIPADDR2", "NETSET_ARSSVRIPADDR3")
            {
            }
        }

        /// <summary>
        /// Position 0 of the ARS server address, the one octet the radio ID calculation leaves out.
        /// </summary>
        [BLValueConverter("Network", "NETSET_ARSSVRIPADDR0", ProductFamily.ALL)]
        public class NETSET_ARSSVRIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_ARSSVRIPADDR0_Converter()
                : base("NETSET_ARSSVRIPADDR", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_ARSSVRIPADDR1", ProductFamily.ALL)]
        public class NETSET_ARSSVRIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_ARSSVRIPADDR1_Converter()
                : base("NETSET_ARSSVRIPADDR", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_ARSSVRIPADDR2", ProductFamily.ALL)]
        public class NETSET_ARSSVRIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_ARSSVRIPADDR2_Converter()
                : base("NETSET_ARSSVRIPADDR", '.', 2, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_ARSSVRIPADDR3", ProductFamily.ALL)]
        public class NETSET_ARSSVRIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_ARSSVRIPADDR3_Converter()
                : base("NETSET_ARSSVRIPADDR", '.', 3, null)
            {
            }
        }
        #endregion

        #region NETSET_TMSADDR
        /// <summary>
        /// Same computation as the ARS radio ID, reading octets 1 to 3 of the TMS gateway address
        /// instead.
        /// </summary>
        [BLValueConverter("Network", "NETSET_TMSRADIOID", ProductFamily.ALL)]
        public class TMSRadioID_Converter : UnpackOnlyConverter
        {
            /// <summary>
            /// Same preconditions as the ARS version: the three siblings and dlField must all be
            /// IIntegerField, or the member access throws.
            /// </summary>
            public override void UnPack(IField dlField)
            {
                // Octet 3 supplies the low byte; octet 2 is shifted by 8 and octet 1 by 16 before
                // the sum below.
                IIntegerField octet3Field = ((INode)dlField).GetSibling("NETSET_TMSGWIPADDR3") as IIntegerField;
                IIntegerField octet2Field = ((INode)dlField).GetSibling("NETSET_TMSGWIPADDR2") as IIntegerField;
                IIntegerField octet1Field = ((INode)dlField).GetSibling("NETSET_TMSGWIPADDR1") as IIntegerField;
                (dlField as IIntegerField).Value = (Convert.ToInt32(octet3Field.CPValue, NumberFormatInfo.InvariantInfo)) + (Convert.ToInt32(octet2Field.CPValue, NumberFormatInfo.InvariantInfo) << 8) + (Convert.ToInt32(octet1Field.CPValue, NumberFormatInfo.InvariantInfo) << 16);
            }
        }

        /// <summary>
        /// TMS gateway address set; its octets 1 to 3 also feed TMSRadioID_Converter above.
        /// </summary>
        [BLValueConverter("Network", "NETSET_TMSGWIPADDR", ProductFamily.ALL)]
        public class NETSET_TMSGWIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NETSET_TMSGWIPADDR_Converter()
                : base('.', "NETSET_TMSGWIPADDR0", "NETSET_TMSGWIPADDR1", "NETSET_TMSGWIPADDR2", "NETSET_TMSGWIPADDR3")
            {
            }
        }

        /// <summary>
        /// Position 0 of the TMS gateway address, which the radio ID ignores.
        /// </summary>
        [BLValueConverter("Network", "NETSET_TMSGWIPADDR0", ProductFamily.ALL)]
        public class NETSET_TMSGWIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_TMSGWIPADDR0_Converter()
                : base("NETSET_TMSGWIPADDR", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_TMSGWIPADDR1", ProductFamily.ALL)]
        public class NETSET_TMSGWIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_TMSGWIPADDR1_Converter()
                : base("NETSET_TMSGWIPADDR", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_TMSGWIPADDR2", ProductFamily.ALL)]
        public class NETSET_TMSGWIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_TMSGWIPADDR2_Converter()
                : base("NETSET_TMSGWIPADDR", '.', 2, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_TMSGWIPADDR3", ProductFamily.ALL)]
        public class NETSET_TMSGWIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_TMSGWIPADDR3_Converter()
                : base("NETSET_TMSGWIPADDR", '.', 3, null)
            {
            }
        }
        #endregion


        #region NETSET_DTRTDESTADDR
        /// <summary>
        /// MTP850 only; builds the destination radio ID from BTDTRTIPADDR octets 1 to 3 with the
        /// same byte layout as the ARS and TMS IDs.
        /// </summary>
        [BLValueConverter("Network", "NETSET_DTRTDESTRADIOID", ProductFamily.MTP850)]
        public class DestinationRadioID_Converter : UnpackOnlyConverter
        {
            public override void UnPack(IField dlField)
            {
                // Octet 3 is the low byte, octet 2 the middle byte and octet 1 the high byte of
                // the result.
                IIntegerField octet3Field = ((INode)dlField).GetSibling("NETSET_BTDTRTIPADDR3") as IIntegerField;
                IIntegerField octet2Field = ((INode)dlField).GetSibling("NETSET_BTDTRTIPADDR2") as IIntegerField;
                IIntegerField octet1Field = ((INode)dlField).GetSibling("NETSET_BTDTRTIPADDR1") as IIntegerField;
                (dlField as IIntegerField).Value = (Convert.ToInt32(octet3Field.CPValue, NumberFormatInfo.InvariantInfo)) + (Convert.ToInt32(octet2Field.CPValue, NumberFormatInfo.InvariantInfo) << 8) + (Convert.ToInt32(octet1Field.CPValue, NumberFormatInfo.InvariantInfo) << 16);
            }
        }

        /// <summary>
        /// MTP850 only; picks the destination network type from how far octet 0 of the BTDTRTIPADDR
        /// address lies above the NETSET_CAINETID value.
        /// </summary>
        [BLValueConverter("Network", "NETSET_DTRTDESTNETTYPE", ProductFamily.MTP850)]
        public class DestinationNetworkType_Converter : UnpackOnlyConverter
        {
            public override void UnPack(IField dlField)
            {
                // Reads NETSET_CAINETID from record 0 of the top-level "Radios" record set,
                // reached through the document root; that set needs at least one record and the
                // field must be an IIntegerField.
                IIntegerField iiProperty = ((INodePath)((INodePath)((INode)dlField).Document.Root).GetRecSetOfTopLevel("Radios")[0]).GetField("NETSET_CAINETID") as IIntegerField;
                // Offset = octet 0 of the destination address minus the CAI network ID; for
                // example, ID 10 and octet 0 of 12 give 2.
                int addrNodeValue = Convert.ToInt32((((INode)dlField).GetSibling("NETSET_BTDTRTIPADDR0") as IIntegerField).CPValue, NumberFormatInfo.InvariantInfo) - Convert.ToInt32(iiProperty.CPValue, NumberFormatInfo.InvariantInfo);
                // dlField must be an IListField; the Key of the chosen list entry becomes its
                // value.
                IListField lfProperty = dlField as IListField;
                switch (addrNodeValue)
                {
                    // An offset of 0, meaning octet 0 equals the network ID, selects CAI.
                    case 0:
                        lfProperty.Value = NETSET_DTRTDESTNETTYPE_Lov.CAI.Key;
                        break;
                    // An offset of 1 selects PCUSB.
                    case 1:
                        lfProperty.Value = NETSET_DTRTDESTNETTYPE_Lov.PCUSB.Key;
                        break;
                    // An offset of 2 selects PCBT, as in the example of 12 minus 10.
                    case 2:
                        lfProperty.Value = NETSET_DTRTDESTNETTYPE_Lov.PCBT.Key;
                        break;
                    // Any other offset, negative or above 2, leaves the field's current value
                    // unchanged.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Like every converter in this region, the destination address set registers for MTP850
        /// only.
        /// </summary>
        [BLValueConverter("Network", "NETSET_BTDTRTIPADDR", ProductFamily.MTP850)]
        public class NETSET_BTDTRTIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
        {
            public NETSET_BTDTRTIPADDR_Converter()
                : base('.', "NETSET_BTDTRTIPADDR0", "NETSET_BTDTRTIPADDR1", "NETSET_BTDTRTIPADDR2", "NETSET_BTDTRTIPADDR3")
            {
            }
        }

        /// <summary>
        /// Position 0 of the destination address; it is also the octet that
        /// DestinationNetworkType_Converter compares against the network ID.
        /// </summary>
        [BLValueConverter("Network", "NETSET_BTDTRTIPADDR0", ProductFamily.MTP850)]
        public class NETSET_BTDTRTIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_BTDTRTIPADDR0_Converter()
                : base("NETSET_BTDTRTIPADDR", '.', 0, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_BTDTRTIPADDR1", ProductFamily.MTP850)]
        public class NETSET_BTDTRTIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_BTDTRTIPADDR1_Converter()
                : base("NETSET_BTDTRTIPADDR", '.', 1, null)
            {
            }
        }

        [BLValueConverter("Network", "NETSET_BTDTRTIPADDR2", ProductFamily.MTP850)]
        public class NETSET_BTDTRTIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_BTDTRTIPADDR2_Converter()
                : base("NETSET_BTDTRTIPADDR", '.', 2, null)
            {
            }
        }

        /// <summary>
        /// Position 3 of the destination address, the low byte of the destination radio ID.
        /// </summary>
        [BLValueConverter("Network", "NETSET_BTDTRTIPADDR3", ProductFamily.MTP850)]
        public class NETSET_BTDTRTIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
        {
            public NETSET_BTDTRTIPADDR3_Converter()
                : base("NETSET_BTDTRTIPADDR", '.', 3, null)
            {
            }
        }
        #endregion


        #endregion
    }
}
