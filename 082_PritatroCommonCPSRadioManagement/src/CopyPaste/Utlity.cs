using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste
{
    /// <summary>
    /// Names and counts of the copied sets on the clipboard, for matching and for the progress bar.
    /// </summary>
    internal static class Utlity
    {
        /// <summary>
        /// The number of elements below the given node, which the progress bar counts in.
        /// </summary>
        public static int GetElementCount(XContainer container)
        {
            return container?.Descendants().Count() ?? 0;
        }

        public static string GetElementCountString(XContainer container)
        {
            return GetElementCount(container).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A copied set is named by its alias when it has one, otherwise by its set type, as the
        /// names recorded for the sets already in the category.
        /// </summary>
        public static string GetItemName(XElement item)
        {
            return item.Attribute("alias")?.Value ?? item.Attribute("name")?.Value;
        }

        /// <summary>
        /// The progress step of a set, named as GetItemName names it.
        /// </summary>
        public static string GetStepName(Set set)
        {
            return string.Equals(set.Alias, set.Name) ? set.SetType : set.Alias;
        }
    }
}
