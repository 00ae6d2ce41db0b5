/*
 * Provides an attached Command property for RMDataTree that attaches a
 * DataTreeNodeClickCommandBehavior to a tree and keeps it in a private attached property. The
 * first assignment constructs the behavior with the tree and the command. Later assignments only
 * hand the stored instance the new command, so a tree never gets a second behavior.
 */
using System.Windows;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataTreeNodeClick
    {
        #region Command 
        /// <summary>
        /// The metadata callback runs whether the value comes from XAML, a binding or SetCommand.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
            typeof(ICommand), typeof(DataTreeNodeClick),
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

        #region DataTreeNodeClickCommandBehaviorProperty

        /// <summary>
        /// Internal slot for the behavior. Since it has no metadata, its default is null.
        /// </summary>
        static readonly DependencyProperty DataTreeNodeClickCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("DataTreeNodeClickCommandBehavior",
                typeof(DataTreeNodeClickCommandBehavior),
            typeof(DataTreeNodeClick), null);
        #endregion


        /// <summary>
        /// Only the first command set is hooked; a later value replaces the command on the stored
        /// behavior.
        /// </summary>
        static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var dataTree = dependencyObject as RMDataTree;
            // A stored behavior is reused. A null new value clears its command without removing
            // the behavior.
            if (dataTree.GetValue(DataTreeNodeClickCommandBehaviorProperty) is DataTreeNodeClickCommandBehavior existing)
            {
                existing.Command = e.NewValue as ICommand;
                return;
            }

            var behavior = new DataTreeNodeClickCommandBehavior(dataTree);
            behavior.Command = e.NewValue as ICommand;
            // Storing the behavior on the tree lets the next callback find it and keeps it
            // referenced from the control.
            dataTree.SetValue(DataTreeNodeClickCommandBehaviorProperty, behavior);
        }
    }
}
