// Field names of the Wave on Cloud configuration block (Network set) that the configuration
// editor's WoC commands and field read and write. Each name stands for the field of that name.
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    public static partial class FieldNames
    {
        public const string WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE = "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE";
        public const string WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS = "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS";
        public const string WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS = "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS";
        public const string WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION = "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION";
        public const string WOCCFGBLK_ACTIVATIONCODE = "WOCCFGBLK_ACTIVATIONCODE";
    }
}
