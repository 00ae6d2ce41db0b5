/*
 * Registers converters for the PRO5150 family in the Radios table, in nine groups of five classes,
 * one group for each dotted network setting: DHCP client addresses, NTP server addresses, a
 * secondary DNS server, DHCP server addresses and subnet masks. Each group has one whole-field
 * converter on the unpack-only base and four part converters on the pack-only base. The
 * whole-field converter gets the '.' separator and four part names. Each part converter gets the
 * whole-field name, the same separator and a position from 0 to 3. A group holds together only
 * through these strings and positions, so renaming or reordering one side needs the same change on
 * the other.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{   /// <summary>
    /// NCSB DHCP Client IP 1 
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_1_ADDRESS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The four part names are listed in position order, ending in 0 to 3. Each must equal the
        /// attribute field name of one part converter below, whose index matches its place in this
        /// list.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_1_ADDRESS_Converter()
            : base('.', "NCSB_DHCP_CLIENT_IP_1_ADDRESS0", "NCSB_DHCP_CLIENT_IP_1_ADDRESS1", "NCSB_DHCP_CLIENT_IP_1_ADDRESS2", "NCSB_DHCP_CLIENT_IP_1_ADDRESS3")
        { }
    }
    /// <summary>
    /// Part 0 is registered as a field of its own, under the same table and product family as the
    /// whole field. Like the whole field, it uses IIntegerField as the type argument.
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_1_ADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Refers back to the whole field by its exact name and passes position 0, the first entry
        /// in the list given by the whole-field converter.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_1_ADDRESS0_Converter()
            : base("NCSB_DHCP_CLIENT_IP_1_ADDRESS", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_1_ADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 1 is the second name in the whole-field list. The index passed here, not the
        /// digit in the class name, is what the base receives.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_1_ADDRESS1_Converter()
            : base("NCSB_DHCP_CLIENT_IP_1_ADDRESS", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_1_ADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 2 matches the third listed name.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_1_ADDRESS2_Converter()
            : base("NCSB_DHCP_CLIENT_IP_1_ADDRESS", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_1_ADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 3 is the last of the four names listed above, so no part of this group passes a
        /// higher index.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_1_ADDRESS3_Converter()
            : base("NCSB_DHCP_CLIENT_IP_1_ADDRESS", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP Client IP 
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_ADDRESS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Same layout as the group above, for the field without the _1 infix. Its part names and
        /// the parent name used by its part converters are separate strings, so the two groups
        /// share nothing.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_ADDRESS_Converter()
            : base('.', "NCSB_DHCP_CLIENT_IP_ADDRESS0", "NCSB_DHCP_CLIENT_IP_ADDRESS1", "NCSB_DHCP_CLIENT_IP_ADDRESS2", "NCSB_DHCP_CLIENT_IP_ADDRESS3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_ADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 of NCSB_DHCP_CLIENT_IP_ADDRESS. When copying a part converter from the _1
        /// group, both the attribute name and this parent name must be changed.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_ADDRESS0_Converter()
            : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_ADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_CLIENT_IP_ADDRESS1_Converter()
            : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_ADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_CLIENT_IP_ADDRESS2_Converter()
            : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_CLIENT_IP_ADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Last position of this group, matching NCSB_DHCP_CLIENT_IP_ADDRESS3 in the list above.
        /// </summary>
        public NCSB_DHCP_CLIENT_IP_ADDRESS3_Converter()
            : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP NTP
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_1_IP", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_1_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// NTP group with the _1 infix: four parts ending in IP0 to IP3, joined by '.', in the
        /// order the part converters' indexes expect.
        /// </summary>
        public NCSB_DHCP_NTP_SERVER_1_IP_Converter()
            : base('.', "NCSB_DHCP_NTP_SERVER_1_IP0", "NCSB_DHCP_NTP_SERVER_1_IP1", "NCSB_DHCP_NTP_SERVER_1_IP2", "NCSB_DHCP_NTP_SERVER_1_IP3")
        { }
    }

    /// <summary>
    /// Each NTP part is keyed by its part name, table and product family. A different family here
    /// would register the part for another product than its whole field.
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_1_IP0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_1_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 0 ties this part to the first name in the NTP list.
        /// </summary>
        public NCSB_DHCP_NTP_SERVER_1_IP0_Converter()
            : base("NCSB_DHCP_NTP_SERVER_1_IP", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_1_IP1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_1_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_NTP_SERVER_1_IP1_Converter()
            : base("NCSB_DHCP_NTP_SERVER_1_IP", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_1_IP2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_1_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_NTP_SERVER_1_IP2_Converter()
            : base("NCSB_DHCP_NTP_SERVER_1_IP", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_1_IP3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_1_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Index 3 ties this part to the last name in the NTP list.
        /// </summary>
        public NCSB_DHCP_NTP_SERVER_1_IP3_Converter()
            : base("NCSB_DHCP_NTP_SERVER_1_IP", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_IP", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// NTP group without the _1 infix. Its whole-field name is NCSB_DHCP_NTP_SERVER_IP, which
        /// is the parent name each of its part converters passes.
        /// </summary>
        public NCSB_DHCP_NTP_SERVER_IP_Converter()
            : base('.', "NCSB_DHCP_NTP_SERVER_IP0", "NCSB_DHCP_NTP_SERVER_IP1", "NCSB_DHCP_NTP_SERVER_IP2", "NCSB_DHCP_NTP_SERVER_IP3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_IP0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// First part of the NTP group without the infix.
        /// </summary>
        public NCSB_DHCP_NTP_SERVER_IP0_Converter()
            : base("NCSB_DHCP_NTP_SERVER_IP", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_IP1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_NTP_SERVER_IP1_Converter()
            : base("NCSB_DHCP_NTP_SERVER_IP", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_IP2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_NTP_SERVER_IP2_Converter()
            : base("NCSB_DHCP_NTP_SERVER_IP", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_IP3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_NTP_SERVER_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Last part; the index 3 and the suffix 3 agree, as in every other group.
        /// </summary>
        public NCSB_DHCP_NTP_SERVER_IP3_Converter()
            : base("NCSB_DHCP_NTP_SERVER_IP", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP DNS 
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SECONDARY_DNS_SERVER_IP__Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The class name has a double underscore, but its part converters repeat the attribute
        /// field name, NCSB_DHCP_SECONDARY_DNS_SERVER_IP, not the class name.
        /// </summary>
        public NCSB_DHCP_SECONDARY_DNS_SERVER_IP__Converter()
            : base('.', "NCSB_DHCP_SECONDARY_DNS_SERVER_IP0", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP1", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP2", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SECONDARY_DNS_SERVER_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 of the secondary DNS address.
        /// </summary>
        public NCSB_DHCP_SECONDARY_DNS_SERVER_IP0_Converter()
            : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SECONDARY_DNS_SERVER_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SECONDARY_DNS_SERVER_IP1_Converter()
            : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SECONDARY_DNS_SERVER_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SECONDARY_DNS_SERVER_IP2_Converter()
            : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SECONDARY_DNS_SERVER_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 3, the last part of the secondary DNS address.
        /// </summary>
        public NCSB_DHCP_SECONDARY_DNS_SERVER_IP3_Converter()
            : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP Server 1
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_1_IP", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_1_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Server group with the _1 infix: the same four-part list, in position order, with the '.'
        /// separator.
        /// </summary>
        public NCSB_DHCP_SERVER_1_IP_Converter()
            : base('.', "NCSB_DHCP_SERVER_1_IP0", "NCSB_DHCP_SERVER_1_IP1", "NCSB_DHCP_SERVER_1_IP2", "NCSB_DHCP_SERVER_1_IP3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_1_IP0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_1_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// First part; its parent name must be NCSB_DHCP_SERVER_1_IP exactly, as written in the
        /// whole-field attribute.
        /// </summary>
        public NCSB_DHCP_SERVER_1_IP0_Converter()
            : base("NCSB_DHCP_SERVER_1_IP", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_1_IP1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_1_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SERVER_1_IP1_Converter()
            : base("NCSB_DHCP_SERVER_1_IP", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_1_IP2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_1_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SERVER_1_IP2_Converter()
            : base("NCSB_DHCP_SERVER_1_IP", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_1_IP3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_1_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Last part of the server group with the _1 infix.
        /// </summary>
        public NCSB_DHCP_SERVER_1_IP3_Converter()
            : base("NCSB_DHCP_SERVER_1_IP", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP Server
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Server group without the infix. Its four names end in 0 to 3, like every other list in
        /// this file.
        /// </summary>
        public NCSB_DHCP_SERVER_IP_Converter()
            : base('.', "NCSB_DHCP_SERVER_IP0", "NCSB_DHCP_SERVER_IP1", "NCSB_DHCP_SERVER_IP2", "NCSB_DHCP_SERVER_IP3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_IP0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 of NCSB_DHCP_SERVER_IP.
        /// </summary>
        public NCSB_DHCP_SERVER_IP0_Converter()
            : base("NCSB_DHCP_SERVER_IP", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_IP1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SERVER_IP1_Converter()
            : base("NCSB_DHCP_SERVER_IP", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_IP2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SERVER_IP2_Converter()
            : base("NCSB_DHCP_SERVER_IP", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SERVER_IP3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 3 of NCSB_DHCP_SERVER_IP.
        /// </summary>
        public NCSB_DHCP_SERVER_IP3_Converter()
            : base("NCSB_DHCP_SERVER_IP", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP Subnet Mask 
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_1_MASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Subnet mask group with the _1 infix, built the same way as the address groups above.
        /// </summary>
        public NCSB_DHCP_SUBNET_1_MASK_Converter()
            : base('.', "NCSB_DHCP_SUBNET_1_MASK0", "NCSB_DHCP_SUBNET_1_MASK1", "NCSB_DHCP_SUBNET_1_MASK2", "NCSB_DHCP_SUBNET_1_MASK3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_1_MASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// First part of the mask with the _1 infix.
        /// </summary>
        public NCSB_DHCP_SUBNET_1_MASK0_Converter()
            : base("NCSB_DHCP_SUBNET_1_MASK", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_1_MASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SUBNET_1_MASK1_Converter()
            : base("NCSB_DHCP_SUBNET_1_MASK", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_1_MASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SUBNET_1_MASK2_Converter()
            : base("NCSB_DHCP_SUBNET_1_MASK", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_1_MASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Last part of the mask with the _1 infix.
        /// </summary>
        public NCSB_DHCP_SUBNET_1_MASK3_Converter()
            : base("NCSB_DHCP_SUBNET_1_MASK", '.', 3)
        { }
    }
    /// <summary>
    /// NCSB DHCP Subnet Mask
    /// </summary>
    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_MASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Subnet mask group without the infix. Its part names differ from the group above only by
        /// the missing _1.
        /// </summary>
        public NCSB_DHCP_SUBNET_MASK_Converter()
            : base('.', "NCSB_DHCP_SUBNET_MASK0", "NCSB_DHCP_SUBNET_MASK1", "NCSB_DHCP_SUBNET_MASK2", "NCSB_DHCP_SUBNET_MASK3")
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK0", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_MASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 of NCSB_DHCP_SUBNET_MASK.
        /// </summary>
        public NCSB_DHCP_SUBNET_MASK0_Converter()
            : base("NCSB_DHCP_SUBNET_MASK", '.', 0)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK1", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_MASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SUBNET_MASK1_Converter()
            : base("NCSB_DHCP_SUBNET_MASK", '.', 1)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK2", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_MASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NCSB_DHCP_SUBNET_MASK2_Converter()
            : base("NCSB_DHCP_SUBNET_MASK", '.', 2)
        { }
    }

    [BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK3", ProductFamily.PRO5150)]
    public class NCSB_DHCP_SUBNET_MASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Last part converter in the file. Like all the others, it passes the same '.' separator
        /// as its whole-field converter.
        /// </summary>
        public NCSB_DHCP_SUBNET_MASK3_Converter()
            : base("NCSB_DHCP_SUBNET_MASK", '.', 3)
        { }
    }
}
