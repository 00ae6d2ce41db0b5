namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Values the package rows share.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Bytes in a KByte; package sizes are shown in whole KBytes.
        /// </summary>
        public const long KByte = 1024;
    }
}
