/*
 * Registers converters, each keyed by a category, a field name and a product family, that move
 * values between a field's stored CPValue and its Value. Unpack-only converters set a field's
 * Value from sibling fields' CPValues, and pack-only converters set a field's CPValue from a
 * sibling's Value. Most groups pair a whole-value field (an IP address or a six-part hardware
 * address) with its numbered part fields through concat base classes, which are given a separator
 * and the part order. Hand-written converters pack address octets into an integer ID, derive a
 * network type from an octet offset, map a list choice to a 0–3 code and back, and invert a
 * voice-only flag.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{

    [BLValueConverter("Network", "NETSET_USBINDTRTDESTRADIOID", ProductFamily.XPR)]
    public class DestinationRadioID_NETSET_USBINDTRTDESTRADIOID_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Builds a 24-bit value with octet 3 as the low byte, octet 2 in the middle and octet 1 on
        /// top. Octet 0 is not used here; it feeds the network type converter below. Example:
        /// octets 1, 2 and 3 of 12, 0 and 5 give 5 + (0 &lt;&lt; 8) + (12 &lt;&lt; 16) = 786437.
        /// The parts are added, not masked, so an octet above 255 would spill into the next byte.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Each sibling lookup uses 'as', so a missing or non-integer sibling becomes null and
            // reading its CPValue below throws NullReferenceException.
            IIntegerField destIP3 = dlField.GetSibling("NETSET_USBINDTRTIPADDR3") as IIntegerField;
            IIntegerField destIP2 = dlField.GetSibling("NETSET_USBINDTRTIPADDR2") as IIntegerField;
            IIntegerField destIP1 = dlField.GetSibling("NETSET_USBINDTRTIPADDR1") as IIntegerField;
            // The field being unpacked must itself be an integer field to receive the result.
            IIntegerField destIntIP = dlField as IIntegerField;
            // CPValue is converted with the invariant culture, so the result does not depend on
            // the machine's number format.
            destIntIP.Value = Convert.ToInt32(destIP3.CPValue, NumberFormatInfo.InvariantInfo) + (Convert.ToInt32(destIP2.CPValue, NumberFormatInfo.InvariantInfo) << 8) + (Convert.ToInt32(destIP1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }

    [BLValueConverter("Network", "NETSET_USBINDTRTDESTNETTYPE", ProductFamily.XPR)]
    public class DestinationNetworkType_NETSET_USBINDTRTDESTNETTYPE_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Derives the destination network type from how far octet 0 of the destination address
        /// lies above NETSET_CAINETID on the first record of the top-level Radios set. Example: a
        /// CAI ID of 12 and an octet 0 of 13 give 1, which selects PCUSB.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Goes up to the document root because the CAI ID lives on a record outside this
            // field's own record.
            IBLDocument instDoc = dlField.Document;
            INodeSet rNode = instDoc.Root;
            // Index 0 needs the Radios set to hold at least one record, and the 'as' cast yields
            // null if that entry is not an IRecord.
            IRecord nwCaiRec = rNode.GetRecSetOfTopLevel("Radios")[0] as IRecord;
            IIntegerField destIP0 = (dlField.GetSibling("NETSET_USBINDTRTIPADDR0")) as IIntegerField;
            IIntegerField netCaiId = nwCaiRec.GetField("NETSET_CAINETID") as IIntegerField;
            // The difference can be negative or above 2 when octet 0 does not sit just above the
            // CAI ID. Such values reach the default case.
            int destNwtype = Convert.ToInt32(destIP0.CPValue, NumberFormatInfo.InvariantInfo) - Convert.ToInt32(netCaiId.CPValue, NumberFormatInfo.InvariantInfo);
            // The target is a list field, so it receives a list key rather than the raw offset.
            IListField enumField = dlField as IListField;
            //default value set. If any changes made to udnerlying value, this code needs to be rasied. 
            switch (destNwtype)
            {
                // Offset 0 means octet 0 equals the CAI ID itself.
                case 0: enumField.Value = NETSET_USBINDTRTDESTNETTYPE_Lov.CAI.Key; break;
                case 1: enumField.Value = NETSET_USBINDTRTDESTNETTYPE_Lov.PCUSB.Key; break;
                case 2: enumField.Value = NETSET_USBINDTRTDESTNETTYPE_Lov.PCBT.Key; break;
                // Any other offset leaves the list field's current value in place.
                default: break;
            } 

        }

    }

    /// <summary>
    /// Whole destination address, unpack-only. The base is given '.' and the four octet fields in
    /// order 0 to 3, the same order the part converters below use as their indexes.
    /// </summary>
    [BLValueConverter("Network", "NETSET_USBINDTRTIPADDR", (ProductFamily)132)]
    public class DestinationIP_NETSET_USBINDTRTIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public DestinationIP_NETSET_USBINDTRTIPADDR_Converter() : base('.', "NETSET_USBINDTRTIPADDR0", "NETSET_USBINDTRTIPADDR1", "NETSET_USBINDTRTIPADDR2", "NETSET_USBINDTRTIPADDR3") { }
    }

    /// <summary>
    /// Each part converter is pack-only and names the whole field, the separator and its own index.
    /// The index must match the part's place in the list given to the whole-field converter.
    /// </summary>
    [BLValueConverter("Network", "NETSET_USBINDTRTIPADDR0", (ProductFamily)132)]
    public class NETSET_USBINDTRTIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_USBINDTRTIPADDR0_Converter() : base("NETSET_USBINDTRTIPADDR", '.', 0) { } }

    [BLValueConverter("Network", "NETSET_USBINDTRTIPADDR1", (ProductFamily)132)]
    public class NETSET_USBINDTRTIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_USBINDTRTIPADDR1_Converter() : base("NETSET_USBINDTRTIPADDR", '.', 1) { } }

    [BLValueConverter("Network", "NETSET_USBINDTRTIPADDR2", (ProductFamily)132)]
    public class NETSET_USBINDTRTIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_USBINDTRTIPADDR2_Converter() : base("NETSET_USBINDTRTIPADDR", '.', 2) { } }

    /// <summary>
    /// Index 3 is the fourth and last name in the whole-field list above.
    /// </summary>
    [BLValueConverter("Network", "NETSET_USBINDTRTIPADDR3", (ProductFamily)132)]
    public class NETSET_USBINDTRTIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_USBINDTRTIPADDR3_Converter() : base("NETSET_USBINDTRTIPADDR", '.', 3) { } }

    /// <summary>
    /// Same packing as the destination radio ID, applied to the XCMP server address. Octet 0 is
    /// ignored here as well.
    /// </summary>
    [BLValueConverter("Network", "NETSET_XCMPSERVERID", ProductFamily.XPR)]
    public class XCMPServerID_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Example: octets 1, 2 and 3 of 0, 1 and 2 give 2 + (1 &lt;&lt; 8) + (0 &lt;&lt; 16) =
        /// 258.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // A missing or non-integer sibling becomes null and throws when its CPValue is read.
            IIntegerField serverIP3 = dlField.GetSibling("NETSET_XCMPSERVERIPADDRESS3") as IIntegerField;
            IIntegerField serverIP2 = dlField.GetSibling("NETSET_XCMPSERVERIPADDRESS2") as IIntegerField;
            IIntegerField serverIP1 = dlField.GetSibling("NETSET_XCMPSERVERIPADDRESS1") as IIntegerField;
            IIntegerField serverIntIP = dlField as IIntegerField;
            serverIntIP.Value = Convert.ToInt32(serverIP3.CPValue, NumberFormatInfo.InvariantInfo) + (Convert.ToInt32(serverIP2.CPValue, NumberFormatInfo.InvariantInfo) << 8) + (Convert.ToInt32(serverIP1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }

    /// <summary>
    /// Whole XCMP server address, paired with the four pack-only octet converters that follow,
    /// indexed 0 to 3.
    /// </summary>
    [BLValueConverter("Network", "NETSET_XCMPSERVERIPADDRESS", (ProductFamily)132)]
    public class XCMPServerIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public XCMPServerIP_Converter() : base('.', "NETSET_XCMPSERVERIPADDRESS0", "NETSET_XCMPSERVERIPADDRESS1", "NETSET_XCMPSERVERIPADDRESS2", "NETSET_XCMPSERVERIPADDRESS3") { }
    }

    /// <summary>
    /// Index 0 matches NETSET_XCMPSERVERIPADDRESS0, the first name listed above.
    /// </summary>
    [BLValueConverter("Network", "NETSET_XCMPSERVERIPADDRESS0", (ProductFamily)132)]
    public class NETSET_XCMPSERVERIPADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_XCMPSERVERIPADDRESS0_Converter() : base("NETSET_XCMPSERVERIPADDRESS", '.', 0) { } }

    [BLValueConverter("Network", "NETSET_XCMPSERVERIPADDRESS1", (ProductFamily)132)]
    public class NETSET_XCMPSERVERIPADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_XCMPSERVERIPADDRESS1_Converter() : base("NETSET_XCMPSERVERIPADDRESS", '.', 1) { } }

    [BLValueConverter("Network", "NETSET_XCMPSERVERIPADDRESS2", (ProductFamily)132)]
    public class NETSET_XCMPSERVERIPADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_XCMPSERVERIPADDRESS2_Converter() : base("NETSET_XCMPSERVERIPADDRESS", '.', 2) { } }

    [BLValueConverter("Network", "NETSET_XCMPSERVERIPADDRESS3", (ProductFamily)132)]
    public class NETSET_XCMPSERVERIPADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NETSET_XCMPSERVERIPADDRESS3_Converter() : base("NETSET_XCMPSERVERIPADDRESS", '.', 3) { } }

    
    /// <summary>
    /// The Bluetooth hardware addresses use string parts joined by ':' with six positions, indexes
    /// 0 to 5, unlike the four integer octets of the IP groups.
    /// </summary>
    [BLValueConverter("Network", "RC_BTPHWADDRSPP", (ProductFamily)132)]
    public class RemoteSPPAddress_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RemoteSPPAddress_Converter() : base(':', "RC_BTPHWADDRSPP0", "RC_BTPHWADDRSPP1", "RC_BTPHWADDRSPP2", "RC_BTPHWADDRSPP3", "RC_BTPHWADDRSPP4", "RC_BTPHWADDRSPP5") { }
    }

    /// <summary>
    /// This is the part converter for position 0. Positions 1 to 5 follow the same pattern, and
    /// their indexes must stay in step with the six names in the whole-address constructor.
    /// </summary>
    [BLValueConverter("Network", "RC_BTPHWADDRSPP0", (ProductFamily)132)]
    public class RC_BTPHWADDRSPP0_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRSPP0_Converter() : base("RC_BTPHWADDRSPP", ':', 0) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRSPP1", (ProductFamily)132)]
    public class RC_BTPHWADDRSPP1_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRSPP1_Converter() : base("RC_BTPHWADDRSPP", ':', 1) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRSPP2", (ProductFamily)132)]
    public class RC_BTPHWADDRSPP2_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRSPP2_Converter() : base("RC_BTPHWADDRSPP", ':', 2) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRSPP3", (ProductFamily)132)]
    public class RC_BTPHWADDRSPP3_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRSPP3_Converter() : base("RC_BTPHWADDRSPP", ':', 3) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRSPP4", (ProductFamily)132)]
    public class RC_BTPHWADDRSPP4_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRSPP4_Converter() : base("RC_BTPHWADDRSPP", ':', 4) { } }

    /// <summary>
    /// Index 5 is the sixth and last SPP part.
    /// </summary>
    [BLValueConverter("Network", "RC_BTPHWADDRSPP5", (ProductFamily)132)]
    public class RC_BTPHWADDRSPP5_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRSPP5_Converter() : base("RC_BTPHWADDRSPP", ':', 5) { } }

   
    /// <summary>
    /// Same six-part ':' layout as the SPP address, for the RC_BTPHWADDRHSP fields.
    /// </summary>
    [BLValueConverter("Network", "RC_BTPHWADDRHSP", (ProductFamily)132)]
    public class RemoteHSPAddress_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RemoteHSPAddress_Converter() : base(':', "RC_BTPHWADDRHSP0", "RC_BTPHWADDRHSP1", "RC_BTPHWADDRHSP2", "RC_BTPHWADDRHSP3", "RC_BTPHWADDRHSP4", "RC_BTPHWADDRHSP5") { }
    }

    /// <summary>
    /// Part indexes 0 to 5 follow the order of the six names listed just above.
    /// </summary>
    [BLValueConverter("Network", "RC_BTPHWADDRHSP0", (ProductFamily)132)]
    public class RC_BTPHWADDRHSP0_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRHSP0_Converter() : base("RC_BTPHWADDRHSP", ':', 0) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRHSP1", (ProductFamily)132)]
    public class RC_BTPHWADDRHSP1_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRHSP1_Converter() : base("RC_BTPHWADDRHSP", ':', 1) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRHSP2", (ProductFamily)132)]
    public class RC_BTPHWADDRHSP2_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRHSP2_Converter() : base("RC_BTPHWADDRHSP", ':', 2) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRHSP3", (ProductFamily)132)]
    public class RC_BTPHWADDRHSP3_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRHSP3_Converter() : base("RC_BTPHWADDRHSP", ':', 3) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRHSP4", (ProductFamily)132)]
    public class RC_BTPHWADDRHSP4_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRHSP4_Converter() : base("RC_BTPHWADDRHSP", ':', 4) { } }

    [BLValueConverter("Network", "RC_BTPHWADDRHSP5", (ProductFamily)132)]
    public class RC_BTPHWADDRHSP5_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTPHWADDRHSP5_Converter() : base("RC_BTPHWADDRHSP", ':', 5) { } }

   
    /// <summary>
    /// Same layout again for the RC_BTHWADDRSPPPTT fields. The class name differs from the field
    /// prefix, so search by the attribute's field name.
    /// </summary>
    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT", (ProductFamily)132)]
    public class PODPTTDeviceAddress_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public PODPTTDeviceAddress_Converter() : base(':', "RC_BTHWADDRSPPPTT0", "RC_BTHWADDRSPPPTT1", "RC_BTHWADDRSPPPTT2", "RC_BTHWADDRSPPPTT3", "RC_BTHWADDRSPPPTT4", "RC_BTHWADDRSPPPTT5") { }
    }

    /// <summary>
    /// Position 0 of the six parts, and 1 to 5 follow.
    /// </summary>
    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT0", (ProductFamily)132)]
    public class RC_BTHWADDRSPPPTT0_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTHWADDRSPPPTT0_Converter() : base("RC_BTHWADDRSPPPTT", ':', 0) { } }

    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT1", (ProductFamily)132)]
    public class RC_BTHWADDRSPPPTT1_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTHWADDRSPPPTT1_Converter() : base("RC_BTHWADDRSPPPTT", ':', 1) { } }

    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT2", (ProductFamily)132)]
    public class RC_BTHWADDRSPPPTT2_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTHWADDRSPPPTT2_Converter() : base("RC_BTHWADDRSPPPTT", ':', 2) { } }

    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT3", (ProductFamily)132)]
    public class RC_BTHWADDRSPPPTT3_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTHWADDRSPPPTT3_Converter() : base("RC_BTHWADDRSPPPTT", ':', 3) { } }

    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT4", (ProductFamily)132)]
    public class RC_BTHWADDRSPPPTT4_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTHWADDRSPPPTT4_Converter() : base("RC_BTHWADDRSPPPTT", ':', 4) { } }

    [BLValueConverter("Network", "RC_BTHWADDRSPPPTT5", (ProductFamily)132)]
    public class RC_BTHWADDRSPPPTT5_Converter : ConcatWith_PackOnlyConverter<IStrField> { public RC_BTHWADDRSPPPTT5_Converter() : base("RC_BTHWADDRSPPPTT", ':', 5) { } }

    /// <summary>
    /// Registered with an extra empty-string attribute argument, as is the matching unpack
    /// converter below.
    /// </summary>
    [BLValueConverter("Network", "NETSET_PCFWFLG", ProductFamily.DP3600, "")]
    public class NETSET_PCFWFLG_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Stores the integer code for the list choice held in the sibling NETSET_PCFWFLGPLUS:
        /// disabled is 0, USB is 1, Bluetooth is 2 and non-IP is 3. A value that matches none of
        /// the four keys leaves CPValue unchanged. These codes must stay in step with the reverse
        /// mapping in NETSET_PCFWFLGPLUS_Converter.
        /// </summary>
        public override void Pack(IField dlField)
        {
            // The list sibling must exist and be a list field, or the first comparison throws on
            // null.
            IListField PCFWFLGPLUSField = dlField.GetSibling("NETSET_PCFWFLGPLUS") as IListField;
            IIntegerField PCFWFLGField = dlField as IIntegerField;

            if (PCFWFLGPLUSField.Value == NETSET_PCFWFLGPLUS_Lov.STR_DISABLED.Key)
            {
                PCFWFLGField.CPValue = 0;
            }
            else if (PCFWFLGPLUSField.Value == NETSET_PCFWFLGPLUS_Lov.VIAUSB.Key)
            {
                PCFWFLGField.CPValue = 1;
            }
            else if (PCFWFLGPLUSField.Value == NETSET_PCFWFLGPLUS_Lov.VIABLUETOOTH.Key)
            {
                PCFWFLGField.CPValue = 2;
            }
            else if (PCFWFLGPLUSField.Value == NETSET_PCFWFLGPLUS_Lov.VIANONIP.Key)
            {
                PCFWFLGField.CPValue = 3;
            }
        }
    }

    [BLValueConverter("Network", "NETSET_PCFWFLGPLUS", ProductFamily.DP3600, "")]
    public class NETSET_PCFWFLGPLUS_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Reverses the pack mapping above by reading the stored code of NETSET_PCFWFLG and
        /// selecting the matching list key. Example: a stored 2 selects VIABLUETOOTH. A code
        /// outside 0 to 3 leaves the list value as it was.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IIntegerField PCFWFLGField = dlField.GetSibling("NETSET_PCFWFLG") as IIntegerField;
            IListField PCFWFLGPLUSField = dlField as IListField;
            // The code is converted once with the invariant culture and then compared against each
            // constant in turn.
            int PCFWFLG = Convert.ToInt32(PCFWFLGField.CPValue, NumberFormatInfo.InvariantInfo);

            if (PCFWFLG == 0)
            {
                PCFWFLGPLUSField.Value = NETSET_PCFWFLGPLUS_Lov.STR_DISABLED.Key;
            }
            else if (PCFWFLG == 1)
            {
                PCFWFLGPLUSField.Value = NETSET_PCFWFLGPLUS_Lov.VIAUSB.Key;
            }
            else if (PCFWFLG == 2)
            {
                PCFWFLGPLUSField.Value = NETSET_PCFWFLGPLUS_Lov.VIABLUETOOTH.Key;
            }
            else if (PCFWFLG == 3)
            {
                PCFWFLGPLUSField.Value = NETSET_PCFWFLGPLUS_Lov.VIANONIP.Key;
            }
        }
    }

    //DATACAPABILITY is not VOICEONLY, so the logic is different. 
    [BLValueConverter("Network", "SURC_DATACAPABILITY", ProductFamily.APX)]
    public class SURC_DATACAPABILITY_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Stores the data-capability flag as the inverse of the voice-only flag's Value:
        /// voice-only true stores false, and voice-only false stores true.
        /// </summary>
        public override void Pack(IField dlField)
        {
            // A missing or non-bool SURC_VOICEONLY sibling becomes null and throws on the read
            // below.
            IBoolField EnVoiceField = dlField.GetSibling("SURC_VOICEONLY") as IBoolField;
            IBoolField SURC_DATACAPABILITYField = dlField as IBoolField;
            SURC_DATACAPABILITYField.CPValue = !EnVoiceField.Value;
        }
    }

    [BLValueConverter("Network", "SURC_VOICEONLY", ProductFamily.APX)]
    public class SURC_VOICEONLY_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Inverse of the pack above, so a round trip returns the original voice-only value.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IBoolField surc_dataVoceField = dlField.GetSibling("SURC_DATACAPABILITY") as IBoolField;
            IBoolField surc_VoceField = dlField as IBoolField;
            // The explicit cast requires the stored CPValue to hold a bool.
            surc_VoceField.Value = !(bool) surc_dataVoceField.CPValue;
        }

    }



    /// <summary>
    /// Ethernet IP under family value 16, with four integer octets joined by '.' and parts indexed
    /// 0 to 3 below.
    /// </summary>
    [BLValueConverter("Network", "MTST_MTSTETHNTIP", (ProductFamily)16)]
    public class EthernetIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField> { public EthernetIP_Converter() : base('.', "MTST_MTSTETHNTIP0", "MTST_MTSTETHNTIP1", "MTST_MTSTETHNTIP2", "MTST_MTSTETHNTIP3") { } }

    /// <summary>
    /// The index of each part converter must match its position among the four names given to
    /// EthernetIP_Converter.
    /// </summary>
    [BLValueConverter("Network", "MTST_MTSTETHNTIP0", (ProductFamily)16)]
    public class MTST_MTSTETHNTIP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public MTST_MTSTETHNTIP0_Converter() : base("MTST_MTSTETHNTIP", '.', 0) { } }

    [BLValueConverter("Network", "MTST_MTSTETHNTIP1", (ProductFamily)16)]
    public class MTST_MTSTETHNTIP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public MTST_MTSTETHNTIP1_Converter() : base("MTST_MTSTETHNTIP", '.', 1) { } }

    [BLValueConverter("Network", "MTST_MTSTETHNTIP2", (ProductFamily)16)]
    public class MTST_MTSTETHNTIP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public MTST_MTSTETHNTIP2_Converter() : base("MTST_MTSTETHNTIP", '.', 2) { } }

    /// <summary>
    /// Index 3 pairs with MTST_MTSTETHNTIP3, the last name in that list.
    /// </summary>
    [BLValueConverter("Network", "MTST_MTSTETHNTIP3", (ProductFamily)16)]
    public class MTST_MTSTETHNTIP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public MTST_MTSTETHNTIP3_Converter() : base("MTST_MTSTETHNTIP", '.', 3) { } }


    /// <summary>
    /// Same four-octet layout for the NCSB Ethernet IP fields under family value 32.
    /// </summary>
    [BLValueConverter("Network", "NCSB_ETHERNET_IP", (ProductFamily)32)]
    public class NetworkConfigSetting_EthernetIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField> { public NetworkConfigSetting_EthernetIP_Converter() : base('.', "NCSB_ETHERNET_IP0", "NCSB_ETHERNET_IP1", "NCSB_ETHERNET_IP2", "NCSB_ETHERNET_IP3") { } }

    /// <summary>
    /// Parts 0 to 3 line up with the names passed to NetworkConfigSetting_EthernetIP_Converter, in
    /// that order.
    /// </summary>
    [BLValueConverter("Network", "NCSB_ETHERNET_IP0", (ProductFamily)32)]
    public class NCSB_ETHERNET_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NCSB_ETHERNET_IP0_Converter() : base("NCSB_ETHERNET_IP", '.', 0) { } }

    [BLValueConverter("Network", "NCSB_ETHERNET_IP1", (ProductFamily)32)]
    public class NCSB_ETHERNET_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NCSB_ETHERNET_IP1_Converter() : base("NCSB_ETHERNET_IP", '.', 1) { } }

    [BLValueConverter("Network", "NCSB_ETHERNET_IP2", (ProductFamily)32)]
    public class NCSB_ETHERNET_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NCSB_ETHERNET_IP2_Converter() : base("NCSB_ETHERNET_IP", '.', 2) { } }

    /// <summary>
    /// Index 3 pairs with NCSB_ETHERNET_IP3, the fourth name listed above.
    /// </summary>
    [BLValueConverter("Network", "NCSB_ETHERNET_IP3", (ProductFamily)32)]
    public class NCSB_ETHERNET_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField> { public NCSB_ETHERNET_IP3_Converter() : base("NCSB_ETHERNET_IP", '.', 3) { } }

}
