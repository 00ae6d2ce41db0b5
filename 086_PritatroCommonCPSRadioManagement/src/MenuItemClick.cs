namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Infragistics.Controls.Menus;

    /// <summary>
    /// MenuItemClick class
    /// </summary>
    public static class MenuItemClick
    {
        /// <summary>
        /// MenuItemClickCommandBehavior
        /// </summary>
        private static readonly DependencyProperty MenuItemClickCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("MenuItemClickCommandBehavior", typeof(MenuItemClickCommandBehavior), typeof(MenuItemClick), null);

        /// <summary>
        /// CommandProperty
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MenuItemClick), new PropertyMetadata(OnSetCommandCallback));

        /// <summary>
        /// CommandParameterProperty
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(MenuItemClick), new PropertyMetadata(OnSetCommandParameterProperty));

        /// <summary>
        /// OnSetCommandCallback event
        /// </summary>
        /// <param name="dependencyObject">@param name="dependencyObject"></param>
        /// <param name="e">@param name="e"></param>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The attached property is meant for XamMenuItem only, and this cast throws on any
            // other element.
            XamMenuItem menuItem = (XamMenuItem)dependencyObject;
            // A behavior is built on the first Command change and reused on later ones. A parameter set before the command
            // is read here; a later one is pushed through OnSetCommandParameterProperty.
            MenuItemClickCommandBehavior behavior = menuItem.GetValue(MenuItemClickCommandBehaviorProperty) as MenuItemClickCommandBehavior;
            if (behavior == null)
            {
                behavior = new MenuItemClickCommandBehavior(menuItem);
            }

            behavior.Command = e.NewValue as ICommand;
            behavior.CommandParameter = menuItem.GetValue(CommandParameterProperty);

            // Storing the behavior on the item keeps it alive as long as the item and lets
            // parameter changes find it.
            menuItem.SetValue(MenuItemClickCommandBehaviorProperty, behavior);
        }

        /// <summary>
        /// OnSetCommandParameterProperty event
        /// </summary>
        /// <param name="dependencyObject">@param name="dependencyObject"></param>
        /// <param name="e">@param name="e"></param>
        private static void OnSetCommandParameterProperty(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            XamMenuItem menuItem = (XamMenuItem)dependencyObject;
            MenuItemClickCommandBehavior behavior = menuItem.GetValue(MenuItemClickCommandBehaviorProperty) as MenuItemClickCommandBehavior;

            // No behavior exists until Command is set. An earlier parameter is picked up when the
            // behavior is built.
            if (behavior != null)
            {
                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// Gets the XamMenuItem command
        /// </summary>
        /// <param name="menuItem">@param name="menuItem"></param>
        /// <returns>returns menu item command</returns>
        public static ICommand GetCommand(XamMenuItem menuItem)
        {
            return menuItem.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Gets the XamMenuItem command parameters
        /// </summary>
        /// <param name="menuItem">@param name="menuItem"></param>
        /// <returns>returns menu item command parameters</returns>
        public static object GetCommandParameter(XamMenuItem menuItem)
        {
            return menuItem.GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Sets the XamMenuItem command
        /// </summary>
        /// <param name="menuItem">@param name="menuItem"></param>
        /// <param name="command">@param name="command"></param>
        public static void SetCommand(XamMenuItem menuItem, ICommand command)
        {
            // Setting the command triggers OnSetCommandCallback, which creates or updates the behavior for
            // the item.
            menuItem.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Sets the XamMenuItem command parameters
        /// </summary>
        /// <param name="menuItem">@param name="menuItem"></param>
        /// <param name="commandParameter">@param name="commandParameter"></param>
        public static void SetCommandParameter(XamMenuItem menuItem, object commandParameter)
        {
            menuItem.SetValue(CommandParameterProperty, commandParameter);
        }
    }

    /// <summary>
    /// MenuItemClickCommandBehavior class
    /// </summary>
    public class MenuItemClickCommandBehavior : Microsoft.Practices.Prism.Commands.CommandBehaviorBase<XamMenuItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuItemClickCommandBehavior"/> class.
        /// </summary>
        /// <param name="menuItem">@param name="XamMenuItem"></param>
        public MenuItemClickCommandBehavior(XamMenuItem menuItem)
            : base(menuItem)
        {
            // One behavior is built per item and reused on later Command changes, so Click is
            // hooked once. Nothing static holds the item, so it is freed with its view.
            menuItem.Click += menuItem_Click;
        }

        /// <summary>
        /// XamMenuItem click event
        /// </summary>
        /// <param name="sender">@param name="sender"></param>
        /// <param name="e">@param name="e"></param>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            // Prism's base class runs this behavior's Command with its CommandParameter.
            this.ExecuteCommand();
        }
    }
}
