/*
 * Depth-first searches of the WPF visual tree that return the first descendant of type T,
 * optionally with a given name, or null when the start is null or nothing matches.
 */
using System.Windows;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers
{
    public static class UiHelper
    {
        public static T FindChild<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);

                    // Each child is tested before its own subtree is searched, so a match inside
                    // an earlier sibling's subtree wins over a later sibling.
                    if (child is T)
                        return (T)child;
                    T result = FindChild<T>(child);
                    if (result != null) return result;
                }
            }
            return null;
        }

        public static T FindChildByName<T>(DependencyObject dependencyObject, string name) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);

                    // Names are compared ignoring case with the invariant culture; a matching T is
                    // cast to FrameworkElement to read Name, so T must be a FrameworkElement type.
                    if (child is T && ((FrameworkElement)child).Name.Equals(name, System.StringComparison.InvariantCultureIgnoreCase))
                        return (T)child;
                    T result = FindChildByName<T>(child, name);
                    if (result != null) return result;
                }
            }
            return null;
        }
    }
}
