/*
 * Attached properties turn an XamDataTree into a drag source, a drop target, or both, by hooking
 * its preview mouse and drag events to static handlers. On the source side, a left-button press
 * records a start point in a shared DragInfo. A mouse move past the system drag distance asks the
 * DragDataRequest subscriber for serializable data and runs DragDrop.DoDragDrop. Button-up or
 * Escape clears the record. On the target side, drag-over fills a shared DropInfo, lets
 * AcceptDropRequest choose the effect and passes the result to DefaultDropHandler, and Drop raises
 * TargetDropped. The drag record, drop record and in-progress flag are static, so all attached
 * trees share one drag state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public static class DragDropExtention
    {

        //---------------------------------------------------------------------------------------// 
        //Source
        //---------------------------------------------------------------------------------------//
        #region Source

        #region EventHandler
        public static event EventHandler<TargetDroppedEventArgs> TargetDropped;
        /// <summary>
        /// Needs a subscriber before any drag can start, because Source_PreviewMouseMove throws
        /// when it is null; the object it returns becomes the dragged payload.
        /// </summary>
        public static event DragDataRequestEventHandler DragDataRequest;
        #endregion

        #region IsDragDropSource Property

        /// <summary>
        /// Defaults to false; only XamDataTree instances react to a change, and any other element
        /// keeps the value without gaining drag behavior.
        /// </summary>
        public static readonly DependencyProperty IsDragDropSourceProperty =
            DependencyProperty.RegisterAttached("IsDragDropSource",
                                                typeof(bool),
                                                typeof(DragDropExtention),
                                                new PropertyMetadata(false, OnIsDragDropSourceChanged));

        public static bool GetIsDragDropSource(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDragDropSourceProperty);
        }

        public static void SetIsDragDropSource(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDragDropSourceProperty, value);
        }

        /// <summary>
        /// WPF calls this only when the value actually changes, so the add and remove branches
        /// alternate and repeated sets to the same value never double the handlers.
        /// </summary>
        private static void OnIsDragDropSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;

            if (d is Infragistics.Controls.Menus.XamDataTree ds)
            {
                if (newValue)
                {
                    ds.PreviewMouseLeftButtonDown += Source_PreviewMouseLeftButtonDown;
                    ds.PreviewMouseLeftButtonUp += Source_PreviewMouseLeftButtonUp;
                    ds.PreviewMouseMove += Source_PreviewMouseMove;
                    ds.QueryContinueDrag += Source_QueryContinueDrag;
                }
                else
                {
                    ds.PreviewMouseLeftButtonDown -= Source_PreviewMouseLeftButtonDown;
                    ds.PreviewMouseLeftButtonUp -= Source_PreviewMouseLeftButtonUp;
                    ds.PreviewMouseMove -= Source_PreviewMouseMove;
                    ds.QueryContinueDrag -= Source_QueryContinueDrag;
                }
            }
        }

        #endregion

        #region BackField
        /// <summary>
        /// The target reads dropped data back with this format, while the source packs it with
        /// dragInfo.Format.
        /// </summary>
        internal static readonly string Format = DataFormats.Serializable;

        //Cannot save it as an attached property
        //because the attached dependency property will return different value if it is retrieved in different event handlers
        static DragInfo dragInfo = null;
        /// <summary>
        /// Set just before StartDrag and reset in the finally block after DoDragDrop; while it is
        /// true, source mouse moves are ignored and every target registered here answers drag-over
        /// with effect None.
        /// </summary>
        static bool _isDragInProcess = false;
        #endregion

        #region Event Handler

        /// <summary>
        /// WPF calls this repeatedly during DoDragDrop; pressing Escape forces a cancel, and any
        /// cancelled drag clears the shared drag record.
        /// </summary>
        private static void Source_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Escape))
            {
                e.Action = DragAction.Cancel;
            }

            if (e.Action == DragAction.Cancel && dragInfo != null)
            {
                dragInfo.Clear();
            }
        }

        private static void Source_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // There is no recorded press, or a drag is already running, so no second drag is
            // started.
            if (dragInfo == null || _isDragInProcess)
                return;

            // A move with the button already up means the press ended without a button-up reaching
            // this tree, so the stale record is discarded.
            if (e.LeftButton == MouseButtonState.Released)
            {
                dragInfo.Clear();
                return;
            }

            // The position is relative to the same element as DragStartPoint. For example, with a
            // 4-pixel minimum, a move from (10,10) to (13,12) stays a click, while (15,10) exceeds
            // X and starts a drag. Requiring VisualSource to equal sender keeps another tree's
            // moves from starting it.
            Point position = e.GetPosition(sender as IInputElement);

            //It's critical not to drag when selecting the item in the list
            if (dragInfo.VisualSource == sender
                && (Math.Abs(position.X - dragInfo.DragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance
                || Math.Abs(position.Y - dragInfo.DragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // Resolves the element under the recorded press; when none is found, the press is
                // abandoned.
                dragInfo.DragItem = Helpers.GetDragItem(dragInfo);

                if (dragInfo.DragItem == null)
                {
                    dragInfo.Clear();
                    return;
                }

                // Always the default handler. CanStartDrag can veto the drag, and StartDrag may
                // change Effects or Data before the checks below.
                IDragHandler dragHandler = DefaultDragHandler.Instance;

                if (dragHandler.CanStartDrag(dragInfo))
                {
                    if (DragDataRequest == null)
                    {
                        throw new ArgumentException("You must register DragDataRequest event to provide data for dragging");
                    }
                    // The subscriber maps the pressed item to the payload; with several
                    // subscribers, only the last one's return value is kept.
                    object dragData = DragDataRequest(sender, new DragDataRequestEventArgs(dragInfo.DragItem));

                    // The payload type must carry SerializableAttribute, matching the Serializable
                    // data format; null or unmarked data throws rather than being skipped.
                    if (dragData != null && Helpers.IsMarkedAsSerializable(dragData.GetType()))
                    {
                        dragInfo.Data = dragData;
                    }
                    else
                    {
                        throw new ArgumentException("1. provide the data; 2. type of the data provided has SerializableAttribute");
                    }

                    //By default, copy drag is allowed
                    dragInfo.Effects = DragDropEffects.Copy;
                    // The flag is raised before StartDrag so that it covers the whole modal
                    // DoDragDrop call.
                    _isDragInProcess = true;
                    dragHandler.StartDrag(dragInfo);

                    // If StartDrag set Effects to None or cleared Data, no system drag runs and
                    // the record is not cleared here; it stays until the next button-up or press.
                    if (dragInfo.Effects != DragDropEffects.None && dragInfo.Data != null)
                    {
                        try
                        {
                            DataObject obj = new DataObject(dragInfo.Format, dragInfo.Data);

                            // Blocks until the drop finishes or is cancelled and returns the
                            // effect the target chose; None is reported to the handler as a
                            // cancel.
                            DragDropEffects result = DragDrop.DoDragDrop(dragInfo.VisualSource, obj, dragInfo.Effects);

                            if (result == DragDropEffects.None)
                            {
                                dragHandler.DragCancelled();
                            }
                        }
                        catch
                        {
                            //When could the DoDragDrop fail? 
                            //Must catch the exceptions so that the _isDragInProcess flag is reset in the finally block
                        }
                        finally
                        {
                            _isDragInProcess = false;
                        }

                        // Clearing after the drag keeps the next move from restarting it from the
                        // old start point.
                        dragInfo.Clear();
                    }
                }
            }
        }

        //You never know when the mouse is up (consider that Drag and Drop in other windows/applications may mess up with
        //the mouse up event, so need to add handler for PreviewMouseLeftButtonUp event to clear the dragInfo
        private static void Source_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (dragInfo != null)
                dragInfo.Clear();
        }

        private static void Source_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only single clicks start tracking; double clicks leave any existing record as it is.
            if (e.ClickCount != 1)
                return;

            Point position = e.GetPosition(sender as IInputElement);

            // Presses on a RangeBase, such as a scrollbar, are ignored so that dragging its thumb
            // never becomes an item drag.
            if (Helpers.HitTestOnType<System.Windows.Controls.Primitives.RangeBase>(sender, position))
                return;

            // The record is created once and reused; each press overwrites its start point and
            // source.
            if (dragInfo == null)
                dragInfo = DragInfo.Instance;

            dragInfo.DragStartPoint = position;
            dragInfo.VisualSource = sender as UIElement;
        }

        /// <summary>
        /// Provide arguments for DragDataRequest event
        /// </summary>
        public class DragDataRequestEventArgs : EventArgs
        {
            /// <summary>
            /// The element found under the press, handed to DragDataRequest subscribers.
            /// </summary>
            public UIElement SourceItem { get; private set; }

            public DragDataRequestEventArgs(UIElement sourceItem)
            {
                SourceItem = sourceItem;
            }
        }


        #endregion

        #endregion



        //---------------------------------------------------------------------------------------//
        //Target
        //---------------------------------------------------------------------------------------//
        #region Target

        #region Event Handlers
        /// <summary>
        /// Provide arguments for TargetDropped event
        /// </summary>
        public class TargetDroppedEventArgs : EventArgs
        {
            public UIElement TargetItem { get; private set; }
            public object Data { get; private set; }
            public DragDropEffects Effects { get; private set; }

            public TargetDroppedEventArgs(UIElement targetItem, object Data, DragDropEffects effects)
            {
                this.TargetItem = targetItem;
                this.Data = Data;
                this.Effects = effects;
            }

            /// <summary>
            /// Builds a new instance on each read, with no target, no data and effect None;
            /// Target_Drop uses it when no target item was resolved.
            /// </summary>
            public static TargetDroppedEventArgs Empty
            {
                get { return new TargetDroppedEventArgs(null, null, DragDropEffects.None); }
            }
        }

        /// <summary>
        /// Provide arguments for AcceptDropRequest event
        /// </summary>
        public class AcceptDropRequestEventArgs : TargetDroppedEventArgs
        {
            public AcceptDropRequestEventArgs(UIElement targetItem, object Data, DragDropEffects effects)
                : base(targetItem, Data, effects)
            {
            }
        }

        /// <summary>
        /// The return value is the drag payload and must be non-null and of a type marked
        /// Serializable.
        /// </summary>
        public delegate object DragDataRequestEventHandler(object sender, DragDataRequestEventArgs e);


        /// <summary>
        /// The result is stored in DropInfo.IsDataAccepted, which the highlight adorner draws green
        /// when true and light grey when false.
        /// </summary>
        public delegate bool AcceptDropRequestEventHandler(object sender, AcceptDropRequestEventArgs e);

        /// <summary>
        /// Optional; without a subscriber, drag-over leaves e.Effects unchanged here.
        /// </summary>
        public static event AcceptDropRequestEventHandler AcceptDropRequest;
        #endregion


        #region IsDropTarget Property

        public static readonly DependencyProperty IsDropTargetProperty =
            DependencyProperty.RegisterAttached("IsDropTarget",
                                                typeof(bool),
                                                typeof(DragDrop),
                                                new UIPropertyMetadata(false, OnIsDropTargetChanged));

        public static bool GetIsDropTarget(UIElement target)
        {
            return (bool)target.GetValue(IsDropTargetProperty);
        }

        public static void SetIsDropTarget(UIElement target, bool value)
        {
            target.SetValue(IsDropTargetProperty, value);
        }

        /// <summary>
        /// Besides wiring the handlers, this sets AllowDrop, because WPF raises no drag events on
        /// an element whose AllowDrop is false.
        /// </summary>
        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            if (d is Infragistics.Controls.Menus.XamDataTree ds)
            {
                if (newValue)
                {
                    ds.AllowDrop = true;
                    ds.PreviewDragEnter += Target_PreviewDragEnter;
                    ds.PreviewDragLeave += Target_PreviewDragLeave;
                    ds.PreviewDragOver += Target_PreviewDragOver;
                    ds.PreviewMouseMove += Target_PreviewMouseMove;
                    ds.Drop += Target_Drop;
                    ds.GiveFeedback += Target_GiveFeedback;
                }
                else
                {
                    ds.AllowDrop = false;
                    ds.PreviewDragEnter -= Target_PreviewDragEnter;
                    ds.PreviewDragLeave -= Target_PreviewDragLeave;
                    ds.PreviewDragOver -= Target_PreviewDragOver;
                    ds.PreviewMouseMove -= Target_PreviewMouseMove;
                    ds.Drop -= Target_Drop;
                    ds.GiveFeedback -= Target_GiveFeedback;
                }

            }
        }

        #endregion

        #region BackField
        /// <summary>
        /// Shared by all targets; each drag-over refills it with the current tree, item and mouse
        /// position, and Drop reads it.
        /// </summary>
        static DropInfo dropInfo = null;
        #endregion

        #region Event Handler

        /// <summary>
        /// Removes the drop adorner once the button is seen released over a target tree.
        /// </summary>
        private static void Target_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released)
            {
                DefaultDropHandler.Instance.DetatchAdorner();
                return;
            }
        }

        private static void Target_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private static void Target_Drop(object sender, DragEventArgs e)
        {

            // The default handler receives the drop before TargetDropped is raised.
            DefaultDropHandler.Instance.Drop(dropInfo);

            if (dropInfo != null && dropInfo.TargetItem != null)
            {
                // The payload is read back from the system DataObject using Format rather than
                // from the shared dragInfo.
                TargetDroppedEventArgs tdea = new TargetDroppedEventArgs(dropInfo.TargetItem,
                                                                            Helpers.GetDragDataFromSysMemory(e, Format),
                                                                            e.Effects
                                                                        );
                if (TargetDropped != null)
                {
                    TargetDropped(dropInfo.VisualTarget, tdea);
                }
            }
            else
            {
                if (TargetDropped != null)
                {
                    TargetDropped(null, TargetDroppedEventArgs.Empty);
                }
            }
        }

        private static void Target_PreviewDragOver(object sender, DragEventArgs e)
        {
            // While this class's own DoDragDrop is running, each registered target refuses the
            // drop and stops further routing.
            if (_isDragInProcess)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }

            if (dropInfo == null)
                dropInfo = DropInfo.Instance;

            dropInfo.VisualTarget = sender as UIElement;

            // The sender is not a UIElement, so there is nothing to resolve an item from.
            if (dropInfo.VisualTarget == null)
            {
                dropInfo.Clear();
                return;
            }

            Point position = e.GetPosition(sender as IInputElement);

            // Dragging over a scrollbar or other RangeBase shows no-drop and skips the adorner
            // update.
            if (Helpers.HitTestOnType<System.Windows.Controls.Primitives.RangeBase>(sender, position))
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }

            // VisualTarget must already be set here, because GetTargetItem resolves the item from
            // dropInfo.
            dropInfo.TargetItem = Helpers.GetTargetItem(dropInfo);
            dropInfo.CurrentMouseLocation = position;

            if (AcceptDropRequest != null)
            {
                // Subscribers see the actual payload and the allowed effects and decide acceptance
                // for each item.
                dropInfo.IsDataAccepted = AcceptDropRequest(
                    sender,
                    new AcceptDropRequestEventArgs(dropInfo.TargetItem,
                                                    Helpers.GetDragDataFromSysMemory(e, Format),
                                                    e.Effects));

                if (!dropInfo.IsDataAccepted)
                {
                    e.Effects = DragDropEffects.None;
                }
                else
                {
                    //Copy is default drop effect
                    e.Effects = DragDropEffects.Copy;
                }
            }


            // Runs after the effect is decided, so the handler works with the current
            // IsDataAccepted value.
            DefaultDropHandler handler = DefaultDropHandler.Instance;
            handler.DragOver(dropInfo, e);
        }

        private static void Target_PreviewDragLeave(object sender, DragEventArgs e)
        {
            // Removes the adorner when the pointer leaves the tree.
            DefaultDropHandler.Instance.DetatchAdorner();
        }

        private static void Target_PreviewDragEnter(object sender, DragEventArgs e)
        {
            // Entering is treated as the first drag-over, so the effect and adorner are set
            // immediately.
            Target_PreviewDragOver(sender, e);
        }
        #endregion

        #endregion
    }
}
