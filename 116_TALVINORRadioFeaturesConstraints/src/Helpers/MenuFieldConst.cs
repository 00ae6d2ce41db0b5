/*
 * Gives the menu field names as string constants whose values equal their names, in ordinal order,
 * for constraints that key on menu fields.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the menu fields.
    /// </summary>
    internal static class MenuFieldConst
    {
        public const string MENU_ANSWSUB = "MENU_ANSWSUB";
        public const string MENU_CALLLOG = "MENU_CALLLOG";
        public const string MENU_EDITLSTSUB = "MENU_EDITLSTSUB";
        public const string MENU_FLEXIBLERXLIST = "MENU_FLEXIBLERXLIST";
        public const string MENU_INSUB = "MENU_INSUB";
        public const string MENU_JBTKTMMNAME = "MENU_JBTKTMMNAME";
        public const string MENU_JBTKTSTLBNAME = "MENU_JBTKTSTLBNAME";
        public const string MENU_MESSAGE = "MENU_MESSAGE";
        public const string MENU_MISSEDSUB = "MENU_MISSEDSUB";
        public const string MENU_NEWLSTSUB = "MENU_NEWLSTSUB";
        public const string MENU_OUTSUB = "MENU_OUTSUB";
        /// <summary>
        /// MENU_SCAN is a prefix of MENU_SCANONOFFSUB, so a starts-with test on MENU_SCAN would
        /// also match the longer name, while an equality test keeps them apart.
        /// </summary>
        public const string MENU_SCAN = "MENU_SCAN";
        public const string MENU_SCANONOFFSUB = "MENU_SCANONOFFSUB";
        public const string MENU_STLKSUB = "MENU_STLKSUB";
        public const string MENU_STSRCHSUB = "MENU_STSRCHSUB";
    }
}
