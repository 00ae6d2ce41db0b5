/*
 * Returns the text of an enum member's Description attribute, or the member's name when it has
 * none; only the first attribute found is used.
 */
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public static class DescriptionAttributeHelper
    {
        public static string GetDescription(Enum value)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return value.ToString();
            }

            return attributes[0].Description;
        }
    }
}
