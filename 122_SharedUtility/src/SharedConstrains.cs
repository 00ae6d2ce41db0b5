/*
 * Static rules that decide whether radio configuration values are valid and whether related fields
 * may be edited: ID range checks, IP address conflict checks, user name, PIN and login checks.
 * Methods tagged with ConstraintID cast their argument to the expected type, pass with NONE when
 * the cast fails, and write the bounds they applied back onto it. Most IP validators check the
 * format through Utility.ValidateIPFormat, compare trimmed text against other addresses in a fixed
 * order, and return false exactly when the out error is not NONE. Editability helpers map the
 * nullable ASTRO system type through ConvertToSharedSystemType, which throws for null or unmapped
 * values. The class holds no state of its own.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SharedUtility
{
    /// <summary>
    /// All members are static. Each validator returns true for a valid or editable value and
    /// reports the reason for a failure through an out CommonErrorCode, which stays NONE on
    /// success. Several methods share one ConstraintID and differ in the ProductCPVersionAttribute
    /// they carry.
    /// </summary>
    public static class SharedConstrains
    {
        /// <summary>
        /// Checks the individual ID against 1..9999999 whatever the system type. It shares its
        /// ConstraintID with _02, which widens the maximum for DVRS systems. A null argument, or
        /// one of another type, means the constraint does not apply, so it passes with NONE.
        /// </summary>
        [Attributes.ConstraintID("ConIndividualIDRangeCheck")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio, Version = "-14.00.00")]
        public static bool ShareConstraint_ConIndividualIDRangeCheck_01(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var ArgOfConIndividualIDRangeCheck = args as Arguments.ArgOfConIndividualIDRangeCheck;
            if (ArgOfConIndividualIDRangeCheck == null)
            {
                return true;
            }

            // Int32.TryParse uses the integer style of the current culture, so surrounding
            // whitespace and a leading sign are accepted. "-5" parses and then fails the range
            // test with INDIVIDUAL_ID_RANGE_INVALID. "12a", an empty string or null fails here
            // with INDIVIDUAL_ID_INVALID.
            int conditionValue;
            if (!Int32.TryParse(ArgOfConIndividualIDRangeCheck.IndividualID_A8287, out conditionValue))
            {
                error = CommonErrorCode.INDIVIDUAL_ID_INVALID;
                return false;
            }
            int Min = 1;
            int Max = 9999999;
            // The bounds are stored on the argument before the comparison, so the caller can read
            // the range that was applied whether the ID passes or fails. A parse failure above
            // leaves Min and Max untouched.
            ArgOfConIndividualIDRangeCheck.Min = Min;
            ArgOfConIndividualIDRangeCheck.Max = Max;
            // Both ends are inclusive: 1 and 9999999 pass, while 0 and 10000000 fail.
            if (conditionValue >= Min && conditionValue <= Max)
            {
                return true;
            }
            error = CommonErrorCode.INDIVIDUAL_ID_RANGE_INVALID;
            return false;
        }

        /// <summary>
        /// Same check as _01, except that the upper bound depends on IsSystemTypeDVRS.
        /// </summary>
        [Attributes.ConstraintID("ConIndividualIDRangeCheck")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio, Version = "14.00.00")]
        public static bool ShareConstraint_ConIndividualIDRangeCheck_02(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var ArgOfConIndividualIDRangeCheck = args as Arguments.ArgOfConIndividualIDRangeCheck;
            if (ArgOfConIndividualIDRangeCheck == null)
            {
                return true;
            }

            var IsSystemTypeDVRS = ArgOfConIndividualIDRangeCheck.IsSystemTypeDVRS;

            int conditionValue;
            if (!Int32.TryParse(ArgOfConIndividualIDRangeCheck.IndividualID_A8287, out conditionValue))
            {
                error = CommonErrorCode.INDIVIDUAL_ID_INVALID;
                return false;
            }

            int Min = 1;
            int Max = 9999999;
            // Only a true value widens the range; anything else keeps 9999999. Example: "12000000"
            // passes when IsSystemTypeDVRS is true, because the limit becomes 16777211, and fails
            // with INDIVIDUAL_ID_RANGE_INVALID otherwise.
            if (IsSystemTypeDVRS == true)
            {
                Max = 16777211;
            }

            ArgOfConIndividualIDRangeCheck.Min = Min;
            ArgOfConIndividualIDRangeCheck.Max = Max;
            if (conditionValue >= Min && conditionValue <= Max)
            {
                return true;
            }
            error = CommonErrorCode.INDIVIDUAL_ID_RANGE_INVALID;
            return false;
        }

        /// <summary>
        /// Validates the MDC primary ID. The text is parsed as a decimal integer and then rendered
        /// in hexadecimal, so the rules mix a numeric limit with a test on the hex digits. Without
        /// the expanded range the limit is 0xDEEE (57070) and no hex digit may be F. With the
        /// expanded range the limit is 0xFFFE (65534) and the digits are not examined.
        /// </summary>
        [Attributes.ConstraintID("ConAddtionalMDCIDChecked")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio)]
        public static bool ShareConstraint_ConAddtionalMDCIDChecked_01(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var ArgOfConAddtionalMDCIDChecked = args as Arguments.ArgOfConAddtionalMDCIDChecked;
            if (ArgOfConAddtionalMDCIDChecked == null)
            {
                return true;
            }
            bool ExpandedMDCIDRange = ArgOfConAddtionalMDCIDChecked.ExpandedMDCIDRange_A41761;

            int conditionValue;
            // A parse failure reports INDIVIDUAL_ID_INVALID, the same code the individual-ID
            // checks use, and leaves Min and Max untouched.
            if (!Int32.TryParse(ArgOfConAddtionalMDCIDChecked.MDCPrimaryIDhex_A8744, out conditionValue))
            {
                error = CommonErrorCode.INDIVIDUAL_ID_INVALID;
                return false;
            }
            // The "X" format gives uppercase hex without leading zeros, so the Contains("F") test
            // below never meets a lowercase f. For example 255 becomes "FF", 57000 becomes "DEA8",
            // and a negative value such as -5 becomes its two's-complement form "FFFFFFFB".
            var conditionValueHex = conditionValue.ToString("X", CultureInfo.InvariantCulture);

            // Early rejection for the normal range: any value above 0xDEEE, or whose hex form
            // contains F, fails with MDC_PRIMARYID_RANGE_INVALID. Example: 255 ("FF") is
            // numerically in range but is still rejected here, though it would pass with the
            // expanded range. Negative values are also caught here, because their hex form starts
            // with F.
            if (!ExpandedMDCIDRange &&
                (conditionValue > 0xDEEE || conditionValueHex.Contains("F")))
            {
                var Min = 1;
                var Max = 0xDEEE;
                ArgOfConAddtionalMDCIDChecked.Min = Min;
                ArgOfConAddtionalMDCIDChecked.Max = Max;
                error = CommonErrorCode.MDC_PRIMARYID_RANGE_INVALID;
                return false;
            }

            // With the normal range, execution gets here only when the value is at most 0xDEEE and
            // its hex form has no F, so only the lower bound can still fail; 0 renders as "0" and
            // is rejected below. With the expanded range, 1..0xFFFE is the only test.
            int min = 1;
            int max = 0xFFFE;
            if (!ExpandedMDCIDRange)
            {
                max = 0xDEEE;
            }
            ArgOfConAddtionalMDCIDChecked.Min = min;
            ArgOfConAddtionalMDCIDChecked.Max = max;

            if (conditionValue >= min && conditionValue <= max)
            {
                return true;
            }

            // The failure code depends on the range mode: expanded reports
            // INDIVIDUAL_ID_RANGE_INVALID and normal reports MDC_PRIMARYID_RANGE_INVALID. Example:
            // 0 gives the former when expanded and the latter otherwise. 70000 with the expanded
            // range fails here with INDIVIDUAL_ID_RANGE_INVALID.
            if (ExpandedMDCIDRange)
            {
                error = CommonErrorCode.INDIVIDUAL_ID_RANGE_INVALID;
            }
            else
            {
                error = CommonErrorCode.MDC_PRIMARYID_RANGE_INVALID;
            }
            return false;
        }

        /// <summary>
        /// Validates an ASTRO25 unit ID. It must lie in 1..16777211 and must not equal any trunking
        /// group ID listed for the data profile. A null argument, or one of another type, passes
        /// with NONE.
        /// </summary>
        [Attributes.ConstraintID("ConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio)]
        public static bool ShareConstraint_ConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25_01(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25 = args as Arguments.ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25;
            if (ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25 == null)
            {
                return true;
            }

            int conditionValue;
            if (!Int32.TryParse(ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25.UnitID_A12651, out conditionValue))
            {
                error = CommonErrorCode.INDIVIDUAL_ID_INVALID;
                return false;
            }
            int min = 1;
            int max = 16777211;
            ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25.Min = min;
            ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25.Max = max;

            // The group-ID conflict is checked only for in-range IDs, so an out-of-range ID
            // reports the range error even if it is also in the list. Example: unit ID 500, with
            // TrunkingGroupIDsOfDataProfile containing 500, fails with
            // UNIT_ID_CONFLICT_TRUNKING_GROUP_ID. 20000000 fails with INDIVIDUAL_ID_RANGE_INVALID.
            if (conditionValue >= min && conditionValue <= max)
            {
                var List = ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_ASTRO25.TrunkingGroupIDsOfDataProfile;
                // A null list leaves no group IDs to conflict with, so an in-range ID passes.
                if (List != null && List.Contains(conditionValue))
                {
                    error = CommonErrorCode.UNIT_ID_CONFLICT_TRUNKING_GROUP_ID;
                    return false;
                }

                return true;
            }
            error = CommonErrorCode.INDIVIDUAL_ID_RANGE_INVALID;
            return false;
        }

        /// <summary>
        /// Type II variant: a range check of 1..65534 only, with no comparison against group IDs.
        /// </summary>
        [Attributes.ConstraintID("ConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio)]
        public static bool ShareConstraint_ConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII_01(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII = args as Arguments.ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII;
            if (ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII == null)
            {
                return true;
            }

            int conditionValue;
            if (!Int32.TryParse(ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII.UnitID_A12651, out conditionValue))
            {
                error = CommonErrorCode.INDIVIDUAL_ID_INVALID;
                return false;
            }

            int min = 1;
            int max = 65534;
            ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII.Min = min;
            ArgOfConUnitIDNotEqualASTRO25GroupIDAndRangeCheckBasedOnSystemType_TypeII.Max = max;

            // Example: 65534 passes, while 65535 fails with INDIVIDUAL_ID_RANGE_INVALID.
            if (conditionValue >= min && conditionValue <= max)
            {
                return true;
            }

            error = CommonErrorCode.INDIVIDUAL_ID_RANGE_INVALID;
            return false;
        }

        /// <summary>
        /// Decides whether the Bluetooth DUN subscriber IP applies to a data profile. A null
        /// autoGenerateIPs counts as auto-generation on, which makes the field not applicable. A
        /// null natEnable counts as off. bluetoothEnable must be exactly true.
        /// </summary>
        public static bool DataProfileBluetoothDUNSubIPApplicable(bool? autoGenerateIPs,
            bool? bluetoothEnable,
            AstroSystemType? systemType,
            bool? natEnable,
            PacketDataMode? packetDataMode)
        {
            // The system type is converted before bluetoothEnable is tested. A null or unmapped
            // system type therefore throws ArgumentOutOfRangeException even when Bluetooth is off.
            return ConApplicable_DataProfilesGeneralBTDUNSUIPAddress_A41126(autoGenerateIPs != false, ConvertToSharedSystemType(systemType), natEnable == true, packetDataMode) && bluetoothEnable == true;
        }

        /// <summary>
        /// Sets the visibility and editability on the Bluetooth DUN subscriber IP address.
        /// </summary>
        /// <param name="isAutoGenerateIPAddress">
        /// <see langword="true"/> if [auto-generate IP addresses]; otherwise <see langword="false"/>.
        /// </param>
        /// <param name="systemType"> Data profile type.</param>
        /// <returns><i>True</i> if editable, <i>False</i> otherwise. </returns>
        public static bool ConVisibleAndEditable_DataProfilesGeneralBTDUNSUIPAddress_A41126(bool isAutoGenerateIPAddress, SharedSystemType_A21320 systemType)
        {
            // Editable only when addresses are entered by hand and the profile is CONVENTIONAL or
            // CONVENTIONALBROADBAND. Every trunking type and BROADBANDONLY give false, as does
            // auto-generation.
            if (!isAutoGenerateIPAddress &&
                 (systemType == SharedSystemType_A21320.CONVENTIONAL || systemType == SharedSystemType_A21320.CONVENTIONALBROADBAND)
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds on ConVisibleAndEditable: the field must first be editable, and then, if NAT is
        /// enabled, the packet data mode must not be FNE. A null packetDataMode is not FNE, so it
        /// passes. Example: manual addresses, CONVENTIONAL, NAT on and mode FNE give false; the
        /// same settings with NAT off give true.
        /// </summary>
        public static bool ConApplicable_DataProfilesGeneralBTDUNSUIPAddress_A41126(bool isAutoGenerateIPAddress, SharedSystemType_A21320 systemType, bool nATEnable, PacketDataMode? packetDataMode)
        {
            if (ConVisibleAndEditable_DataProfilesGeneralBTDUNSUIPAddress_A41126(isAutoGenerateIPAddress, systemType))
            {
                // With NAT off, the packet data mode is not consulted at all.
                if (nATEnable)
                {
                    if (packetDataMode != PacketDataMode.FNE)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the ASTRO system type onto SharedSystemType_A21320 for the shared rules above. Five
        /// values are mapped. Null and any other value throw ArgumentOutOfRangeException, with the
        /// value's text as the message, so callers of the editability helpers must pass one of the
        /// mapped types.
        /// </summary>
        private static SharedSystemType_A21320 ConvertToSharedSystemType(AstroSystemType? systemType)
        {
            switch (systemType)
            {
                case AstroSystemType.ASTRO25CONVENTIONAL:
                    return SharedSystemType_A21320.CONVENTIONAL;

                case AstroSystemType.ASTRO25CONVENTIONALBROADBAND:
                    return SharedSystemType_A21320.CONVENTIONALBROADBAND;

                case AstroSystemType.ASTRO25BROADBAND:
                    return SharedSystemType_A21320.BROADBANDONLY;

                case AstroSystemType.ASTRO25TRUNKING:
                    return SharedSystemType_A21320.TRUNKING;

                case AstroSystemType.ASTRO25TRUNKINGBROADBAND:
                    return SharedSystemType_A21320.TRUNKINGBROADBAND;
            }

            throw new ArgumentOutOfRangeException(nameof(systemType), systemType?.ToString());
        }

        /// <summary>
        /// The Bluetooth DUN peer IP is editable when Bluetooth is exactly true, the subscriber-IP
        /// applicability holds and the peer assignment is STATIC. The conversion runs first and
        /// throws for an unmapped type. When bluetoothEnable is true, both
        /// bluetoothDunPeerIpAssignmentType and packetDataMode must have values, because .Value is
        /// read on them. A false or null bluetoothEnable short-circuits before those reads.
        /// </summary>
        public static bool DataProfileBluetoothDUNPeerIPEditable(bool? autoGenerateIPs, bool? bluetoothEnable, BluetoothDunPeerIpAssignmentType? bluetoothDunPeerIpAssignmentType, AstroSystemType? systemType, bool? natEnable, PacketDataMode? packetDataMode)
        {
            SharedSystemType_A21320 pSystemType = ConvertToSharedSystemType(systemType);
            return bluetoothEnable == true && ConDataProBTDUNPeerIPAddressesIsApplicable_Internal_A41127(pSystemType, autoGenerateIPs != false, bluetoothDunPeerIpAssignmentType.Value, natEnable == true, packetDataMode.Value);
        }

        /// <summary>
        /// Combines the DUN subscriber IP applicability with a STATIC peer assignment; any other
        /// assignment type gives false.
        /// </summary>
        public static bool ConDataProBTDUNPeerIPAddressesIsApplicable_Internal_A41127(SharedSystemType_A21320 dataProfileType, bool autoGenerateIPAddress, BluetoothDunPeerIpAssignmentType bluetoothDialupNetworkingAddressesPeerIPAddressAssignmentType, bool nATEnable, PacketDataMode packetDataMode)
        {
            return ConApplicable_DataProfilesGeneralBTDUNSUIPAddress_A41126(autoGenerateIPAddress, dataProfileType, nATEnable, packetDataMode) && bluetoothDialupNetworkingAddressesPeerIPAddressAssignmentType == BluetoothDunPeerIpAssignmentType.STATIC;
        }

        /// <summary>
        /// Same applicability test as for the Bluetooth DUN subscriber IP, without the Bluetooth
        /// condition. A null autoGenerateIPs counts as on and a null natEnable as off.
        /// </summary>
        public static bool DataProfileSubIPandPeerIPEditable(bool? autoGenerateIPs, AstroSystemType? systemType, bool? natEnable, PacketDataMode? packetDataMode)
        {
            bool result = false;
            SharedSystemType_A21320 pSystemType = ConvertToSharedSystemType(systemType);
            if (ConApplicable_DataProfilesGeneralBTDUNSUIPAddress_A41126(autoGenerateIPs != false, pSystemType, natEnable == true, packetDataMode))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The air interface IP follows the plain visible/editable rule and ignores NAT and the
        /// packet data mode. A null autoGenerateIPs counts as on, which makes the field read-only.
        /// </summary>
        public static bool AirInterfaceIPEditable(bool? autoGenerateIPs, AstroSystemType? systemType)
        {
            return ConVisibleAndEditable_DataProfilesGeneralBTDUNSUIPAddress_A41126(autoGenerateIPs != false, ConvertToSharedSystemType(systemType));
        }

        /// <summary>
        /// Sets the visibility and editability for OTAR ID.
        /// </summary>
        /// <param name="otarEnable">OTAR enabled?</param>
        /// <param name="astroOtarEnable">Check if OTAR operations are enabled in the connected system.</param>
        /// <param name="secureOperation">secureOperation</param>
        /// <returns><i>True</i> if editable, <i>False</i> otherwise. </returns>
        public static bool OtarIDEditable(Boolean? otarEnable, Boolean? astroOtarEnable, SecureOperation? secureOperation)
        {
            // True when all three settings are known and OTAR, ASTRO OTAR and secure operation all
            // hold. Also true when any of them is null, so unknown inputs leave the field
            // editable. Example: true, true, SECURE gives true; true, false, SECURE gives false;
            // true, null and any mode gives true.
            if ((otarEnable == true && astroOtarEnable == true && secureOperation == SecureOperation.SECURE) ||
                (otarEnable == null || astroOtarEnable == null || secureOperation == null))
            {
                return true;
            }
            return false;
        }

        public static bool OtarIDEditable_7175(Boolean? otarEnable, Boolean? astroOtarEnable, SecureOperation? secureOperation,
            Boolean? aesEnable)
        {
            // && binds tighter than ||, so SECURE is accepted whatever aesEnable holds, while
            // SECURE_AFTER_ALL_VOICE_AND_ALARM_COMPLETED also needs aesEnable to be true. As in
            // OtarIDEditable, any null input returns true, and here that includes aesEnable.
            if ((otarEnable == true && astroOtarEnable == true && (secureOperation == SecureOperation.SECURE ||
                                                                   secureOperation == SecureOperation.SECURE_AFTER_ALL_VOICE_AND_ALARM_COMPLETED &&
                                                                   aesEnable == true)) ||
                (otarEnable == null || astroOtarEnable == null || secureOperation == null ||
                 aesEnable == null))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets the visibility and editability for Radio Alias Option.
        /// </summary>
        /// <param name="radioAliasEnable">Is radio alias enabled?</param>
        /// <returns><c>true</c> if editable; otherwise, <c>false</c>.</returns>
        public static bool RadioAliasEditable(bool? radioAliasEnable)
        {
            // Only an explicit false locks the field; null leaves it editable.
            return radioAliasEnable != false;
        }

        /// <summary>
        /// Sets the visibility and editability for User Login Unit ID Enabled.
        /// </summary>
        /// <param name="userLoginUnitIDEnable">Is user login unit ID enabled?</param>
        /// <returns><c>true</c> if editable; otherwise, <c>false</c>.</returns>
        public static bool UserLoginUnitIDEnable(Boolean? userLoginUnitIDEnable)
        {
            // Same rule: only false returns false, and null stays editable.
            return userLoginUnitIDEnable != false;
        }

        public static bool BluetoothDUNPeerIPEditable(bool? bluetoothEnable, BluetoothDunPeerIpAssignmentType? assignmentType)
        {
            // With either value unknown the field stays editable. Otherwise Bluetooth must be on
            // and the peer assignment STATIC; for example, true with DYNAMIC gives false.
            if (bluetoothEnable != null && assignmentType != null)
            {
                return (bool)bluetoothEnable && assignmentType == BluetoothDunPeerIpAssignmentType.STATIC;
            }
            return true;
        }

        public static bool BluetoothDUNSubscriberIPEditable(bool? bluetoothEnable)
        {
            // Null counts as enabled, so only an explicit false stops editing.
            return bluetoothEnable != false;
        }

        public static bool BluetoothFriendlyNameEditable(bool? bluetoothEnable)
        {
            // Follows the same null-as-enabled rule as the DUN subscriber IP.
            return bluetoothEnable != false;
        }

        /// <summary>
        /// Validates subscriber IP address for Data Wide radio.
        /// </summary>
        /// <param name="subscriberIP">Subscriber IP address</param>
        /// <param name="peerIP">Peer IP address</param>
        /// <param name="bluetoothDUNPeerIP">Bluetooth PAN Network address</param>
        /// <param name="bluetoothDUNSubscriberIP">Bluetooth DUN subscriber address</param>
        /// <param name="bluetoothEnable">Feature is enabled on radio</param>
        /// <param name="dataprofilePeerIPs">Data Profile Peer IP addresses</param>
        /// <param name="dataprofileAirInterfaceIPs">Data Profile Air Interface IP addresses</param>
        /// <param name="dataprofileAutomaticRegistrationServerIPs">Data Profile Automatic Registration Server IP addresses</param>
        /// <param name="error">Validation error</param>
        /// <returns>True if IP address is valid else returns False</returns>
        public static bool ValidateDataWideSubscriberIP(string subscriberIP, string peerIP, string bluetoothDUNPeerIP, string bluetoothDUNSubscriberIP, bool? bluetoothEnable, List<string> dataprofilePeerIPs, List<string> dataprofileAirInterfaceIPs, List<string> dataprofileAutomaticRegistrationServerIPs, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;
            // A null or empty subscriber IP passes with NONE; validation runs only when there is
            // text to check.
            if (!string.IsNullOrEmpty(subscriberIP))
            {
                // If the format check fails, its error is kept and no comparisons run. Each later
                // comparison needs error to still be NONE, so the first conflict found is the one
                // reported.
                if (Utility.ValidateIPFormat(subscriberIP, out error))
                {
                    if (peerIP != null && error == CommonErrorCode.NONE && subscriberIP.Trim().Equals(peerIP.Trim()))
                    {
                        error = CommonErrorCode.SUBSCRIBER_IP_PEER_IP_MATCH;
                    }

                    // A null bluetoothEnable counts as on here, so the Bluetooth DUN addresses are
                    // compared unless the feature is explicitly off.
                    if (bluetoothEnable != false)
                    {
                        if (bluetoothDUNPeerIP != null && error == CommonErrorCode.NONE && bluetoothDUNPeerIP.Trim().Equals(subscriberIP.Trim()))
                        {
                            error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_SUBSCRIBER_IP;
                        }
                        if (bluetoothDUNSubscriberIP != null && error == CommonErrorCode.NONE && bluetoothDUNSubscriberIP.Trim().Equals(subscriberIP.Trim()))
                        {
                            error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_SUBSCRIBER_IP;
                        }
                    }
                    // The data profile lists are checked last, and only when no earlier conflict
                    // exists. The helper's out error, not its return value, decides the outcome
                    // below.
                    if (error == CommonErrorCode.NONE)
                    {
                        SharedCon_ConSubIpAddress1Valid_External(subscriberIP, dataprofilePeerIPs, dataprofileAirInterfaceIPs, dataprofileAutomaticRegistrationServerIPs, out error);
                    }
                }
            }
            // The return value follows error alone, so it is false exactly when some step above
            // left a code other than NONE.
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Checks a subscriber IP against three data profile lists in a fixed order: peer IPs, air
        /// interface IPs, then automatic registration server IPs. A null list is skipped, and each
        /// later list is searched only if no earlier match was found. A subscriber IP found in both
        /// the peer and air interface lists therefore reports the peer-list error. The subscriber
        /// IP and every list entry must be non-null, because Trim is called on them.
        /// </summary>
        public static bool SharedCon_ConSubIpAddress1Valid_External(string subscriberIP_A9222, List<string> dataprofilePeerIPs_A8523, List<string> dataprofileAirInterfaceIPs_A9220, List<string> dataprofileAutomaticRegistrationServerIPs_A7524, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (dataprofilePeerIPs_A8523 != null)
            {
                foreach (var profilePeerIP in dataprofilePeerIPs_A8523)
                {
                    if (subscriberIP_A9222.Trim().Equals(profilePeerIP.Trim()))
                    {
                        error = CommonErrorCode.SUBSCRIBER_IP_PROFILE_PEER_IP_MATCH;
                        // One hit is enough to fail, so the scan stops at the first match.
                        break;
                    }
                }
            }

            if ((dataprofileAirInterfaceIPs_A9220 != null) && (error == CommonErrorCode.NONE))
            {
                foreach (var profileAirInterfaceAddress in dataprofileAirInterfaceIPs_A9220)
                {
                    if (subscriberIP_A9222.Trim().Equals(profileAirInterfaceAddress.Trim()))
                    {
                        error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_DATAWIDE_SUBSCRIBER_IP;
                        break;
                    }
                }
            }

            if ((dataprofileAutomaticRegistrationServerIPs_A7524 != null) && (error == CommonErrorCode.NONE))
            {
                foreach (var profileAutomaticRegistrationServerAddress in dataprofileAutomaticRegistrationServerIPs_A7524)
                {
                    if (subscriberIP_A9222.Trim().Equals(profileAutomaticRegistrationServerAddress.Trim()))
                    {
                        error = CommonErrorCode.AUTO_REG_SRVR_ADDR_MATCH_DATAWIDE_SUBSCRIBER_IP;
                        break;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Runs the same three ordered list checks as the overload above, using Any with an
        /// explicit ordinal comparison.
        /// </summary>
        public static bool SharedCon_ConSubIpAddress1Valid_External(bool DVRSMSUOperation, string subscriberIP_A9222, List<string> dataprofilePeerIPs_A8523, List<string> dataprofileAirInterfaceIPs_A9220, List<string> dataprofileAutomaticRegistrationServerIPs_A7524, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            // The subscriber IP is trimmed once here and reused by every lambda, instead of being
            // trimmed for each entry.
            var subscriberIp = subscriberIP_A9222.Trim();
            if (dataprofilePeerIPs_A8523 != null && error == CommonErrorCode.NONE)
            {
                if (dataprofilePeerIPs_A8523.Any(profilePeerIP => subscriberIp.Equals(profilePeerIP.Trim(), StringComparison.Ordinal)))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_PROFILE_PEER_IP_MATCH;
                }
            }

            if (dataprofileAirInterfaceIPs_A9220 != null && error == CommonErrorCode.NONE)
            {
                if (dataprofileAirInterfaceIPs_A9220.Any(profileAirInterfaceAddress => subscriberIp.Equals(profileAirInterfaceAddress.Trim(), StringComparison.Ordinal)))
                {
                    error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_DATAWIDE_SUBSCRIBER_IP;
                }
            }

            if (dataprofileAutomaticRegistrationServerIPs_A7524 != null && error == CommonErrorCode.NONE)
            {
                if (dataprofileAutomaticRegistrationServerIPs_A7524.Any(profileAutomaticRegistrationServerAddress => subscriberIp.Equals(profileAutomaticRegistrationServerAddress.Trim(), StringComparison.Ordinal)))
                {
                    error = CommonErrorCode.AUTO_REG_SRVR_ADDR_MATCH_DATAWIDE_SUBSCRIBER_IP;
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates peer IP address for Data Wide radio
        /// </summary>
        /// <param name="peerIP">Peer IP address</param>
        /// <param name="subscriberIP">Subscriber IP address</param>    
        /// <param name="bluetoothDUNPeerIP">Bluetooth PAN Network address</param>        
        /// <param name="bluetoothDUNSubscriberIP">Bluetooth DUN subscriber address</param>
        /// <param name="bluetoothEnable">Feature is enabled on radio</param>
        /// <param name="airInterfaceIPs">Air interface IP addresses</param>
        /// <param name="error">Validation error</param>
        public static bool ValidateDataWidePeerIP(string peerIP, string subscriberIP, string bluetoothDUNPeerIP, string bluetoothDUNSubscriberIP, bool? bluetoothEnable, List<string> airInterfaceIPs, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;

            // A null or empty peer IP passes with NONE.
            if (!string.IsNullOrEmpty(peerIP))
            {
                // The internal helper checks the format and rejects a peer that equals the
                // subscriber IP. The Bluetooth and air interface checks run only when it succeeds.
                if (SharedCon_ConEnsureSameSubnetBetweenDCEAndDTE_Internal(peerIP, subscriberIP, out error))
                {
                    // A null bluetoothEnable counts as on, as in ValidateDataWideSubscriberIP.
                    if (bluetoothEnable != false)
                    {
                        if (bluetoothDUNPeerIP != null && error == CommonErrorCode.NONE && peerIP.Trim().Equals(bluetoothDUNPeerIP.Trim()))
                        {
                            error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_PEER_IP;
                        }
                        if (bluetoothDUNSubscriberIP != null && error == CommonErrorCode.NONE && peerIP.Trim().Equals(bluetoothDUNSubscriberIP.Trim()))
                        {
                            error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_PEER_IP;
                        }
                    }

                    // The air interface list is checked last. The external helper validates the
                    // format again and sets PEER_IP_MATCH_AIR_INTERFACE_ADDRESS at the first
                    // matching entry.
                    if (airInterfaceIPs != null && error == CommonErrorCode.NONE)
                    {
                        SharedCon_ConEnsureSameSubnetBetweenDCEAndDTE_External(peerIP, airInterfaceIPs, out error);
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the peer IP's format and rejects it when its trimmed text equals the trimmed
        /// subscriber IP. No subnet arithmetic is done here, and a null subscriber IP skips the
        /// comparison.
        /// </summary>
        public static bool SharedCon_ConEnsureSameSubnetBetweenDCEAndDTE_Internal(string peerIP_A8524, string SubIP1_A9222, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;

            if (Utility.ValidateIPFormat(peerIP_A8524, out error))
            {
                if (SubIP1_A9222 != null && error == CommonErrorCode.NONE &&
                    peerIP_A8524.Trim().Equals(SubIP1_A9222.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_PEER_IP_MATCH;
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Checks the peer IP against the air interface list and, when DVRSMSUOperation is true,
        /// against peerIP__A41818, reporting PEER_IP_MATCH_SELF_IP on equality. The format is
        /// validated only when the list is non-null. With a null list the DVRS comparison still
        /// runs, so peerIP_A8524 must then be non-null whenever peerIP__A41818 is set.
        /// </summary>
        public static bool SharedCon_ConEnsureSameSubnetBetweenDCEAndDTE_External(bool DVRSMSUOperation, string peerIP__A41818, string peerIP_A8524, List<string> airInterfaceIPs__A9220, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;

            if (airInterfaceIPs__A9220 != null)
            {
                if (Utility.ValidateIPFormat(peerIP_A8524, out error))
                {
                    foreach (var gerAirIPAddress in airInterfaceIPs__A9220)
                    {
                        if (peerIP_A8524.Trim().Equals(gerAirIPAddress.Trim()))
                        {
                            error = CommonErrorCode.PEER_IP_MATCH_AIR_INTERFACE_ADDRESS;
                            break;
                        }
                    }
                }
            }

            // The self-IP comparison runs after the list scan and only if the scan found nothing,
            // so a list match takes precedence.
            if (DVRSMSUOperation == true)
            {
                if (peerIP__A41818 != null && error == CommonErrorCode.NONE &&
                    peerIP_A8524.Trim().Equals(peerIP__A41818.Trim()))
                {
                    error = CommonErrorCode.PEER_IP_MATCH_SELF_IP;
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Same list scan without the DVRS comparison. A null list returns true without validating
        /// the format.
        /// </summary>
        public static bool SharedCon_ConEnsureSameSubnetBetweenDCEAndDTE_External(string peerIP_A8524, List<string> airInterfaceIPs__A9220, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;

            if (airInterfaceIPs__A9220 != null)
            {
                if (Utility.ValidateIPFormat(peerIP_A8524, out error))
                {
                    foreach (var gerAirIPAddress in airInterfaceIPs__A9220)
                    {
                        if (peerIP_A8524.Trim().Equals(gerAirIPAddress.Trim()))
                        {
                            error = CommonErrorCode.PEER_IP_MATCH_AIR_INTERFACE_ADDRESS;
                            break;
                        }
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates Bluetooth DUN subscriber IP address for Data Wide radio
        /// </summary>
        /// <param name="bluetoothDUNSubscriberIP">Bluetooth DUN Subscriber IP</param>
        /// <param name="bluetoothDUNPeerIP">Bluetooth DUN Peer IP</param>
        /// <param name="subscriberIP">Subscriber IP</param>
        /// <param name="peerIP">Peer IP</param>
        /// <param name="btPeerIPAssignmentType">Bluetooth DUN peer IP addressing</param>
        /// <param name="error">Validation error</param>
        public static bool ValidateDataWideBluetoothDUNSubscriberIP(string bluetoothDUNSubscriberIP, string bluetoothDUNPeerIP, string subscriberIP, string peerIP, BluetoothDunPeerIpAssignmentType? btPeerIPAssignmentType, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;

            // A null or empty DUN subscriber IP passes. Otherwise the internal check against the
            // serial-link subscriber and peer IPs runs first, and the external check against the
            // DUN peer IP runs only if the internal one passes. Both write error, so the reported
            // code comes from whichever ran last.
            if (!string.IsNullOrEmpty(bluetoothDUNSubscriberIP))
            {
                output = ConDataWideBTDUNSUIPAddressesIsValid_Internal(bluetoothDUNSubscriberIP, subscriberIP, peerIP, out error) &&
                    ConDataWideBTDUNSUIPAddressesIsValid_External(bluetoothDUNSubscriberIP, bluetoothDUNPeerIP, btPeerIPAssignmentType, out error);
            }
            return output;
        }

        /// <summary>
        /// Validates the format, then rejects a Bluetooth DUN subscriber IP equal to the subscriber
        /// IP or, if that did not already fail, equal to the peer IP. Null or empty comparison
        /// values are skipped.
        /// </summary>
        public static bool ConDataWideBTDUNSUIPAddressesIsValid_Internal(string selfIP_A41120, string SubIP1_A9222, string PeerIP1_A8524,out CommonErrorCode error)
        {
            var output = true;
            if (Utility.ValidateIPFormat(selfIP_A41120, out error))
            {
                if (!string.IsNullOrEmpty(SubIP1_A9222) && selfIP_A41120.Trim().Equals(SubIP1_A9222.Trim()))
                {
                    error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_SUBSCRIBER_IP;
                }
                if (!string.IsNullOrEmpty(PeerIP1_A8524) && selfIP_A41120.Trim().Equals(PeerIP1_A8524.Trim()) && error == CommonErrorCode.NONE)
                {
                    error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_PEER_IP;
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }
            return output;
        }

        /// <summary>
        /// Validates the format. When the peer assignment is STATIC or null, it also requires the
        /// DUN peer IP to differ from this address and to lie in the same classful network
        /// according to IsSameSubnet. With a DYNAMIC assignment only the format is checked.
        /// </summary>
        public static bool ConDataWideBTDUNSUIPAddressesIsValid_External(string selfIP_A41120, string btDUNPeerIP_A41123, BluetoothDunPeerIpAssignmentType? btDunPeerType, out CommonErrorCode error)
        {
            var output = true;
            if (Utility.ValidateIPFormat(selfIP_A41120, out error))
            {
                if (btDunPeerType == null || btDunPeerType == BluetoothDunPeerIpAssignmentType.STATIC)
                {
                    if (!string.IsNullOrEmpty(btDUNPeerIP_A41123) && selfIP_A41120.Trim().Equals(btDUNPeerIP_A41123.Trim()))
                    {
                        error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_BLUETOOTH_PEER_IP;
                    }

                    if (error == CommonErrorCode.NONE && !IsSameSubnet(selfIP_A41120, btDUNPeerIP_A41123))
                    {
                        error = CommonErrorCode.BLUETOOTH_PEER_IP_MISMATCH_SUBNET;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Carries the ConstraintID without a version attribute and simply runs _01. _02 does the
        /// same under another version attribute, so all three entries apply identical rules.
        /// </summary>
        [Attributes.ConstraintID("ValidateDataWideBluetoothDUNPeerIP")]
        public static bool ValidateDataWideBluetoothDUNPeerIP_00(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            return ValidateDataWideBluetoothDUNPeerIP_01(args, out error);
        }

        /// <summary>
        /// Validates the Bluetooth DUN peer IP from an Apx_ArgumentOfSharedConstraint; any other
        /// argument, or null, passes. The peer is compared in order with the DUN subscriber IP, the
        /// serial-link subscriber IP and the serial-link peer IP. The classful subnet check against
        /// the DUN subscriber IP runs last.
        /// </summary>
        [Attributes.ConstraintID("ValidateDataWideBluetoothDUNPeerIP")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio, Version = "-12.00.00")]
        public static bool ValidateDataWideBluetoothDUNPeerIP_01(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;

            var ArgOfSharedConstraint = args as Arguments.Apx_ArgumentOfSharedConstraint;
            if (ArgOfSharedConstraint == null)
            {
                return output;
            }

            string bluetoothDUNPeerIP = ArgOfSharedConstraint.BluetoothDUNPeerIP;
            string bluetoothDUNSubscriberIP = ArgOfSharedConstraint.BluetoothDUNSubscriberIP;
            string serialLinkSubscriberIP = ArgOfSharedConstraint.SerialLinkSubscriberIP;
            string serialLinkPeerIP = ArgOfSharedConstraint.SerialLinkPeerIP;

            // A null or empty peer IP passes with NONE.
            if (!string.IsNullOrEmpty(bluetoothDUNPeerIP))
            {
                if (Utility.ValidateIPFormat(bluetoothDUNPeerIP, out error))
                {
                    if (!string.IsNullOrEmpty(bluetoothDUNSubscriberIP) && bluetoothDUNPeerIP.Trim().Equals(bluetoothDUNSubscriberIP.Trim()))
                    {
                        error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_BLUETOOTH_PEER_IP;
                    }
                    // Each of these checks runs only while error is still NONE, so the first
                    // conflict found is the one reported.
                    if (serialLinkSubscriberIP != null && error == CommonErrorCode.NONE && bluetoothDUNPeerIP.Trim().Equals(serialLinkSubscriberIP.Trim()))
                    {
                        error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_SUBSCRIBER_IP;
                    }
                    if (serialLinkPeerIP != null && error == CommonErrorCode.NONE && bluetoothDUNPeerIP.Trim().Equals(serialLinkPeerIP.Trim()))
                    {
                        error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_PEER_IP;
                    }
                    if (bluetoothDUNSubscriberIP != null && error == CommonErrorCode.NONE &&
                        bluetoothDUNPeerIP.Trim().Equals(bluetoothDUNSubscriberIP.Trim()))
                    {
                        error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_BLUETOOTH_PEER_IP;
                    }

                    if (error == CommonErrorCode.NONE && !IsSameSubnet(bluetoothDUNSubscriberIP, bluetoothDUNPeerIP))
                    {
                        error = CommonErrorCode.BLUETOOTH_PEER_IP_MISMATCH_SUBNET;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }


        /// <summary>
        /// Delegates to _01, so both version entries share one implementation.
        /// </summary>
        [Attributes.ConstraintID("ValidateDataWideBluetoothDUNPeerIP")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersionAttribute(Product = ADPFamily.Radio, Version = "12.00.00-")]
        public static bool ValidateDataWideBluetoothDUNPeerIP_02(Arguments.IArgumentOfSharedConstraint args, out CommonErrorCode error)
        {
            return ValidateDataWideBluetoothDUNPeerIP_01(args, out error);
        }

        /// <summary>
        /// Validates user name
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="userNameDisplayTextSize">User name display text size</param>
        /// <param name="error">Validation error</param>
        /// <returns>True if user name is valid else returns False</returns>
        public static bool ValidateUserName(string userName, int? userNameDisplayTextSize, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;

            var output = true;

            // A null user name passes. An empty string reaches the character check, which also
            // accepts it.
            if (userName != null)
            {
                // Trailing whitespace is not counted against the size, but leading whitespace is,
                // and a null size skips the test. Example: with size 3, "Bob  " trims to length 3
                // and goes on to the character check, while " Bob" has length 4 and fails with
                // USER_NAME_SIZE_INVALID.
                if ((userNameDisplayTextSize != null) && (userName.TrimEnd().Length > userNameDisplayTextSize))
                {
                    output = false;
                    error = CommonErrorCode.USER_NAME_SIZE_INVALID;
                }
                else
                {
                    // The character check receives the untrimmed name, so UserNameRegex decides
                    // whether trailing spaces are acceptable.
                    output = SharedCon_ValidateUserNameCharacters(userName, out error);
                }
            }

            return output;
        }


        /// <summary>
        /// Validates user name characters
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="error">Validation error</param>
        /// <returns>True if user name is valid else returns False</returns>
        public static bool SharedCon_ValidateUserNameCharacters(string userName,out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;

            Regex RegularExpression = SharedUtilityConstant.UserNameRegex;

            // Null and empty names are accepted without consulting the regex. Any other name the
            // regex rejects fails with USER_NAME_CHARS_INVALID.
            if (!string.IsNullOrEmpty(userName) && !RegularExpression.IsMatch(userName))
            {
                output = false;

                error = CommonErrorCode.USER_NAME_CHARS_INVALID;
            }

            return output;
        }

        /// <summary>
        /// Validates user pin
        /// </summary>
        /// <param name="userPIN">User pin</param>
        /// <param name="error">Validation error</param>
        /// <returns>True if user pin is valid else returns False</returns>
        public static bool ValidateUserPIN(string userPIN, out CommonErrorCode error)
        {
            Regex RegularExpression = SharedUtilityConstant.UserPinRegex;

            error = CommonErrorCode.NONE;

            var output = true;

            // Order matters: an empty PIN passes, and the length is checked before the characters.
            // A 21-character PIN therefore fails with USER_PIN_SIZE_INVALID even if its characters
            // would also be rejected.
            if (string.IsNullOrEmpty(userPIN))
            {
                output = true;
            }
            else if (userPIN.Length > 20)
            {
                error = CommonErrorCode.USER_PIN_SIZE_INVALID;
                output = false;
            }
            else if (RegularExpression.IsMatch(userPIN))
            {
                output = true;
            }
            else
            {
                error = CommonErrorCode.USER_PIN_CHARS_INVALID;
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates user login unit ID
        /// </summary>
        /// <param name="userLoginUnitID">User Login Unit Id</param>
        /// <param name="userLoginUnitIDTextSize">User Login Unit Id Text Size</param>
        /// <param name="error">Validation error</param>
        /// <returns>True if user login unit id is valid else returns False</returns>
        public static bool ValidateUserLoginUnitID(string userLoginUnitID, int? userLoginUnitIDTextSize, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;

            var output = true;

            // The size limit applies only when both values are present. Unlike ValidateUserName,
            // the raw length is used, trailing spaces included. Example: "AB12 " with size 4 has
            // length 5 and fails with USER_LOGIN_UNIT_ID_SIZE_INVALID.
            if (userLoginUnitID != null && userLoginUnitIDTextSize != null)
            {
                if (userLoginUnitID.Length > userLoginUnitIDTextSize)
                {
                    error = CommonErrorCode.USER_LOGIN_UNIT_ID_SIZE_INVALID;
                }
            }
            // Characters are checked only after the size passes, so only one error code is
            // reported at a time.
            if (error == CommonErrorCode.NONE)
            {
                SharedCon_ValidateUserLoginUnitIDCharacters(userLoginUnitID, out error);
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }


        /// <summary>
        /// Validates user login unit ID
        /// </summary>
        /// <param name="userLoginUnitID">User Login Unit Id</param>
        /// <param name="error">Validation error</param>
        /// <returns>True if user login unit id is valid else returns False</returns>
        public static bool SharedCon_ValidateUserLoginUnitIDCharacters(string userLoginUnitID, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;

            Regex RegularExpression = SharedUtilityConstant.UserLoginUnitIDRegex;

            // Null or empty IDs pass with NONE.
            if (!string.IsNullOrEmpty(userLoginUnitID))
            {
                // A non-empty ID made only of whitespace, such as "   ", fails with
                // INVALID_USER_LOGIN_UNIT_ID_SPACE_CHECK before the regex is tried.
                if (userLoginUnitID.Length != 0 && userLoginUnitID.TrimEnd().Length == 0)
                {
                    error = CommonErrorCode.INVALID_USER_LOGIN_UNIT_ID_SPACE_CHECK;
                }

                if (error == CommonErrorCode.NONE)
                {
                    // The regex sees the untrimmed ID, and a mismatch sets
                    // USER_LOGIN_UNIT_ID_CHARS_INVALID.
                    if (RegularExpression.IsMatch(userLoginUnitID))
                    {
                        output = true;
                    }
                    else
                    {
                        error = CommonErrorCode.USER_LOGIN_UNIT_ID_CHARS_INVALID;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        public static bool ValidateDeviceBluetoothFriendlyName(string bluetoothFriendlyName, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            // Null or empty names pass. Fourteen characters is the inclusive limit, so a
            // 15-character name fails with BT_FRIENDLENAME_SIZE_INVALID.
            if (!string.IsNullOrEmpty(bluetoothFriendlyName))
            {
                if (bluetoothFriendlyName.Length > 14)
                {
                    error = CommonErrorCode.BT_FRIENDLENAME_SIZE_INVALID;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the shared data profile peer checks first. Then, only when bluetoothEnable is
        /// exactly true, it rejects a peer equal to the Bluetooth DUN subscriber IP or, with a
        /// STATIC assignment, equal to the Bluetooth DUN peer IP. Unlike the data-wide validators,
        /// a null bluetoothEnable skips the Bluetooth checks. The shared checks trim peerIP, so it
        /// must be non-null.
        /// </summary>
        public static bool ValidateDataProfilePeerIP(string peerIP, string dataWidePeerIP, string dataProfileType, string subscriberIP,
                                                     string dataWideSubscriberIP, string airInterfaceIP, string bluetoothDunSubscriberIP,
                                                     string bluetoothDUNPeerIP, bool? bluetoothEnable, BluetoothDunPeerIpAssignmentType? assignmentType,
                                                     out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            var output = true;
            
            if (SharedCon_ValidateDataProfilePeerIP(peerIP, dataWidePeerIP, dataProfileType, subscriberIP,
                                                 dataWideSubscriberIP, airInterfaceIP, out error))
            {
                if (bluetoothEnable == true)
                {
                    // Only the peer IP is trimmed; the Bluetooth addresses are compared as passed.
                    // The DUN peer comparison is tried only when the DUN subscriber comparison did
                    // not match.
                    if (peerIP.Trim().Equals(bluetoothDunSubscriberIP))
                    {
                        error = CommonErrorCode.PEER_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                    }
                    else
                    {
                        if (assignmentType == BluetoothDunPeerIpAssignmentType.STATIC &&
                            peerIP.Trim().Equals(bluetoothDUNPeerIP))
                        {
                            error = CommonErrorCode.PEER_IP_MATCH_BLUETOOTH_PEER_IP;
                        }
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the peer IP format, then walks an else-if chain in which only the first
        /// conflict counts: profile subscriber IP, data-wide subscriber IP, air interface IP, and
        /// finally, for trunking profile types, equality with the data-wide peer IP. subscriberIP
        /// and airInterfaceIP must be non-null when reached, since Trim is called on them.
        /// </summary>
        public static bool SharedCon_ValidateDataProfilePeerIP(string peerIP, string dataWidePeerIP, string dataProfType, string subscriberIP,
                                                     string dataWideSubscriberIP, string airInterfaceIP, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(peerIP, out error))
            {
                if (peerIP.Trim().Equals(subscriberIP.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else if (peerIP.Trim().Equals(dataWideSubscriberIP))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_PROFILE_PEER_IP_MATCH;
                }
                else if (peerIP.Trim().Equals(airInterfaceIP.Trim()))
                {
                    error = CommonErrorCode.DATA_PROFILE_PEER_IP_MATCH_AIR_INTERFACE_ADDRESS;
                }
                else if (dataProfType == "ID_TRUNKING" || dataProfType == "ID_TRUNKINGBROADBAND")
                {
                    if (!string.IsNullOrEmpty(dataWidePeerIP) && !peerIP.Trim().Equals(dataWidePeerIP.Trim()))
                    {
                        error = CommonErrorCode.DATA_PROFILE_PEER_IP_MISMATCH_DATAWIDE_PEER_IP;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        public static bool ValidateDataProfileSubscriberIP(string subscriberIP, string dataWideSubscriberIP, string dataProfileType, string peerIP,
                                                     bool? bluetoothEnable, string bluetoothDunSubscriberIP, string bluetoothDUNPeerIP, string airInterfaceIP,
                                                     string autoRegServerIP, BluetoothDunPeerIpAssignmentType? assignmentType, out CommonErrorCode error)
        {
            var output = true;
            error = CommonErrorCode.NONE;
            // Mirrors ValidateDataProfilePeerIP for the subscriber IP: the shared checks come
            // first, then Bluetooth conflicts, only when bluetoothEnable is exactly true. The
            // helper takes autoRegServerIP before airInterfaceIP, and this call passes them in
            // that order.
            if (SharedCon_ValidateDataProfileSubscriberIP(subscriberIP, dataWideSubscriberIP, dataProfileType, peerIP,
                                                 autoRegServerIP, airInterfaceIP, out error))
            {
                if (bluetoothEnable == true)
                {
                    if (subscriberIP.Trim().Equals(bluetoothDunSubscriberIP))
                    {
                        error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_SUBSCRIBER_IP;
                    }
                    else
                    {
                        if (assignmentType == BluetoothDunPeerIpAssignmentType.STATIC &&
                            subscriberIP.Trim().Equals(bluetoothDUNPeerIP))
                        {
                            error = CommonErrorCode.SUBSCRIBER_IP_MATCH_BLUETOOTH_PEER_IP;
                        }
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the format, then runs an else-if chain in fixed order: profile peer IP,
        /// automatic registration server IP, air interface IP, then, for trunking types, equality
        /// with a non-empty data-wide subscriber IP. Only peerIP is trimmed among the comparison
        /// values, so it must be non-null. The registration server and air interface addresses are
        /// compared as given.
        /// </summary>
        public static bool SharedCon_ValidateDataProfileSubscriberIP(string subscriberIP, string dataWideSubscriberIP, string dataProfType, string peerIP,
                                                     string autoRegServerIP, string airInterfaceIP, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(subscriberIP, out error))
            {
                if (subscriberIP.Trim().Equals(peerIP.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else if (subscriberIP.Trim().Equals(autoRegServerIP))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AUTO_REG_SRVR_ADDR_MATCH;
                }
                else if (subscriberIP.Trim().Equals(airInterfaceIP))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AIR_INTERFACE_IP_MATCH;
                }
                else if (dataProfType == "ID_TRUNKING" || dataProfType == "ID_TRUNKINGBROADBAND")
                {
                    if (!string.IsNullOrEmpty(dataWideSubscriberIP) && !subscriberIP.Trim().Equals(dataWideSubscriberIP.Trim()))
                    {
                        error = CommonErrorCode.DATA_PROFILE_SUBSCRIBER_IP_MISMATCH_DATAWIDE_SUBSCRIBER_IP;
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// The first three checks are exclusive. The DUN subscriber comparison and the trunking
        /// comparison, however, each overwrite error on their own, so the last matching check
        /// decides the code. Example: a trunking profile whose DUN peer equals the subscriber IP
        /// and also differs from a set data-wide DUN peer reports
        /// DATA_PROFILE_BLUETOOTH_PEER_IP_MISMATCH_DATAWIDE_BLUETOOTH_PEER_IP. subscriberIP, peerIP
        /// and airInterfaceIP must be non-null.
        /// </summary>
        public static bool ValidateDataProfileBluetoothDUNPeerIP(string bluetoothDUNPeerIP, string dataWideBluetoothDunPeerIP, string dataProfType, string subscriberIP,
                                                     string peerIP, string bluetoothDunSubscriberIP, string airInterfaceIP, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(bluetoothDUNPeerIP, out error))
            {
                if (bluetoothDUNPeerIP.Trim().Equals(subscriberIP.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_MATCH_BLUETOOTH_PEER_IP;
                }
                else if (bluetoothDUNPeerIP.Trim().Equals(peerIP.Trim()))
                {
                    error = CommonErrorCode.PEER_IP_MATCH_BLUETOOTH_PEER_IP;
                }
                else if (bluetoothDUNPeerIP.Trim().Equals(airInterfaceIP.Trim()))
                {
                    error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_AIR_INTERFACE_ADDRESS;
                }

                if (bluetoothDUNPeerIP.Trim().Equals(bluetoothDunSubscriberIP))
                {
                    error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                }

                // The subnet test runs only if nothing has failed so far. An empty DUN subscriber
                // IP passes it, because IsSameSubnet treats missing input as compatible.
                if (error == CommonErrorCode.NONE && !IsSameSubnet(bluetoothDunSubscriberIP, bluetoothDUNPeerIP))
                {
                    error = CommonErrorCode.BLUETOOTH_PEER_IP_MISMATCH_SUBNET;
                }
                //check for dataprofile type
                if (dataProfType == "ID_TRUNKING" || dataProfType == "ID_TRUNKINGBROADBAND")
                {
                    if (!string.IsNullOrEmpty(dataWideBluetoothDunPeerIP) && !bluetoothDUNPeerIP.Trim().Equals(dataWideBluetoothDunPeerIP.Trim()))
                    {
                        error = CommonErrorCode.DATA_PROFILE_BLUETOOTH_PEER_IP_MISMATCH_DATAWIDE_BLUETOOTH_PEER_IP;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the Bluetooth DUN subscriber IP. After the format check, an else-if chain
        /// rejects a match with the subscriber, peer or air interface IP. Only if none of those
        /// matched and the peer assignment is STATIC does it compare against the DUN peer IP and
        /// apply the classful subnet check. The trunking comparison at the end can overwrite any
        /// earlier code.
        /// </summary>
        public static bool ValidateDataProfileBluetoothDUNSubscriberIP(string bluetoothDunSubscriberIp, string dataWideBluetoothDunSubscriberIP, string dataProfType, string subscriberIP,
                                                     string peerIP, string bluetoothDUNPeerIP, string airInterfaceIP,
                                                     string autoRegServerIP, BluetoothDunPeerIpAssignmentType? assignmentType,
                                                     out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(bluetoothDunSubscriberIp, out error))
            {
                if (bluetoothDunSubscriberIp.Trim().Equals(subscriberIP))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                }
                else if (bluetoothDunSubscriberIp.Trim().Equals(peerIP.Trim()))
                {
                    error = CommonErrorCode.PEER_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                }
                else if (bluetoothDunSubscriberIp.Trim().Equals(airInterfaceIP.Trim()))
                {
                    error = CommonErrorCode.BLUETOOTH_SUBSCRIBER_IP_MATCH_AIR_INTERFACE_ADDRESS;
                }
                else if (assignmentType == BluetoothDunPeerIpAssignmentType.STATIC)
                {

                    if (bluetoothDunSubscriberIp.Trim().Equals(bluetoothDUNPeerIP.Trim()))
                    {
                        error = CommonErrorCode.BLUETOOTH_PEER_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                    }

                    if (error == CommonErrorCode.NONE && !IsSameSubnet(bluetoothDunSubscriberIp, bluetoothDUNPeerIP))
                    {
                        error = CommonErrorCode.BLUETOOTH_PEER_IP_MISMATCH_SUBNET;
                    }
                }
                //check for dataprofile type
                if (dataProfType == "ID_TRUNKING" || dataProfType == "ID_TRUNKINGBROADBAND")
                {
                    if (!string.IsNullOrEmpty(dataWideBluetoothDunSubscriberIP) && !bluetoothDunSubscriberIp.Trim().Equals(dataWideBluetoothDunSubscriberIP.Trim()))
                    {
                        error = CommonErrorCode.DATA_PROFILE_BLUETOOTH_SUBSCRIBER_IP_MISMATCH_DATAWIDE_BLUETOOTH_SUBSCRIBER_IP;
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        public static bool IsSameSubnet(string IPAddress1, string IPAddress2)
        {
            var output = false;
            // Missing input counts as compatible. If either string is null or empty, or either one
            // fails to convert, the result is true, so callers passing an optional address never
            // fail on it.
            if (!string.IsNullOrEmpty(IPAddress1) && !string.IsNullOrEmpty(IPAddress2))
            {
                var objIPAddr1 = Utility.Convert2IPAddress(IPAddress1);
                var objIPAddr2 = Utility.Convert2IPAddress(IPAddress2);
                if (objIPAddr1 != null &&
                    objIPAddr2 != null)
                {
                    byte[] address1 = objIPAddr1.GetAddressBytes();
                    byte[] address2 = objIPAddr2.GetAddressBytes();

                    byte firstByte = address1[0];
                    if (firstByte >= 0 && firstByte <=127)
                    { // Class "A"     
                        if(address1[0] == address2[0])
                        {
                            output = true;
                        }
                    }
                    else 
                    {
                        if (firstByte >= 128 && firstByte <= 191)
                        { // Class "B"
                            if (address1[0] == address2[0] &&
                                address1[1] == address2[1])
                            {
                                output = true;
                            }
                        }
                        else 
                        {
                            if (firstByte >= 192 && firstByte <= 223) 
                            { // Class "C"
                                if (address1[0] == address2[0] &&
                                address1[1] == address2[1] &&
                                address1[2] == address2[2])
                                {
                                    output = true;
                                }
                            } 
                            else 
                            {
                                output = false; //Not considering IPv6
                            }
                        }
                    }
                }
                else
                {
                    output = true;
                }
            }
            else
            {
                output = true;
            }
            return output;
        }

        /// <summary>
        /// After the format check, validates an air interface IP by running three helpers in order:
        /// Bluetooth conflicts, data profile serial-link conflicts, then data-wide conflicts. The
        /// || chain stops at the first helper that fails and leaves that helper's error in place.
        /// When all three pass, error ends as NONE from the last one.
        /// </summary>
        public static bool ValidateDataProfileAirInterfaceIP(string airInterfaceIP, string bluetoothDUNPeerIP, string bluetoothDunSubscriberIP, string subscriberIP,
                                                             string peerIP, string autoRegServerIP, string dataWidePeerIP, string dataWideSubscriberIP, 
                                                             AstroSystemARSMode? arsMode, bool? bluetoothEnable, BluetoothDunPeerIpAssignmentType? assignmentType, 
                                                             out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;

            if (Utility.ValidateIPFormat(airInterfaceIP, out error))
            {
                // Nullable inputs are normalized before the helpers run. A null bluetoothEnable
                // means off. Any assignment other than STATIC, null included, becomes DYNAMIC. Any
                // ARS mode other than the two roaming modes, null included, becomes
                // AUTO_REGISTRATION_SVR, which switches off the registration server comparison.
                var pBluetoothEnabled = (bluetoothEnable ?? false);
                BluetoothDunPeerIpAssignmentType pAssignmentType = (assignmentType != null && (assignmentType == BluetoothDunPeerIpAssignmentType.STATIC)) ?
                    BluetoothDunPeerIpAssignmentType.STATIC : BluetoothDunPeerIpAssignmentType.DYNAMIC;
                AstroSystemARSMode pArsMode = AstroSystemARSMode.AUTO_REGISTRATION_SVR;
                if (arsMode == AstroSystemARSMode.ARS_ROAMING_SUPPORT || arsMode == AstroSystemARSMode.ARS_ROAMING_SUPPORT_IN_REGISTRY_ONLY_MODE)
                {
                    pArsMode = (AstroSystemARSMode)arsMode;
                }

                if (!SharedCon_ValidateDataProfileAirInterfaceIP_BT(pBluetoothEnabled, pAssignmentType, airInterfaceIP, bluetoothDUNPeerIP, bluetoothDunSubscriberIP, out error) ||
                    !SharedCon_ValidateDataProfileAirInterfaceIP_DataPrf_SerialLink1(airInterfaceIP, subscriberIP, peerIP, out error) ||
                    !SharedCon_ValidateDataProfileAirInterfaceIP_DataWide_SerialLink1(airInterfaceIP, dataWideSubscriberIP, dataWidePeerIP, autoRegServerIP, pArsMode, out error)
                    )
                {
                    output = false;
                }
            }
            else
            {
                // A failed format check returns false with the error that ValidateIPFormat
                // produced.
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Does nothing when Bluetooth is off. With a STATIC assignment, a match with the DUN peer
        /// IP is reported; otherwise, or if that did not match, the DUN subscriber IP is compared.
        /// The addresses compared must be non-null when reached, since both sides are trimmed.
        /// </summary>
        public static bool SharedCon_ValidateDataProfileAirInterfaceIP_BT(bool bluetoothEnable, BluetoothDunPeerIpAssignmentType assignmentType, string airInterfaceIP,
                                                                          string bluetoothDUNPeerIP, string bluetoothDunSubscriberIP, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;

            if (bluetoothEnable)
            {
                if (assignmentType == BluetoothDunPeerIpAssignmentType.STATIC &&
                    airInterfaceIP.Trim().Equals(bluetoothDUNPeerIP.Trim()))
                {
                    error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_BLUETOOTH_PEER_IP;
                }
                else if (airInterfaceIP.Trim().Equals(bluetoothDunSubscriberIP.Trim()))
                {
                    error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Compares the air interface IP with the data profile subscriber IP first and the peer IP
        /// second; both must be non-null. Only one of the two errors can be set.
        /// </summary>
        public static bool SharedCon_ValidateDataProfileAirInterfaceIP_DataPrf_SerialLink1(string airInterfaceIP, string subscriberIP,
                                                                          string peerIP, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (airInterfaceIP.Trim().Equals(subscriberIP.Trim()))
            {
                error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_DATAPROFILE_SUBSCRIBER_IP;
            }
            else if (airInterfaceIP.Trim().Equals(peerIP.Trim()))
            {
                error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_DATAPROFILE_PEER_IP;
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// The data-wide subscriber and peer IPs are compared untrimmed, so a null simply does not
        /// match. The registration server IP is compared only in the two roaming ARS modes, and
        /// must then be non-null.
        /// </summary>
        public static bool SharedCon_ValidateDataProfileAirInterfaceIP_DataWide_SerialLink1(string airInterfaceIP, string dataWideSubscriberIP, string dataWidePeerIP, string autoRegServerIP, AstroSystemARSMode arsMode, out CommonErrorCode error)
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (airInterfaceIP.Trim().Equals(dataWideSubscriberIP))
            {
                error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_DATAWIDE_SUBSCRIBER_IP;
            }
            else if (airInterfaceIP.Trim().Equals(dataWidePeerIP))
            {
                error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_DATAWIDE_PEER_IP;
            }
            else if (arsMode == AstroSystemARSMode.ARS_ROAMING_SUPPORT || arsMode == AstroSystemARSMode.ARS_ROAMING_SUPPORT_IN_REGISTRY_ONLY_MODE)
            {
                if (airInterfaceIP.Trim().Equals(autoRegServerIP.Trim()))
                {
                    error = CommonErrorCode.AIR_INTERFACE_IP_MATCH_AUTOREGSVR_IP;
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the Target selected Radio Subscriber IP Address
        /// </summary>
        /// <param name="self">Target Radio IP address</param>
        /// <param name="mobileComputerIPAddress">Mobile computer IP address</param>
        /// <param name="automaticRegistrationServerAddress">Automatic Registration Server Address</param>
        /// <param name="airInterfaceIPAddress">Air Interface IP Address</param>
        /// <param name="bluetoothPANNetworkAddress">Bluetooth PAN Network Address</param>
        /// <param name="isMobile">Radio isMobile property value</param>
        /// <param name="QA00583">Flex Lib SupportVPNUseCaseBehavior</param>
        /// <param name="bluetoothBluetoothEnable">Bluetooth Enable</param>
        /// <param name="error">Error</param>
        /// <returns>true or false</returns>
        public static bool ShareValidation_SubscriberIPAddress_A21157_Before7145(string self_A21157, string mobileComputerIPAddress_A8523,
            string automaticRegistrationServerAddress_A7524, string airInterfaceIPAddress_A9220, string bluetoothPANNetworkAddress_41983, bool? isMobile, bool? QA00583, bool? bluetoothBluetoothEnable_A37028, out CommonErrorCode error, bool IsValidationFromRMC = true)
        {
            // Validates the subscriber IP format, then rejects, in this order, a match with the
            // mobile computer IP, the automatic registration server address and the air interface
            // address; the first match wins. The mobile computer IP must be non-null because it is
            // trimmed, while the other two addresses are compared untrimmed.
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(self_A21157, out error))
            {
                if (self_A21157.Trim().Equals(mobileComputerIPAddress_A8523.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else
                {
                    if (self_A21157.Trim().Equals(automaticRegistrationServerAddress_A7524))
                    {
                        error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AUTO_REG_SRVR_ADDR_MATCH;
                    }
                    else
                    {
                        if (self_A21157.Trim().Equals(airInterfaceIPAddress_A9220))
                        {
                            error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AIR_INTERFACE_IP_MATCH;
                        }
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// True only when isMobile is exactly false and QA00583 is exactly true; a null in either
        /// gives false.
        /// </summary>
        private static bool MTFNOTTieredOut_For_41983_Before7145(bool? isMobile, bool? QA00583)
        {
            return false == isMobile && QA00583 == true;
        }

        /// <summary>
        /// Only an explicit true counts; null is treated like false.
        /// </summary>
        private static bool ApplicableAndEditable_For_41983_Before7145(bool? bluetoothBluetoothEnable_A37028)
        {
            return bluetoothBluetoothEnable_A37028 == true;
        }

        /// <summary>
        /// Validates the Target selected Radio Subscriber IP Address
        /// </summary>
        /// <param name="self">Target Radio IP address</param>
        /// <param name="mobileComputerIPAddress">Mobile computer IP address</param>
        /// <param name="automaticRegistrationServerAddress">Automatic Registration Server Address</param>
        /// <param name="airInterfaceIPAddress">Air Interface IP Address</param>
        /// <param name="bluetoothPANNetworkAddress">Bluetooth PAN Network Address</param>
        /// <param name="isMobile">Radio isMobile property value</param>
        /// <param name="QA00583">Flex Lib SupportVPNUseCaseBehavior</param>
        /// <param name="bluetoothBluetoothEnable">Bluetooth Enable</param>
        /// <param name="internalRadioSubnet">No sense. Not impacted</param>
        /// <param name="error">Error</param>
        /// <returns>true or false</returns>
        public static bool ShareValidation_SubscriberIPAddress_A21157_7145To715(string self_A21157, string mobileComputerIPAddress_A8523,
            string automaticRegistrationServerAddress_A7524, string airInterfaceIPAddress_A9220, string bluetoothPANNetworkAddress_41983, bool? isMobile, bool? QA00583, bool? bluetoothBluetoothEnable_A37028,
            bool? QA03344, bool? Q806, string internalRadioSubnet_A42073, out CommonErrorCode error, bool IsValidationFromRMC = true)
        {
            // Performs the same format check and the same three ordered comparisons as the
            // Before7145 variant, with the same error codes.
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(self_A21157, out error))
            {
                if (self_A21157.Trim().Equals(mobileComputerIPAddress_A8523.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else
                {
                    if (self_A21157.Trim().Equals(automaticRegistrationServerAddress_A7524))
                    {
                        error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AUTO_REG_SRVR_ADDR_MATCH;
                    }
                    else
                    {
                        if (self_A21157.Trim().Equals(airInterfaceIPAddress_A9220))
                        {
                            error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AIR_INTERFACE_IP_MATCH;
                        }
                    }
                }
            }

            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the Target selected Radio Subscriber IP Address
        /// </summary>
        /// <param name="self">Target Radio IP address</param>
        /// <param name="mobileComputerIPAddress">Mobile computer IP address</param>
        /// <param name="automaticRegistrationServerAddress">Automatic Registration Server Address</param>
        /// <param name="airInterfaceIPAddress">Air Interface IP Address</param>
        /// <param name="bluetoothPANNetworkAddress">Bluetooth PAN Network Address</param>
        /// <param name="isMobile">Radio isMobile property value</param>
        /// <param name="QA00583">Flex Lib SupportVPNUseCaseBehavior</param>
        /// <param name="bluetoothBluetoothEnable">Bluetooth Enable</param>
        /// <param name="internalRadioSubnet">No sense. Not impacted</param>
        /// <param name="locServerIPAddr">Local Location Server IP address</param>
        /// <param name="DataProfFeaturesDirLocReg">A41456.DataProfFeatures.DirLocReg</param>
        /// <param name="RadWideLocationLocationEnable">A8666.RadWideLocation.LocationEnable</param>
        /// <param name="DataProfFeaturesARSMode_A7465EqualServer">A41456.DataProfFeatures.ARSMode == false</param>
        /// <param name="error">Error</param>
        /// <returns>true or false</returns>
        public static bool ShareValidation_SubscriberIPAddress_A21157_715To7155(string self_A21157, string mobileComputerIPAddress_A8523,
            string automaticRegistrationServerAddress_A7524, string airInterfaceIPAddress_A9220, string bluetoothPANNetworkAddress_41983, bool? isMobile, bool? QA00583, bool? bluetoothBluetoothEnable_A37028,
            bool? QA03344, bool? Q806, string internalRadioSubnet_A42073, string locServerIPAddr_A42333,
            bool? GA00229, bool? G806, bool? W947, bool? QA00782, bool? Q947, bool? DataProfFeaturesDirLocReg_A4233,
            bool? RadWideLocationLocationEnable_A8448, bool? RadWideLocP25LocationReporting_42412, bool? DataProfFeaturesARSMode_A7465EqualServer,
            out CommonErrorCode error, bool IsValidationFromRMC = true)
        {
            // Performs the same format check and the same three ordered comparisons, in the same
            // order and with the same error codes, as the earlier subscriber-IP variants.
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(self_A21157, out error))
            {
                if (self_A21157.Trim().Equals(mobileComputerIPAddress_A8523.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else
                {
                    if (self_A21157.Trim().Equals(automaticRegistrationServerAddress_A7524))
                    {
                        error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AUTO_REG_SRVR_ADDR_MATCH;
                    }
                    else
                    {
                        if (self_A21157.Trim().Equals(airInterfaceIPAddress_A9220))
                        {
                            error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AIR_INTERFACE_IP_MATCH;
                        }
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the Target selected Radio Subscriber IP Address
        /// </summary>
        /// <param name="self">Target Radio IP address</param>
        /// <param name="mobileComputerIPAddress">Mobile computer IP address</param>
        /// <param name="automaticRegistrationServerAddress">Automatic Registration Server Address</param>
        /// <param name="airInterfaceIPAddress">Air Interface IP Address</param>
        /// <param name="bluetoothPANNetworkAddress">Bluetooth PAN Network Address</param>
        /// <param name="isMobile">Radio isMobile property value</param>
        /// <param name="QA00583">Flex Lib SupportVPNUseCaseBehavior</param>
        /// <param name="bluetoothBluetoothEnable">Bluetooth Enable</param>
        /// <param name="internalRadioSubnet">No sense. Not impacted</param>
        /// <param name="locServerIPAddr">Local Location Server IP address</param>
        /// <param name="DataProfFeaturesDirLocReg">A41456.DataProfFeatures.DirLocReg</param>
        /// <param name="RadWideLocationLocationEnable">A8666.RadWideLocation.LocationEnable</param>
        /// <param name="DataProfFeaturesARSMode_A7465EqualServer">A41456.DataProfFeatures.ARSMode == false</param>
        /// <param name="error">Error</param>
        /// <returns>true or false</returns>
        public static bool ShareValidation_SubscriberIPAddress_A21157_After7155(string self_A21157, string mobileComputerIPAddress_A8523,
            string automaticRegistrationServerAddress_A7524, string airInterfaceIPAddress_A9220, string bluetoothPANNetworkAddress_41983, bool? isMobile, bool? QA00583, bool? bluetoothBluetoothEnable_A37028,
            bool? QA03344, bool? Q806, string internalRadioSubnet_A42073, string locServerIPAddr_A42333,
            bool? GA00229, bool? G806, bool? W947, bool? QA00782, bool? Q947, bool? DataProfFeaturesDirLocReg_A4233,
            bool? RadWideLocationLocationEnable_A8448, bool? RadWideLocP25LocationReporting_42412, bool? DataProfFeaturesARSMode_A7465EqualServer,
            bool? H91TGD9PW5AN, bool? H91TGD9PW8AN, bool? HK2060A, bool? H91TGD9PW6AN, bool? H91TGD9PW7AN,
            out CommonErrorCode error, bool IsValidationFromRMC = true)
        {
            // Performs the same format check and the same three ordered comparisons, with the same
            // error codes, as the other subscriber-IP variants.
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(self_A21157, out error))
            {
                if (self_A21157.Trim().Equals(mobileComputerIPAddress_A8523.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else
                {
                    if (self_A21157.Trim().Equals(automaticRegistrationServerAddress_A7524))
                    {
                        error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AUTO_REG_SRVR_ADDR_MATCH;
                    }
                    else
                    {
                        if (self_A21157.Trim().Equals(airInterfaceIPAddress_A9220))
                        {
                            error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_AIR_INTERFACE_IP_MATCH;
                        }
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Validates the data profile mobile computer IP. After the format check it rejects, in
        /// order, a match with the subscriber IP, the air interface IP and the serial-link
        /// subscriber IP. The Bluetooth DUN comparisons further down apply only when
        /// IsValidationFromRMC is true and the flag helpers below return true.
        /// </summary>
        public static bool ShareValidation_DataProfGeneralMobileComputerIPAddress_A8523_Before7145(string self_A8523, string subscriberIPAddress_A21157,
            string airInterfaceIPAddress_A9220, string subscriberIPAddress1_A9222, string bluetoothPANNetworkAddress_41983, bool? isMobile, bool? QA00583, bool? bluetoothBluetoothEnable_A37028,
            string BTDUNSUIPAddress_A41126, bool? isPORTABLE, bool? Q498, bool? G298, bool? Q947, bool? Q806, bool? W947, bool? G806,
            bool? DataProfileType_A21320EqualConventional, bool? autoGenerateIPAddress_A19320, bool? NATEnable_A38866, bool? PacketDataMode_A8689EqualFNE,
            string BTDUNPeerIPAddress_A41127, bool? BTDUNPeerIPAddressAssignmentType_A41128EqualDynamic, out CommonErrorCode error, bool IsValidationFromRMC = true
            )
        {
            var output = true;

            error = CommonErrorCode.NONE;
            if (Utility.ValidateIPFormat(self_A8523, out error))
            {
                // subscriberIPAddress_A21157 is trimmed, so it must be non-null. The air interface
                // and serial-link subscriber addresses are compared untrimmed.
                if (self_A8523.Trim().Equals(subscriberIPAddress_A21157.Trim()))
                {
                    error = CommonErrorCode.SUBSCRIBER_IP_DATA_PROFILE_PEER_IP_MATCH;
                }
                else
                {
                    if (self_A8523.Trim().Equals(airInterfaceIPAddress_A9220))
                    {
                        error = CommonErrorCode.DATA_PROFILE_PEER_IP_MATCH_AIR_INTERFACE_ADDRESS;
                    }
                    else
                    {
                        if (self_A8523.Trim().Equals(subscriberIPAddress1_A9222))
                        {
                            error = CommonErrorCode.SUBSCRIBER_IP_PROFILE_PEER_IP_MATCH;
                        }
                        else
                        {
                            if (!(IsValidationFromRMC && MTFNOTTieredOut_For_41983_Before7145(isMobile, QA00583)
                                && ApplicableAndEditable_For_41983_Before7145(bluetoothBluetoothEnable_A37028)
                                && self_A8523.Trim().Equals(bluetoothPANNetworkAddress_41983)))
                            {
                                // The DUN subscriber and DUN peer comparisons are tried in that
                                // order, and at most one error is set. Both need
                                // IsValidationFromRMC and the A41126 flag helper. The subscriber
                                // comparison also needs the A41126 applicability helper, and the
                                // peer comparison the A41127 one.
                                if (IsValidationFromRMC &&
                                    MTFNOTTieredOut_For_A41126_Before7145(QA00583, isPORTABLE, Q498, G298, Q947, Q806, W947, G806)
                                    && ApplicableAndEditableFor_A41126_Before7145(DataProfileType_A21320EqualConventional, autoGenerateIPAddress_A19320, bluetoothBluetoothEnable_A37028, NATEnable_A38866, PacketDataMode_A8689EqualFNE)
                                    && self_A8523.Trim().Equals(BTDUNSUIPAddress_A41126))
                                {
                                    error = CommonErrorCode.PEER_IP_MATCH_BLUETOOTH_SUBSCRIBER_IP;
                                }
                                else
                                {
                                    if (IsValidationFromRMC && MTFNOTTieredOut_For_A41126_Before7145(QA00583, isPORTABLE, Q498, G298, Q947, Q806, W947, G806)
                                    && ApplicableAndEditableFor_A41127_Before7145(DataProfileType_A21320EqualConventional, autoGenerateIPAddress_A19320, bluetoothBluetoothEnable_A37028, BTDUNPeerIPAddressAssignmentType_A41128EqualDynamic, NATEnable_A38866, PacketDataMode_A8689EqualFNE)
                                    && self_A8523.Trim().Equals(BTDUNPeerIPAddress_A41127) )
                                    {
                                        error = CommonErrorCode.PEER_IP_MATCH_BLUETOOTH_PEER_IP;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (error != CommonErrorCode.NONE)
            {
                output = false;
            }

            return output;
        }

        /// <summary>
        /// Requires QA00583 and isPORTABLE to be true, plus any one of three conditions: Q498 or
        /// G298 true, Q947 and Q806 both true, or W947 and G806 both true. Example: QA00583 and
        /// isPORTABLE true with only Q947 true gives false; adding Q806 true makes it true.
        /// </summary>
        private static bool MTFNOTTieredOut_For_A41126_Before7145(bool? QA00583, bool? isPORTABLE, bool? Q498, bool? G298, bool? Q947, bool? Q806, bool? W947, bool? G806)
        {
            if(QA00583 == true && isPORTABLE == true)
            {
                if(true == Q498 || true == G298)
                {
                    return true;
                }
                else 
                {
                    if(true == Q947 && true == Q806)
                    {
                        return true;
                    }
                    else 
                    {
                        if(true == W947 && true == G806)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a conventional profile, auto-generation explicitly false and Bluetooth explicitly
        /// true, and then either NAT explicitly false or the packet-mode-FNE flag explicitly false.
        /// Nulls never satisfy these tests, so NAT and FNE both null give false. Example:
        /// conventional, false, true, NAT true and FNE false give true.
        /// </summary>
        private static bool ApplicableAndEditableFor_A41126_Before7145(bool? DataProfileType_A21320EqualConventional, bool? autoGenerateIPAddress_A19320, bool? bluetoothBluetoothEnable_A37028, bool? NATEnable_A38866, bool? PacketDataMode_A8689EqualFNE)
        {
            if(DataProfileType_A21320EqualConventional == true
                && false == autoGenerateIPAddress_A19320
                && true == bluetoothBluetoothEnable_A37028)
            {
                if(false == NATEnable_A38866
                    || false == PacketDataMode_A8689EqualFNE)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as the A41126 helper, with the added requirement that
        /// BTDUNPeerIPAddressAssignmentType_A41128EqualDynamic is exactly true.
        /// </summary>
        private static bool ApplicableAndEditableFor_A41127_Before7145(bool? DataProfileType_A21320EqualConventional, bool? autoGenerateIPAddress_A19320, bool? bluetoothBluetoothEnable_A37028, bool? BTDUNPeerIPAddressAssignmentType_A41128EqualDynamic, bool? NATEnable_A38866, bool? PacketDataMode_A8689EqualFNE)
        {
            if (DataProfileType_A21320EqualConventional == true
                && false == autoGenerateIPAddress_A19320
                && true == bluetoothBluetoothEnable_A37028 && true == BTDUNPeerIPAddressAssignmentType_A41128EqualDynamic)
            {
                if (false == NATEnable_A38866
                    || false == PacketDataMode_A8689EqualFNE)
                {
                    return true;
                }
            }
            return false;
        }

        #region Bluetooth Audio

        /// <summary>
        /// Validates radio IP address for Data Wide radio
        /// </summary>
        /// <param name="radioIP">Radio Ip address</param>
        /// <param name="bluetoothEnable">Feature is enabled on radio</param>
        /// <param name="error">Validation error</param>
        /// <param name="autoCorrect">True for auto correct the input and return corrected value.</param>
        /// <returns>True if IP address is valid else returns False</returns>
        public static bool ValidateRadioIP(ref string radioIP, bool? bluetoothEnable, out CommonErrorCode error, bool autoCorrect = true)
        {
            // Works on a local copy, so the caller's radioIP changes only when Utility.IsIPValid
            // succeeds; it then takes whatever value IsIPValid left in the copy. Null, empty or
            // whitespace-only input passes unchanged with NONE.
            error = CommonErrorCode.NONE;
            var output = true;
            try
            {
                string ipAddress = radioIP;
                if (!string.IsNullOrWhiteSpace(ipAddress))
                {
                    output = Utility.IsIPValid(bluetoothEnable, ref ipAddress, autoCorrect);

                    // A rejected address leaves radioIP as it was and reports
                    // BT_AUDIO_IP_ADDR_INVALID.
                    if (!output)
                    {
                        error = CommonErrorCode.BT_AUDIO_IP_ADDR_INVALID;
                    }
                    else
                    {
                        radioIP = ipAddress;
                    }
                }
                return output;
            }
            catch
            {
                // Any exception from the check is returned as RADIO_IP_ADDRESS_INVALID rather than
                // thrown. The write-back comes after the call, so radioIP is unchanged in this
                // case.
                error = CommonErrorCode.RADIO_IP_ADDRESS_INVALID;
                return false;
            }
        }

        #endregion
    }
}
