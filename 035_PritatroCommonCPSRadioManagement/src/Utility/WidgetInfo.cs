namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    /// <summary>
    /// One app widget found in an Android APK (Utility.ParseWidgetsFromAPK): its provider class,
    /// minimum size, preview image path inside the APK and the APK file.
    /// </summary>
    public class WidgetInfo
    {
        public string ClassName { get; set; }

        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public string ImagePath { get; set; }

        public string FileName { get; set; }
    }
}
