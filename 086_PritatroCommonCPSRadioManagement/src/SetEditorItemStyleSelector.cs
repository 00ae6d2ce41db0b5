/*
 * Picks the container style for each item in a set editor's list from the item's runtime type,
 * checked in a fixed order, and gives field editors nested in a group box their own style. The
 * style properties are filled in from outside; one left unset yields null, which leaves the
 * container unstyled.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Controls;

    internal class SetEditorItemStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is RMAnchor)
            {
                return AnchorItemStyle;
            }
            else if (item is RMFieldEditor)
            {
                // The container's parent's parent decides nesting: when it is an RMGroupBox the
                // inner style is used, otherwise the normal one. Both casts expect
                // FrameworkElement ancestors.
                DependencyObject parent = ((FrameworkElement)container).Parent;
                if (((FrameworkElement)parent).Parent is RMGroupBox)
                {
                    return InnerItemStyle;
                }
                return NormalItemStyle;
            }
            else if (item is RMGroupBox)
            {
                return GroupItemStyle;
            }
            else if (item is RMHeaderContentControl)
            {
                return ContentHeaderItemStyle;
            }
            else if (item is RMEmbeddedSetFieldEditor)
            {
                return EmbeddedItemStyle;
            }
            else if (item is RMFieldEditorHeader)
            {
                return FieldEditorHeaderItemStyle;
            }
            else
            {
                // Any other item type gets the base StyleSelector result, which is null.
                return base.SelectStyle(item, container);
            }
        }

        #region referencing style resources

        internal Style AnchorItemStyle
        {
            get;
            set;
        }

        internal Style FieldEditorHeaderItemStyle
        {
            get;
            set;
        }

        internal Style GroupItemStyle
        {
            get;
            set;
        }

        internal Style ContentHeaderItemStyle
        {
            get;
            set;
        }

        internal Style InnerItemStyle
        {
            get;
            set;
        }

        internal Style NormalItemStyle
        {
            get;
            set;
        }

        internal Style EmbeddedItemStyle
        {
            get;
            set;
        }

        #endregion
    }
}
