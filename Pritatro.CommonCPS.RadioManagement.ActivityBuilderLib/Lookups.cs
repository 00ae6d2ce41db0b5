using System;

namespace Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib
{
    // The tables behind these lookups (activity types, their events and screen flags, the
    // application class and package of each widget item, the map type names) are in no file of
    // the program, so each lookup refuses rather than guess a value the radio would be given.
    internal static class MissingTable
    {
        internal static NotSupportedException Of(string table) =>
            new NotSupportedException("The activity builder's " + table + " table is not part of this program.");
    }

    public static class WidgetsConstant
    {
        public static string GetDefaultActivityType() => throw MissingTable.Of("activity type");

        public static ActivityPanelSetting GetAPSByActivityType(string activityType) => throw MissingTable.Of("activity panel setting");

        public static string GetActivityEventByActivityType(string activityType) => throw MissingTable.Of("activity event");
    }

    public static class ActivityBuilderLibCommonService
    {
        public static string GetEventTriggerDataString(string eventTrigger) => throw MissingTable.Of("event trigger");

        public static string GetEventTriggerUIstring(string eventTrigger) => throw MissingTable.Of("event trigger");
    }

    public class ScxmlParser
    {
        public string GetClassNameByWidgetItemTypeAndSize(WidgetItemType itemType, int spanX, int spanY) => throw MissingTable.Of("widget class");

        public string GetPackageNameByWidgetItemTypeAndSize(WidgetItemType itemType, int spanX, int spanY) => throw MissingTable.Of("widget package");

        public string GetMapTypeByMapItemType(MapItemType mapType) => throw MissingTable.Of("map type");
    }
}
