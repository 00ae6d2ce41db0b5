using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Adorner drawn over the tab control that hosts one TabDragPreview of the dragged tab,
    /// positioned by Canvas.Left/Top and arranged at the dragged tab's rendered size.
    /// </summary>
    internal class SuperTabItemDragAdorner : Adorner
    {
        private TabDragPreview _DragPreview;
        private UIElement _RealAdornedElement;

        /// <summary>
        /// Constructor, takes the control to adorned and the main adorned visual 
        /// </summary>
        /// <param name="adornedElement"></param>
        /// <param name="realAdornedElement"></param>
        public SuperTabItemDragAdorner(SuperTabControl adornedElement, SuperTabItem realAdornedElement)
            : base(adornedElement)
        {
            _DragPreview = new TabDragPreview();
            _DragPreview.DragTab = realAdornedElement;
            _RealAdornedElement = realAdornedElement;
            // The preview must be both a visual and a logical child so it renders and takes part
            // in resource and property lookup; VisibilityChildrenCount and LogicalChildren report
            // it to match.
            this.AddVisualChild(_DragPreview);
            this.AddLogicalChild(_DragPreview);
        }

        /// <summary>
        /// Purpose of the method is to drag the child around
        /// </summary>
        /// <param name="p"></param>
        public void SetPreviewPosition(Point p)
        {
            Canvas.SetTop(_DragPreview, p.Y);
            Canvas.SetLeft(_DragPreview, p.X);
            // Canvas.Left/Top are only read in ArrangeOverride, so a new position takes effect
            // only after a fresh arrange pass.
            this.InvalidateArrange();
        }

        /// <summary>
        /// Measures the tab item
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            _DragPreview.Measure(constraint);

            return base.MeasureOverride(constraint);
        }

        public UIElement RealAdornedElement
        {
            get { return _RealAdornedElement; }
            set { _RealAdornedElement = value; }
        }
   
        /// <summary>
        /// Arrange the tab item that is being dragged
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The preview takes the dragged tab's current RenderSize, not its own desired size, so
            // it matches the tab on screen.
            _DragPreview.Arrange(new Rect( 
                 Canvas.GetLeft(_DragPreview),
                 Canvas.GetTop(_DragPreview),
                _RealAdornedElement.RenderSize.Width,
                _RealAdornedElement.RenderSize.Height));

            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Purpose of the method is to allow for logical enumeration
        /// </summary>
        protected override System.Collections.IEnumerator LogicalChildren
        {
            get { return new System.Collections.Generic.List<UIElement> { _DragPreview }.GetEnumerator(); }
        }

        protected override int VisualChildrenCount
        {
            get
            {
                // The preview is appended on top of whatever visual children the base adorner
                // reports, and GetVisualChild maps index 0 to it.
                return base.VisualChildrenCount + 1;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index == 0)
                return _DragPreview;
            return base.GetVisualChild(index);
        }
    }
}
