using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public static class Constants
    {
        public static class TELTERAConstant
        {
            /// <summary>
            /// Licence names that are application licences whatever their suffix
            /// (Utility.IsAppLicense). No file or data in the tree names one, so it is empty.
            /// </summary>
            public static readonly ReadOnlyCollection<string> TELTERA_AppLicense_List = new ReadOnlyCollection<string>(new string[0]);
        }
    }
}
