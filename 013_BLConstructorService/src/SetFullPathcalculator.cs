namespace BL.Constructor.Service
{
    using System.Collections.Generic;
    using System.Linq;

    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// SetFullPathcalculator
    /// </summary>
    public static class SetFullPathcalculator
    {
        /// <summary>
        /// Path list
        /// </summary>
        private static List<string> path = new List<string>();

        /// <summary>
        /// Calculate The SetFullPath For Specified Set
        /// </summary>
        /// <param name="tempStructure">Current Structure</param>
        /// <param name="refSetName">The Name Of The RefSet</param>
        /// <param name="relationShipType">The RelationShipType Of Specified RefSet</param>
        /// <returns>The SetFullPath</returns>
        public static List<string> Calculate(Dictionary<string, DBNode> tempStructure, string refSetName, RelationShipType relationShipType)
        {
            // Normal and ExtensionType sets start a new root path, which discards any previous
            // stack; other sets extend the current path.
            if (relationShipType == RelationShipType.ExtensionType || relationShipType == RelationShipType.Normal)
            {
                path = new List<string>();
            }

            path.Add(refSetName);
            // The returned list is the shared static list, so callers must copy it before the next
            // push or pop, as the string join does.
            return path;
        }

        /// <summary>
        /// Update The Path For Recursive
        /// </summary>
        public static void UpdatePathForRecursive()
        {
            // Popping an empty path is a no-op.
            if (path.Any())
            {
                int lastIndex = path.Count - 1;
                path.RemoveAt(lastIndex);
            }
        }
    }
}
