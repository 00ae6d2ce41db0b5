// Stand-in for the smaller Infragistics namespaces the program names: selection types, the popup
// resizer and the visual-tree helper.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>The nearest ancestor of the given type in the visual tree, or null.</summary>
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowSubclassOfType)
        {
            for (var current = descendant; current != null; current = VisualTreeHelper.GetParent(current))
            {
                if (current.GetType() == type || (allowSubclassOfType && type.IsInstanceOfType(current)))
                {
                    return current;
                }
            }

            return null;
        }
    }
}

namespace Infragistics.Windows.Controls
{
    public enum SelectionType
    {
        Single,
        Extended,
        Range
    }
}

namespace Infragistics.Controls.Primitives
{
    /// <summary>Resizes the popup it sits in.</summary>
    public class PopupResizer : Control
    {
        public Popup Popup { get; set; }

        protected virtual bool OnPopupResizing()
        {
            return true;
        }
    }
}
