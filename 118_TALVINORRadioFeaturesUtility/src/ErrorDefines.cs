namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;

    /// <summary>
    /// The error codes the radio feature helpers post on a node.
    /// </summary>
    internal static class ErrorDefines
    {
        /// <summary>
        /// A text field holds a character outside printable ASCII.
        /// </summary>
        public const CPSErrorCodes RadioFeaturesInvalidAscii = CPSErrorCodes.RadioFeaturesInvalidAscii;
    }
}
