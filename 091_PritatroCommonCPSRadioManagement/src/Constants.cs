using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public static class Constants
    {
        /// <summary>
        /// The view name whose editing RadioCentralRoleMonitor checks when a set or configuration is
        /// saved as or assigned; no file shows its text.
        /// </summary>
        public const string MOD_ACCESS_INTEGRATE_RADIO = "MOD_ACCESS_INTEGRATE_RADIO";

        /// <summary>
        /// The update status a radio reports, as the byte the device answers (088
        /// CommunicationService.QueryRadioUpdateStatus casts it). No caller names a value yet.
        /// </summary>
        public enum RadioUpdateStatus : byte
        {
        }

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
