using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Visual and logical tree helpers shared by the field editors and set views.
    /// </summary>
    public static class Utility
    {
        private const double ZoomStep = 0.1;
        private const double MinZoom = 0.5;
        private const double MaxZoom = 3.0;

        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject current = child == null ? null : GetParent(child);
            while (current != null && !(current is T))
            {
                current = GetParent(current);
            }
            return current as T;
        }

        /// <summary>
        /// Every logical descendant of type T, depth first.
        /// </summary>
        public static IEnumerable<T> FindLogicChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (var descendant in FindLogicChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The first visual descendant of type T whose Name is the given name, or null.
        /// </summary>
        public static T FindChildByName<T>(DependencyObject parent, string name) where T : FrameworkElement
        {
            if (parent == null)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T element && element.Name == name)
                {
                    return element;
                }
                var found = FindChildByName<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The enclosing set presenter, searched in the visual tree or in the logical tree.
        /// </summary>
        public static RMSetPresenter FindRMSetPresenter(DependencyObject element, bool inVisualTree)
        {
            return inVisualTree ? FindRMSetPresenterInVisualTree(element) : FindRMSetPresenterInLogicTree(element);
        }

        public static RMSetPresenter FindRMSetPresenterInVisualTree(DependencyObject element)
        {
            return FindVisualParent<RMSetPresenter>(element);
        }

        public static RMSetPresenter FindRMSetPresenterInLogicTree(DependencyObject element)
        {
            DependencyObject current = element;
            while (current != null && !(current is RMSetPresenter))
            {
                current = LogicalTreeHelper.GetParent(current) ?? (current as FrameworkElement)?.TemplatedParent;
            }
            return current as RMSetPresenter;
        }

        /// <summary>
        /// Expands every record of the grid, so embedded child records are shown.
        /// </summary>
        public static void ExpandedExpander(DataPresenterBase grid)
        {
            if (grid == null)
            {
                return;
            }
            foreach (var record in grid.Records)
            {
                record.IsExpanded = true;
            }
        }

        /// <summary>
        /// Zooms the grid in for a positive wheel delta and out for a negative one, in steps of a
        /// tenth, between half and three times the normal size.
        /// </summary>
        public static void ZoomInOut(FrameworkElement element, int delta)
        {
            if (element == null || delta == 0)
            {
                return;
            }
            var scale = element.LayoutTransform as ScaleTransform;
            if (scale == null || scale.IsFrozen)
            {
                scale = new ScaleTransform(1.0, 1.0);
                element.LayoutTransform = scale;
            }
            double zoom = scale.ScaleX + (delta > 0 ? ZoomStep : -ZoomStep);
            zoom = System.Math.Max(MinZoom, System.Math.Min(MaxZoom, zoom));
            scale.ScaleX = zoom;
            scale.ScaleY = zoom;
        }

        private static DependencyObject GetParent(DependencyObject child)
        {
            if (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
            {
                return VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child);
            }
            return LogicalTreeHelper.GetParent(child);
        }
    }
}
