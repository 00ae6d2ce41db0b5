namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Provides a series of extension methods that allow for the framework's visual tree to be traversed.
    /// </summary>
    public static class VisualTreeHelperExtensions
    {
        #region Public Methods

        /// <summary>
        /// Finds the first matching ancestor of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of ancestor to search for.</typeparam>
        /// <param name="dependencyObject">The control whose ancestors should be searched.</param>
        /// <returns>The first visual ancestor of the specified type, or <see langword="null"/>.</returns>
        public static T FindParent<T>(DependencyObject dependencyObject) where T : class
        {
            // The search starts at the parent, so the object itself is never returned, even when
            // it is a T. Returns null when no ancestor matches.
            DependencyObject parent = dependencyObject;
            do
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            while (parent != null && !(parent is T));

            return parent as T;
        }

        /// <summary>
        /// Finds matching children of the specified dependency object.
        /// </summary>
        /// <typeparam name="T">The type of control to search within the visual tree.</typeparam>
        /// <param name="dependencyObject">The dependency object to traverse.</param>
        /// <returns>A collection of controls of the designated type.  The collection's length will
        /// be zero if no results are found.</returns>
        public static IEnumerable<T> FindChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            // Depth-first, pre-order. Each match comes before its own descendants, and matches are
            // still searched into, so nested T elements are all returned.
            if (dependencyObject != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T n in FindChildren<T>(child))
                    {
                        yield return n;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first child with the matching type, and who has a child of the second type.
        /// </summary>
        /// <typeparam name="T">The primary sought type.</typeparam>
        /// <typeparam name="U">The child type of the primary sought type.</typeparam>
        /// <param name="dependencyObject">The visual tree to search within.</param>
        /// <returns>The first visual child with the matching type, or <see langword="null"/>.</returns>
        public static T FindFirstChild<T, U>(DependencyObject dependencyObject)
            where T : DependencyObject
        {
            // Enumeration is lazy, so the tree walk stops at the first accepted element. Only each
            // candidate's first visual child is tested against U.
            IEnumerable<T> results = FindChildren<T>(dependencyObject);
            if (results != null)
            {
                foreach (T element in results)
                {
                    if (VisualTreeHelper.GetChildrenCount(element) > 0 && VisualTreeHelper.GetChild(element, 0) is U)
                    {
                        return element;
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
