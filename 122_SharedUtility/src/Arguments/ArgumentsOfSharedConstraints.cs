namespace SharedUtility.Arguments
{
    public class ArgOfConIndividualIDRangeCheck : RangeArgumentOfSharedConstraint
    {
        public string IndividualID_A8287 { get; set; }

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

    public class ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII : RangeArgumentOfSharedConstraint
    {
        public string UnitID_A12651 { get; set; }
    }

    /// <summary>
    /// The IP addresses of an APX radio that the data wide checks compare.
    /// </summary>
    public class Apx_ArgumentOfSharedConstraint : IArgumentOfSharedConstraint
    {
        public string BluetoothDUNPeerIP { get; set; }

        public string BluetoothDUNSubscriberIP { get; set; }

        public string SerialLinkSubscriberIP { get; set; }

        public string SerialLinkPeerIP { get; set; }
    }
}
