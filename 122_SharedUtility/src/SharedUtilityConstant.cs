using System.Text.RegularExpressions;

namespace SharedUtility
{
    public static class SharedUtilityConstant
    {
        /// <summary>
        /// These fields can read the const patterns declared below them because consts are
        /// compile-time values, so declaration order doesn't matter here.
        /// </summary>
        public static readonly Regex IPRegex = new Regex(REG_IP);
        public static readonly Regex UserNameRegex = new Regex(REG_USERNAME);
        public static readonly Regex UserPinRegex = new Regex(REG_USERPIN);
        /// <summary>
        /// Each pattern allows 0 to 20 characters, so an empty string also matches.
        /// </summary>
        public static readonly Regex UserLoginUnitIDRegex = new Regex(REG_USERLOGINUNITID);

        /// <summary>
        /// Regular expression to validate a Ip address
        /// </summary>
        public const string REG_IP = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";

        public const string MAXIP = "255.255.255.255";
        public const string MINIP = "0.0.0.0";

        public const int MINOTARID = 0;
        public const int MAXOTARID = 9999999;

        public const int MINVALUE = 1;

        public const int MAXCAI = 126;

        /// <summary>
        /// 0xFFFCDF is 16776415, so radio IDs stay below the special call IDs declared after it.
        /// </summary>
        public const int MAXPCRRADIOID = 0xFFFCDF;

        public const int CALLID_SITECALL = 0xFFFFFD;

        public const int CALLID_MULTISITECALL = 0xFFFFFE;

        public const int CALLID_DGTLALLSYSCALL = 0xFFFFFF;

        /// <summary>
        /// This inclusive range 0xFFFFE0 to 0xFFFFEF covers 16 call IDs.
        /// </summary>
        public const int CALLID_UNADRESSEDCALL_MIN = 0xFFFFE0;

        public const int CALLID_UNADRESSEDCALL_MAX = 0xFFFFEF;

        /// <summary>
        /// Regular expression to validate a User Name
        /// </summary>
        public const string REG_USERNAME = @"^[0-9A-Za-z\s*/#/$/&/%/*/ /\-/+///]{0,20}$";

        /// <summary>
        /// Regular expression to validate a User PIN
        /// </summary>
        public const string REG_USERPIN = @"^[0-9A-Za-z\s*/#/$/&/%/*/ /\-/+///]{0,20}$";

        /// <summary>
        /// Regular expression to validate a User Login Unit ID.
        /// </summary>
        public const string REG_USERLOGINUNITID = @"^[0-9A-Za-z\s*/#/$/&/%/*/ /\-/+///]{0,20}$";
    }
}
