/*
 * Draws drop-target feedback in a tree's adorner layer. DropTargetAdorners exposes the concrete
 * adorner types, and DropTargetAdorner.Create builds one of them by reflection from a type and the
 * adorned element. The base constructor adds each new adorner to the element's adorner layer
 * immediately, and Detatch removes it and uninstalls the mouse hook. The highlight adorner reads
 * its DropInfo on every render and outlines the target item in green when the data is accepted and
 * light grey otherwise.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public static class DropTargetAdorners
    {
        public static Type Highlight
        {
            get { return typeof(DropTargetHighlightAdorner); }
        }

        public static Type Insert
        {
            get { return typeof(DropTargetInsertionAdorner); }
        }
    }

    public class DropTargetAdorner : Adorner
    {
        private readonly AdornerLayer adornerLayer;

        /// <summary>
        /// The element needs an adorner layer above it, or Add is called on null. The adorner is
        /// made non-hit-testable and non-droppable so it never takes drag events from the tree
        /// beneath.
        /// </summary>
        public DropTargetAdorner(UIElement adornedElement) : base(adornedElement)
        {
            adornerLayer = AdornerLayer.GetAdornerLayer(adornedElement);
            adornerLayer.Add(this);

            IsHitTestVisible = false;
            AllowDrop = false;
            SnapsToDevicePixels = true;
        }

        public void Detatch()
        {
            Helpers.InterceptMouse.UninstallMouseHook();
            adornerLayer.Remove(this);
        }

        public DropInfo DropInfo { get; set; }

        /// <summary>
        /// The type must derive from DropTargetAdorner and have a public constructor taking one
        /// UIElement, as both subclasses shown do.
        /// </summary>
        internal static DropTargetAdorner Create(Type type, UIElement adornedElement)
        {
            if (!typeof(DropTargetAdorner).IsAssignableFrom(type))
            {
                throw new InvalidOperationException("The requested adorner class does not derive from DropTargetAdorner.");
            }
            ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(UIElement) });
            object[] args = new UIElement[] { adornedElement };
            return (DropTargetAdorner)ci.Invoke(args);
        }
    }

    public class DropTargetHighlightAdorner : DropTargetAdorner
    {
        public DropTargetHighlightAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // DropInfo must be assigned before the first render.
            UIElement element = DropInfo.TargetItem;

            if (element != null)
            {
                Rect rect = Rect.Empty;

                //adjust the size of the adorder
                if (VisualTreeHelper.GetChildrenCount(element) > 0)
                {
                    //the target item's content bound
                    Rect contentBound = VisualTreeHelper.GetDescendantBounds((Visual)element);

                    //the target item's rectangle area
                    Point itemPos = element.TranslatePoint(new Point(0, 0), AdornedElement);
                    Rect itemRect = new Rect(itemPos, element.RenderSize);
                    // Example: an item at (20,40) sized 200x22 with content bounds 300 wide unions
                    // to width 300. Intersecting with a drop area 250 wide leaves 250, so the
                    // width is 250 - 20 - 2 = 228, and the rectangle runs from (21,41) to just
                    // inside the tree's edge.
                    contentBound.Union(itemRect);

                    //the bound of whole drop area
                    Rect dropAreaBound = VisualTreeHelper.GetContentBounds(AdornedElement);

                    contentBound.Intersect(dropAreaBound);
                    rect = new Rect(itemPos.X + 1,
                                    itemPos.Y + 1,
                                    contentBound.Width - itemPos.X - 2, //Rectangle of sub items will be cut
                                    ((FrameworkElement)element).ActualHeight
                                  );
                }

                // This branch applies when the item has no visual children; the box is then its
                // descendant bounds placed at the item's position.
                if (rect.IsEmpty)
                    rect = new Rect(element.TranslatePoint(new Point(0, 0), AdornedElement),
                                    VisualTreeHelper.GetDescendantBounds((Visual)element).Size
                                   );

                // Green marks accepted data and light grey marks refused data, drawn with a
                // 2-pixel pen and corner radius 2.
                drawingContext.DrawRoundedRectangle(null, new Pen(DropInfo.IsDataAccepted ? Brushes.Green : Brushes.LightGray, 2), rect, 2, 2);
            }
        }
    }

    public class DropTargetInsertionAdorner : DropTargetAdorner
    {
        public DropTargetInsertionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }
    }


}
