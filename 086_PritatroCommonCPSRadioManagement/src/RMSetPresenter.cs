/*
 * Holds the configuration editor's commands and selected sets as dependency properties, so markup
 * can bind them from the view model. Code deeper in the tree reaches them by getting the
 * presenter, as RMContactList does to re-query the set commands. Two routed events pass through
 * the presenter: EditorClosing, registered here, and SelectSetRequested, which reuses
 * RMListFieldEditor's event. A handler on the presenter therefore hears either one from an editor
 * inside it. The layout and scroll helpers search the presenter's own subtree with
 * UiHelper.FindChild or Utility.FindChildByName, so they can act only once that content exists,
 * and they skip a null search result instead of failing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Hosts the set editors of a configuration. Requests raised by the editors inside it bubble up
    /// to it, and the commands of the view model it is bound to are reached through it.
    /// </summary>
    public class RMSetPresenter : ContentControl
    {
        /// <summary>
        /// With the bubble strategy, an event raised on an element inside the presenter travels up
        /// through it to handlers further out. No method here raises it, so it can come only
        /// through RaiseEvent on some element within.
        /// </summary>
        public static readonly RoutedEvent EditorClosingEvent = EventManager.RegisterRoutedEvent(
            "EditorClosing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMSetPresenter));

        /// <summary>
        /// Both plain ICommand properties default to null and take no typed parameter, unlike the
        /// DelegateCommand properties below.
        /// </summary>
        public static readonly DependencyProperty GridSearchCommandProperty = DependencyProperty.Register(
            "GridSearchCommand", typeof(ICommand), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PrepareCheckKeyViewPasswordCommandProperty = DependencyProperty.Register(
            "PrepareCheckKeyViewPasswordCommand", typeof(ICommand), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Each set command is typed DelegateCommand&lt;SetCategory&gt; instead of ICommand, so
        /// callers can call RaiseCanExecuteChanged on it without a cast. A value of another command
        /// type cannot be stored in the property. Each default is null, so a caller must check for
        /// a command that has not been bound.
        /// </summary>
        public static readonly DependencyProperty AddEmbeddedSetCommandProperty = DependencyProperty.Register(
            "AddEmbeddedSetCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty AddMultipleSetsCommandProperty = DependencyProperty.Register(
            "AddMultipleSetsCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CopyEmbeddedSetsCommandProperty = DependencyProperty.Register(
            "CopyEmbeddedSetsCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DeleteEmbeddedSetsCommandProperty = DependencyProperty.Register(
            "DeleteEmbeddedSetsCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DeleteEmbeddedSetsForListBoxCommandProperty = DependencyProperty.Register(
            "DeleteEmbeddedSetsForListBoxCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty EditEmbeddedSetCommandProperty = DependencyProperty.Register(
            "EditEmbeddedSetCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty MoveEmbeddedSetDownCommandProperty = DependencyProperty.Register(
            "MoveEmbeddedSetDownCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty MoveEmbeddedSetUpCommandProperty = DependencyProperty.Register(
            "MoveEmbeddedSetUpCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PrepareCopyEmbeddedSetCommandProperty = DependencyProperty.Register(
            "PrepareCopyEmbeddedSetCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PrepareMoveEmbeddedSetCommandProperty = DependencyProperty.Register(
            "PrepareMoveEmbeddedSetCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PrepareShowEmbeddedSetRelatedConfigurationsCommandProperty = DependencyProperty.Register(
            "PrepareShowEmbeddedSetRelatedConfigurationsCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PrepareShowEmbeddedSetRelatedSetsCommandProperty = DependencyProperty.Register(
            "PrepareShowEmbeddedSetRelatedSetsCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty RecalculateEmbeddedSetCommandProperty = DependencyProperty.Register(
            "RecalculateEmbeddedSetCommand", typeof(DelegateCommand<SetCategory>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// This command takes the list of FieldBase items as its parameter in place of a category.
        /// </summary>
        public static readonly DependencyProperty FillDownCommandProperty = DependencyProperty.Register(
            "FillDownCommand", typeof(DelegateCommand<IList<FieldBase>>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// A DelegateCommand with no parameter; it depends on no category or field list.
        /// </summary>
        public static readonly DependencyProperty PasteSetsCommandProperty = DependencyProperty.Register(
            "PasteSetsCommand", typeof(DelegateCommand), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Null until it is bound, so readers must allow for no selection at all, not just an empty
        /// one.
        /// </summary>
        public static readonly DependencyProperty SelectedSetsProperty = DependencyProperty.Register(
            "SelectedSets", typeof(IEnumerable<Set>), typeof(RMSetPresenter), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Raised when a list field editor inside the presenter asks to open the set it refers to.
        /// </summary>
        public event RoutedEventHandler SelectSetRequested
        {
            // The handlers go onto RMListFieldEditor's routed event, not onto an event of the
            // presenter's own, so they run as that event passes through the presenter from any
            // list field editor inside it.
            add { AddHandler(RMListFieldEditor.SelectSetRequestedEvent, value); }
            remove { RemoveHandler(RMListFieldEditor.SelectSetRequestedEvent, value); }
        }

        /// <summary>
        /// Raised when a set editor inside the presenter is being closed.
        /// </summary>
        public event RoutedEventHandler EditorClosing
        {
            // Because the handlers are added with AddHandler on the routed event, a handler here
            // that marks the event handled keeps it from reaching handlers further up the tree.
            add { AddHandler(EditorClosingEvent, value); }
            remove { RemoveHandler(EditorClosingEvent, value); }
        }

        public ICommand GridSearchCommand
        {
            get { return (ICommand)GetValue(GridSearchCommandProperty); }
            set { SetValue(GridSearchCommandProperty, value); }
        }

        public ICommand PrepareCheckKeyViewPasswordCommand
        {
            get { return (ICommand)GetValue(PrepareCheckKeyViewPasswordCommandProperty); }
            set { SetValue(PrepareCheckKeyViewPasswordCommandProperty, value); }
        }

        // The commands of the configuration editor's view model that the set editors inside the
        // presenter run, and the sets selected in it; all are bound from the view model.

        public DelegateCommand<SetCategory> AddEmbeddedSetCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(AddEmbeddedSetCommandProperty); }
            set { SetValue(AddEmbeddedSetCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> AddMultipleSetsCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(AddMultipleSetsCommandProperty); }
            set { SetValue(AddMultipleSetsCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> CopyEmbeddedSetsCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(CopyEmbeddedSetsCommandProperty); }
            set { SetValue(CopyEmbeddedSetsCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> DeleteEmbeddedSetsCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(DeleteEmbeddedSetsCommandProperty); }
            set { SetValue(DeleteEmbeddedSetsCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> DeleteEmbeddedSetsForListBoxCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(DeleteEmbeddedSetsForListBoxCommandProperty); }
            set { SetValue(DeleteEmbeddedSetsForListBoxCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> EditEmbeddedSetCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(EditEmbeddedSetCommandProperty); }
            set { SetValue(EditEmbeddedSetCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> MoveEmbeddedSetDownCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(MoveEmbeddedSetDownCommandProperty); }
            set { SetValue(MoveEmbeddedSetDownCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> MoveEmbeddedSetUpCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(MoveEmbeddedSetUpCommandProperty); }
            set { SetValue(MoveEmbeddedSetUpCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> PrepareCopyEmbeddedSetCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(PrepareCopyEmbeddedSetCommandProperty); }
            set { SetValue(PrepareCopyEmbeddedSetCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> PrepareMoveEmbeddedSetCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(PrepareMoveEmbeddedSetCommandProperty); }
            set { SetValue(PrepareMoveEmbeddedSetCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> PrepareShowEmbeddedSetRelatedConfigurationsCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(PrepareShowEmbeddedSetRelatedConfigurationsCommandProperty); }
            set { SetValue(PrepareShowEmbeddedSetRelatedConfigurationsCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> PrepareShowEmbeddedSetRelatedSetsCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(PrepareShowEmbeddedSetRelatedSetsCommandProperty); }
            set { SetValue(PrepareShowEmbeddedSetRelatedSetsCommandProperty, value); }
        }

        public DelegateCommand<SetCategory> RecalculateEmbeddedSetCommand
        {
            get { return (DelegateCommand<SetCategory>)GetValue(RecalculateEmbeddedSetCommandProperty); }
            set { SetValue(RecalculateEmbeddedSetCommandProperty, value); }
        }

        public DelegateCommand<IList<FieldBase>> FillDownCommand
        {
            get { return (DelegateCommand<IList<FieldBase>>)GetValue(FillDownCommandProperty); }
            set { SetValue(FillDownCommandProperty, value); }
        }

        public DelegateCommand PasteSetsCommand
        {
            get { return (DelegateCommand)GetValue(PasteSetsCommandProperty); }
            set { SetValue(PasteSetsCommandProperty, value); }
        }

        public IEnumerable<Set> SelectedSets
        {
            get { return (IEnumerable<Set>)GetValue(SelectedSetsProperty); }
            set { SetValue(SelectedSetsProperty, value); }
        }

        /// <summary>
        /// Lays the presenter and the editors in it out again.
        /// </summary>
        public void ResetLayout()
        {
            // Invalidating the measure and then calling UpdateLayout forces the layout pass to run
            // now instead of later, so sizes and positions are current when the method returns.
            InvalidateMeasure();
            UpdateLayout();
        }

        /// <summary>
        /// Brings the field editor of the given name into view.
        /// </summary>
        public void ScrollTofieldEditor(string fieldEditorName)
        {
            // If no element of that name is found, nothing happens. BringIntoView asks the nearest
            // scrolling parent to show the element.
            Utility.FindChildByName<FrameworkElement>(this, fieldEditorName)?.BringIntoView();
        }

        /// <summary>
        /// The items control that lists the field editors of the shown set editor, or null.
        /// </summary>
        public ItemsControl GetRootItemsControl4scwSetEditor()
        {
            // Returns whatever ItemsControl the search over the presenter's subtree finds.
            // ScrollVertcalOffsetTo expects this control as its reference for positions.
            return UiHelper.FindChild<ItemsControl>(this);
        }

        /// <summary>
        /// Scrolls so that the field editor stands at the top of the view; its place is measured
        /// from the root items control.
        /// </summary>
        public void ScrollVertcalOffsetTo(FrameworkElement fieldEditor, ItemsControl rootItemsControl)
        {
            var viewer = UiHelper.FindChild<ScrollViewer>(this);
            // Returns without scrolling when any part is missing or the editor is not inside the
            // items control, because TransformToAncestor throws for an element that is not a
            // descendant.
            if (viewer == null || fieldEditor == null || rootItemsControl == null || !rootItemsControl.IsAncestorOf(fieldEditor))
            {
                return;
            }
            // Maps the editor's top-left corner into the items control's coordinates and uses Y as
            // the offset unchanged, so the top of the items control counts as offset zero. For
            // example, an editor that starts 240 units below that top gives an offset of 240 and
            // ends up at the top of the view.
            var offset = fieldEditor.TransformToAncestor(rootItemsControl).Transform(new Point(0, 0));
            viewer.ScrollToVerticalOffset(offset.Y);
        }

        /// <summary>
        /// Scrolls the presenter's scroll viewer to its end.
        /// </summary>
        public void ScrollToBottom()
        {
            // Scrolls whichever ScrollViewer the search finds to the end; when none is found, the
            // call does nothing.
            UiHelper.FindChild<ScrollViewer>(this)?.ScrollToBottom();
        }
    }
}
