/*
 * Provides an attached Command property for RMDataTree that pairs a tree with a
 * DataTreeSelectedNodesCollectionChangedCommandBehavior. The callback looks up the behavior stored
 * in a private attached property: if one exists, only its command is replaced; otherwise a new
 * behavior is created, given the command and stored. The behavior passes the selected TreeViewNode
 * items to the command. When the tree has flagged the next active-node change as cancelled, the
 * behavior restores the original selection instead of running the command.
 */
using System.Windows;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataTreeSelectedNodesCollectionChanged
    {
        #region Command 
        /// <summary>
        /// Each assignment, from XAML, a binding or SetCommand, reaches OnSetCommandCallback
        /// through this metadata.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
            typeof(ICommand), typeof(DataTreeSelectedNodesCollectionChanged),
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

        #region DataTreeSelectedNodesCollectionChangedCommandBehaviorProperty

        /// <summary>
        /// Private slot for the behavior. With no metadata, it starts as null.
        /// </summary>
        static readonly DependencyProperty DataTreeSelectedNodesCollectionChangedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("DataTreeSelectedNodesCollectionChangedCommandBehavior",
                typeof(DataTreeSelectedNodesCollectionChangedCommandBehavior),
            typeof(DataTreeSelectedNodesCollectionChanged), null);
        #endregion


        /// <summary>
        /// Only the first command set is hooked; a later value replaces the command on the existing
        /// behavior.
        /// </summary>
        static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var dataTree = dependencyObject as RMDataTree;
            // A null slot fails the pattern match, which sends the first call to the construction
            // branch.
            if (dataTree.GetValue(DataTreeSelectedNodesCollectionChangedCommandBehaviorProperty) is DataTreeSelectedNodesCollectionChangedCommandBehavior existing)
            {
                existing.Command = e.NewValue as ICommand;
                return;
            }

            // Construction subscribes the behavior to the tree's SelectedNodesCollectionChanged
            // event.
            var behavior = new DataTreeSelectedNodesCollectionChangedCommandBehavior(dataTree);
            behavior.Command = e.NewValue as ICommand;
            dataTree.SetValue(DataTreeSelectedNodesCollectionChangedCommandBehaviorProperty, behavior);
        }
    }
}
