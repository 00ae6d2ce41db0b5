/*
 * Holds the welcome bitmap names as nested constant classes, so a caller writes them as
 * WelcomeBitmapSetName.Fields.ImageModel or WelcomeBitmapSetName.Objects.WelcomeBitmap.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The welcome bitmap set and its fields.
    /// </summary>
    internal static class WelcomeBitmapSetName
    {
        /// <summary>
        /// Each constant's value is the same text as its own name.
        /// </summary>
        public static class Fields
        {
            public const string ImageModel = "ImageModel";
            public const string WelcomeBitmapContent = "WelcomeBitmapContent";
        }
        public static class Objects
        {
            public const string WelcomeBitmap = "WelcomeBitmap";
        }
    }
}
