namespace Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib
{
    /// <summary>
    /// The kinds of widget; the SCXML element of a widget is the lower-cased name.
    /// </summary>
    public enum WidgetType
    {
        AppWidget,
        WebKitWidget,
        MapWidget
    }

    /// <summary>
    /// The applications an application widget shows. No file names one.
    /// </summary>
    public enum WidgetItemType
    {
    }

    /// <summary>
    /// The map kinds of a map widget; None writes no type.
    /// </summary>
    public enum MapItemType
    {
        None
    }

    /// <summary>
    /// A widget's place on the screen grid: cell X, Y and its span in cells.
    /// </summary>
    public abstract class WidgetBase
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    public class AppWidget : WidgetBase
    {
        public WidgetItemType WidgetItemType { get; set; }
    }

    public class WebKitWidget : WidgetBase
    {
        public string Url { get; set; }
    }

    public class MapWidget : WidgetBase
    {
        public MapItemType MapType { get; set; }
    }
}
