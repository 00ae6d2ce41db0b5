/*
 * Provides an attached Command property for RMDataTree that installs a
 * DataTreeDropRequestedCommandBehavior, which routes drag-and-drop on the tree to the command. The
 * first assignment builds the behavior and stores it in a private attached property. Any later
 * assignment, including null, goes to that stored instance, so the tree's drag-drop events are
 * subscribed only once.
 */
using System.Windows;
using System.Windows.Input;

using Infragistics.Controls.Menus;

using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataTreeDropRequested
    {
        #region Command 
        /// <summary>
        /// Every change of this property runs OnSetCommandCallback, which is the only place the
        /// behavior is created.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
            typeof(ICommand), typeof(DataTreeDropRequested),
                                                new PropertyMetadata(OnSetCommandCallback));


        public static ICommand GetCommand(RMDataTree dataTree)
        {
            return dataTree.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(RMDataTree dataTree, ICommand command)
        {
            dataTree.SetValue(CommandProperty, command);
        }
        #endregion

        #region DataTreeDropRequestedCommandBehaviorProperty

        /// <summary>
        /// Private slot for the behavior. Without metadata, its default value is null.
        /// </summary>
        static readonly DependencyProperty DataTreeDropRequestedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("DataTreeDropRequestedCommandBehavior",
                typeof(DataTreeDropRequestedCommandBehavior),
            typeof(DataTreeDropRequested), null);
        #endregion


        /// <summary>
        /// Only the first command set is hooked; a later value replaces the command on the stored
        /// behavior.
        /// </summary>
        static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var dataTree = dependencyObject as RMDataTree;
            // A null slot fails the pattern match, which sends the first call to the construction
            // branch.
            if (dataTree.GetValue(DataTreeDropRequestedCommandBehaviorProperty) is DataTreeDropRequestedCommandBehavior existing)
            {
                existing.Command = e.NewValue as ICommand;
                return;
            }

            // Construction subscribes the behavior to AcceptDropRequest, DragDataRequest and
            // TargetDropped on the tree.
            var behavior = new DataTreeDropRequestedCommandBehavior(dataTree);
            behavior.Command = e.NewValue as ICommand;
            dataTree.SetValue(DataTreeDropRequestedCommandBehaviorProperty, behavior);
        }

    }
}
