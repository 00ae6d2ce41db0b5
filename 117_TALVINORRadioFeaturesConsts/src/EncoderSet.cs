/*
 * Holds the string constants of one set of settings as a flat static class, read only by member
 * name, with every value starting with RC_. Many member names repeat their own value after an
 * underscore, which keeps related members distinct. As consts, the values compile into callers, so
 * changing one means rebuilding them.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class EncoderSet
{
    public const string MulticallAdvancedUserMode = "RC_USERMODE";
    public const string GeneralLockoutDigit = "RC_ADDRESSMANULAGENLOCKOUTDIGIT";
    public const string PositionLockoutDigit = "RC_ADDRESSMANUALPOSLOCKOUTDIGIT";
    public const string PositionforPositionLockoutDigit = "RC_ADDRESSMANUALDIALPOSDIGITLOCKOUT";
    public const string PositionforGroupLockoutDigit = "RC_ADDRESSMANUALDIALPOSGROUPDIGITLOCKOUT";
    /// <summary>
    /// Each of the three address ranges uses three constants: one whose value ends in EN, then ones
    /// ending in MIN and MAX, with ranges 2 and 3 following the same order.
    /// </summary>
    public const string AddressRange1 = "RC_ADDRESSMANUALDIALRANGE1EN";
    public const string AddressRange1_RC_ADDRESSMANUALDIALRANGE1MIN = "RC_ADDRESSMANUALDIALRANGE1MIN";
    public const string AddressRange1_RC_ADDRESSMANUALDIALRANGE1MAX = "RC_ADDRESSMANUALDIALRANGE1MAX";
    public const string AddressRange2 = "RC_ADDRESSMANUALDIALRANGE2EN";
    public const string AddressRange2_RC_ADDRESSMANUALDIALRANGE2MIN = "RC_ADDRESSMANUALDIALRANGE2MIN";
    public const string AddressRange2_RC_ADDRESSMANUALDIALRANGE2MAX = "RC_ADDRESSMANUALDIALRANGE2MAX";
    public const string AddressRange3 = "RC_ADDRESSMANUALDIALRANGE3EN";
    public const string AddressRange3_RC_ADDRESSMANUALDIALRANGE3MIN = "RC_ADDRESSMANUALDIALRANGE3MIN";
    public const string AddressRange3_RC_ADDRESSMANUALDIALRANGE3MAX = "RC_ADDRESSMANUALDIALRANGE3MAX";
    /// <summary>
    /// These four lockout-digit members follow the four address ones above, with RC_STATUS values
    /// in place of RC_ADDRESS; the value suffix in each name keeps it apart from its address
    /// counterpart.
    /// </summary>
    public const string GeneralLockoutDigit_RC_STATUSMANUNALGENERALLOCKOUTDIGIT = "RC_STATUSMANUNALGENERALLOCKOUTDIGIT";
    public const string PositionLockoutDigit_RC_STATUSMANUNALPOSLOCKOUTDIGIT = "RC_STATUSMANUNALPOSLOCKOUTDIGIT";
    public const string PositionforPositionLockoutDigit_RC_STATUSMANDIALPOSDIGITLOCKOUT = "RC_STATUSMANDIALPOSDIGITLOCKOUT";
    public const string PositionforGroupLockoutDigit_RC_STATUSMANDIALPOSGROUPDIGITLOCKOUT = "RC_STATUSMANDIALPOSGROUPDIGITLOCKOUT";
    /// <summary>
    /// Status ranges 1 to 3 copy the address-range layout: an EN constant, then MIN and MAX.
    /// </summary>
    public const string StatusRange1 = "RC_STATUSMANDIALRANGE1EN";
    public const string StatusRange1_RC_STATUSMANUALDIALRANGE1MIN = "RC_STATUSMANUALDIALRANGE1MIN";
    public const string StatusRange1_RC_STATUSMANUALDIALRANGE1MAX = "RC_STATUSMANUALDIALRANGE1MAX";
    public const string StatusRange2 = "RC_STATUSMANDIALRANGE2EN";
    public const string StatusRange2_RC_STATUSMANUALDIALRANGE2MIN = "RC_STATUSMANUALDIALRANGE2MIN";
    public const string StatusRange2_RC_STATUSMANUALDIALRANGE2MAX = "RC_STATUSMANUALDIALRANGE2MAX";
    public const string StatusRange3 = "RC_STATUSMANDIALRANGE3EN";
    public const string StatusRange3_RC_STATUSMANUALDIALRANGE3MIN = "RC_STATUSMANUALDIALRANGE3MIN";
    public const string StatusRange3_RC_STATUSMANUALDIALRANGE3MAX = "RC_STATUSMANUALDIALRANGE3MAX";
    /// <summary>
    /// The member name here is the value itself.
    /// </summary>
    public const string RC_CPCCALLQUEUETONEINTERVAL = "RC_CPCCALLQUEUETONEINTERVAL";
}
