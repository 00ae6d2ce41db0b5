using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A TabItem inherits TabItem.
    /// </summary>
    public class RMTabItem : TabItem
    {
        #region Properties
        /// <summary>
        ///  HeaderStyle property.
        /// </summary>
        public static readonly DependencyProperty HeaderStyleProperty;

        /// <summary>
        /// Gets or sets the Header's style of the tab.
        /// </summary>
        public RMTabHeaderStyle HeaderStyle
        {
            get { return (RMTabHeaderStyle)GetValue(HeaderStyleProperty); }
            set { SetValue(HeaderStyleProperty, value); }
        }

        /// <summary>
        ///  Icon property.
        /// </summary>
        public static readonly DependencyProperty IconProperty;

        /// <summary>
        /// Gets or sets the Icon of the tab.
        /// </summary>
        public FrameworkElement Icon
        {
            get { return (FrameworkElement)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        ///  Initializes static members.
        /// </summary>
        static RMTabItem()
        {
            // Registered without metadata, so each property starts at the default of its type and
            // has no change callback.
            HeaderStyleProperty = DependencyProperty.Register("HeaderStyle", typeof(RMTabHeaderStyle), typeof(RMTabItem));
            IconProperty = DependencyProperty.Register("Icon", typeof(FrameworkElement), typeof(RMTabItem));

            // Points the default style key at this type, so WPF uses the theme style keyed
            // RMTabItem.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(RMTabItem), new FrameworkPropertyMetadata(typeof(RMTabItem)));
        }

        #endregion Constructors
    }
}
