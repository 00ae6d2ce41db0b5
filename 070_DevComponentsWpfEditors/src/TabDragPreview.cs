/*
 * Draws a faded copy of the dragged tab. Setting DragTab re-sizes the element to the tab's
 * rendered size and repaints it at 60% opacity through a VisualBrush of that tab.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Semi-transparent picture of the tab being dragged.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TabDragPreview : FrameworkElement
    {
        private SuperTabItem _DragTab;

        /// <summary>
        /// Gets or sets the tab that is dragged.
        /// </summary>
        public SuperTabItem DragTab
        {
            get { return _DragTab; }
            set
            {
                _DragTab = value;
                // Measure again because the size follows the new tab, and repaint because OnRender
                // reads the tab only when WPF asks for a new render.
                InvalidateMeasure();
                InvalidateVisual();
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // With no tab the element takes no space.
            return _DragTab != null ? _DragTab.RenderSize : new Size();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (_DragTab == null)
                return;
            drawingContext.PushOpacity(0.6);
            drawingContext.DrawRectangle(new VisualBrush(_DragTab), null, new Rect(_DragTab.RenderSize));
            drawingContext.Pop();
        }
    }
}
