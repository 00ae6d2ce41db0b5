using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers
{
    /// <summary>
    /// Walks of the element tree.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// The element itself, then each parent up to the root: the visual parent, or the logical
        /// parent where the element is no Visual.
        /// </summary>
        public static IEnumerable<DependencyObject> GetSelfAndAncestors(this DependencyObject element)
        {
            while (element != null)
            {
                yield return element;
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
        }
    }
}
