/*
 * Maps permission and resource keys from access control data to localized UI strings from the
 * resource repository. Each method matches exact, case-sensitive keys and returns an empty string
 * for anything else, including null.
 */
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ModelConvertor
{
    public static class PermissionConverter
    {
        public static string ConvertRmWidePermissionPermissionToUiResource(string permission)
        {
            switch (permission)
            {
                case "read":
                    return Resources.AccessControlPermissions_Read;
                case "write":
                    return Resources.AccessControlPermissions_Write;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Resource keys cover five key categories; a name that differs only in case, such as
        /// otapKeys, falls to the empty default.
        /// </summary>
        public static string ConvertRmWidePermissionResourceToUiResource(string resource)
        {
            switch (resource)
            {
                case "PreSharedKeys":
                    return Resources.AccessControlResources_PreSharedKeys;
                case "OtapKeys":
                    return Resources.AccessControlResources_OTAPKeys;
                case "RasKeys":
                    return Resources.AccessControlResources_RASKeys;
                case "PrivacyKeys":
                    return Resources.AccessControlResources_PrivacyKeys;
                case "SymmetricKeys":
                    return Resources.AccessControlResources_SymmetricKeys;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Access control object permissions use view and modify rather than the read and write
        /// keys of the RM-wide permissions.
        /// </summary>
        public static string ConvertAccessControlObjectPermissionPermissionToUiResource(string permission)
        {
            switch (permission)
            {
                case "view":
                    return Resources.AccessControlPermissions_View;
                case "modify":
                    return Resources.AccessControlPermissions_Modify;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Takes the same view and modify keys as the access control object converter but returns
        /// the shareable-set resource strings, so the choice of converter decides which wording is
        /// shown.
        /// </summary>
        public static string ConvertShareableSetPermissionPermissionToUiResource(string permission)
        {
            switch (permission)
            {
                case "view":
                    return Resources.AccessControlPermissions_ShareableSetView;
                case "modify":
                    return Resources.AccessControlPermissions_ShareableSetModify;
                default:
                    return string.Empty;
            }
        }
    }
}
