/*
 * Holds the argument classes that shared constraints cast to. The first four extend
 * RangeArgumentOfSharedConstraint, so their checks can report the bounds they used, and each
 * carries the field values its check reads. Apx_ArgumentOfSharedConstraint carries only IP address
 * text and the data profile list.
 */
namespace SharedUtility.Arguments
{
    public class ArgOfConIndividualIDRangeCheck : RangeArgumentOfSharedConstraint
    {
        public string IndividualID_A8287 { get; set; }

        /// <summary>
        /// Nullable, so a caller can leave the system type unset rather than choosing true or
        /// false.
        /// </summary>
        public bool? IsSystemTypeDVRS { get; set; }
    }

    public class ArgOfConAddtionalMDCIDChecked : RangeArgumentOfSharedConstraint
    {
        public bool ExpandedMDCIDRange_A41761 { get; set; }

        public string MDCPrimaryIDhex_A8744 { get; set; }
    }

    public class ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25 : RangeArgumentOfSharedConstraint
    {
        public string UnitID_A12651 { get; set; }

        public System.Collections.Generic.List<int> TrunkingGroupIDsOfDataProfile { get; set; }
    }

    /// <summary>
    /// Same as the ASTRO25 argument, but without the trunking group ID list.
    /// </summary>
    public class ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII : RangeArgumentOfSharedConstraint
    {
        public string UnitID_A12651 { get; set; }
    }

    /// <summary>
    /// The IP addresses of an APX radio that the data wide checks compare.
    /// </summary>
    public class Apx_ArgumentOfSharedConstraint : IArgumentOfSharedConstraint
    {
        /// <summary>
        /// Addresses are kept as text; Utility.Convert2IPAddress turns such text into an IPAddress,
        /// or gives null when the text names none.
        /// </summary>
        public string BluetoothDUNPeerIP { get; set; }

        public string BluetoothDUNSubscriberIP { get; set; }

        public string SerialLinkSubscriberIP { get; set; }

        public string SerialLinkPeerIP { get; set; }

        public string DeviceSubscriberIP { get; set; }

        public string DevicePeerIP { get; set; }

        public string DeviceBluetoothDUNSubscriberIP { get; set; }

        public string DeviceBluetoothDUNPeerIP { get; set; }

        public string DataProfileSubscriberIP { get; set; }

        public string DataProfileAirInterfaceIP { get; set; }

        public string DataProfilePeerIP { get; set; }

        /// <summary>
        /// The radio's data profiles; null when it has none.
        /// </summary>
        public System.Collections.Generic.List<Pritatro.CommonCPS.Server.EntityModel.APXDataProfile> APXDataProfile { get; set; }
    }
}
