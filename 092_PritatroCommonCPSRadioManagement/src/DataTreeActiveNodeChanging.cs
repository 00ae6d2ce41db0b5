/*
 * Provides an attached Command property for RMDataTree that hooks a
 * DataTreeActiveNodeChangingCommandBehavior to the tree. The first assignment constructs the
 * behavior, gives it the command and stores it in a private attached property. Every later
 * assignment takes the first branch of the callback. Through the behavior, the command can veto a
 * change of active node.
 */
using System.Windows;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataTreeActiveNodeChanging
    {
        #region Command 
        /// <summary>
        /// The change callback fires for every assignment, including the first one, which creates
        /// the behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
            typeof(ICommand), typeof(DataTreeActiveNodeChanging),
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

        #region DataTreeActiveNodeChangingCommandBehaviorProperty

        /// <summary>
        /// Private slot holding the behavior. It has no metadata, so it starts as null.
        /// </summary>
        static readonly DependencyProperty DataTreeActiveNodeChangingCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("DataTreeActiveNodeChangingCommandBehavior",
                typeof(DataTreeActiveNodeChangingCommandBehavior),
            typeof(DataTreeActiveNodeChanging), null);
        #endregion


        /// <summary>
        /// Only the first command set is hooked; a later value replaces the command on the stored
        /// behavior.
        /// </summary>
        static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var dataTree = dependencyObject as RMDataTree;
            // The pattern match fails on null, so the first call falls through to construction.
            if (dataTree.GetValue(DataTreeActiveNodeChangingCommandBehaviorProperty) is DataTreeActiveNodeChangingCommandBehavior existing)
            {
                existing.Command = e.NewValue as ICommand;
                return;
            }

            // Constructing the behavior subscribes it to the tree's ActiveNodeChanging and
            // MouseRightButtonDown events.
            var behavior = new DataTreeActiveNodeChangingCommandBehavior(dataTree);
            behavior.Command = e.NewValue as ICommand;
            dataTree.SetValue(DataTreeActiveNodeChangingCommandBehaviorProperty, behavior);
        }
    }
}
