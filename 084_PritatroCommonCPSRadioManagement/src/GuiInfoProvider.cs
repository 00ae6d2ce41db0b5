/*
 * Looks up a field's GUI description by record set and field name and fills every unset property
 * with a default, so callers can read the values without null checks. The defaults are an empty
 * hex mask, a built-in character mask, zero maximum length, sorting on, step not ignored, and only
 * the decimal editor shown.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal static class GuiInfoProvider
    {
        public static GuiFieldInfo GetFieldGuiInfo(string setName, string fieldName)
        {
            var guiFieldInfo = RfGuiPathHandler.GetFieldInfor(setName, fieldName);
            SetGuiDefaultValue(ref guiFieldInfo);
            return guiFieldInfo;
        }

        /// <summary>
        /// The ref parameter lets the updates reach the caller's variable even if GuiFieldInfo is a
        /// value type.
        /// </summary>
        public static void SetGuiDefaultValue(ref GuiFieldInfo guiFieldInfo)
        {
            guiFieldInfo.HexMask = guiFieldInfo.HexMask ?? "";
            guiFieldInfo.Mask = guiFieldInfo.Mask ?? "{char:1024:0-9a-zA-Z !\"#$%&`()*+,-./:;<=>?@[\\\\]^_'{|\\}~}";
            // A mask that starts with "{}" has that pair stripped, so "{}abc" becomes "abc".
            if (guiFieldInfo.Mask.StartsWith("{}",StringComparison.Ordinal))
            {
                guiFieldInfo.Mask = guiFieldInfo.Mask.Remove(0, 2);
            }
            guiFieldInfo.MaxLength = guiFieldInfo.MaxLength ?? 0;
            guiFieldInfo.IsSortRequired = guiFieldInfo.IsSortRequired ?? true;
            guiFieldInfo.IsStepIgnored = guiFieldInfo.IsStepIgnored ?? false;
            guiFieldInfo.ShowHexEditor = guiFieldInfo.ShowHexEditor ?? false;
            guiFieldInfo.ShowDecimalEditor = guiFieldInfo.ShowDecimalEditor ?? true;
            guiFieldInfo.ShowOctEditor = guiFieldInfo.ShowOctEditor ?? false;
        }
    }
}
