using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Lays out the parts of an editor in one row: items take their own width, items aligned Right
    /// sit at the right edge and a text box takes the width left between them. When an input
    /// completes its entry, focus moves to the next input.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditorGroup : Panel
    {
        static EditorGroup()
        {
            EventManager.RegisterClassHandler(typeof(EditorGroup), EditorInputBase.InputCompleteEvent, new RoutedEventHandler(OnInputComplete));
        }

        /// <summary>
        /// Gets the items of the group.
        /// </summary>
        public UIElementCollection Items
        {
            get { return Children; }
        }

        private static bool IsInput(UIElement item)
        {
            return (item is EditorInputBase || item is TextBox) && item.Visibility == Visibility.Visible && item.Focusable && item.IsEnabled;
        }

        /// <summary>
        /// Focuses the first input of the group; returns false when there is none.
        /// </summary>
        public bool FocusFirstInput()
        {
            foreach (UIElement item in Items)
            {
                if (IsInput(item))
                    return item.Focus();
            }
            return false;
        }

        private static void OnInputComplete(object sender, RoutedEventArgs e)
        {
            EditorGroup group = (EditorGroup)sender;
            int index = group.Items.IndexOf(e.OriginalSource as UIElement);
            if (index < 0)
                return;
            for (int i = index + 1; i < group.Items.Count; i++)
            {
                if (IsInput(group.Items[i]))
                {
                    group.Items[i].Focus();
                    break;
                }
            }
            e.Handled = true;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size desired = new Size();
            foreach (UIElement item in Items)
            {
                item.Measure(new Size(double.PositiveInfinity, availableSize.Height));
                desired.Width += item.DesiredSize.Width;
                desired.Height = Math.Max(desired.Height, item.DesiredSize.Height);
            }
            return desired;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double used = 0;
            foreach (UIElement item in Items)
                used += item.DesiredSize.Width;
            double extra = Math.Max(0, finalSize.Width - used);
            double left = 0, right = finalSize.Width;
            foreach (UIElement item in Items)
            {
                double width = item.DesiredSize.Width;
                FrameworkElement element = item as FrameworkElement;
                if (element != null && element.HorizontalAlignment == HorizontalAlignment.Right)
                    continue;
                if (item is TextBox)
                {
                    width += extra;
                    extra = 0;
                }
                item.Arrange(new Rect(left, 0, width, finalSize.Height));
                left += width;
            }
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                FrameworkElement element = Items[i] as FrameworkElement;
                if (element == null || element.HorizontalAlignment != HorizontalAlignment.Right)
                    continue;
                right -= element.DesiredSize.Width;
                element.Arrange(new Rect(right, 0, element.DesiredSize.Width, finalSize.Height));
            }
            return finalSize;
        }
    }
}
