using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Customized link button.
    /// </summary>
    public class RMLinkButton : Button
    {
        #region Properties
        /// <summary>
        /// Registered in the static constructor. A non-null editor also sets IsRMLinkFieldEditor to
        /// true.
        /// </summary>
        public static readonly DependencyProperty RMLinkFieldEditorProperty;

        /// <summary>
        /// Gets or sets the RMLinkFieldEditor.
        /// </summary>
        public RMLinkFieldEditor RMLinkFieldEditor
        {
            get { return (RMLinkFieldEditor)GetValue(RMLinkFieldEditorProperty); }
            set { SetValue(RMLinkFieldEditorProperty, value); }
        }


        /// <summary>
        /// Callback method for RMLinkFieldEditorProperty.
        /// </summary>
        /// <param name="sender">The object that calls this method.</param>
        /// <param name="e">Event data for the event.</param>
        private static void RMLinkFieldEditorPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMLinkButton linkButton = sender as RMLinkButton;

            // Only a non-null editor sets the flag. Clearing the editor later leaves
            // IsRMLinkFieldEditor true.
            if (linkButton != null && e.NewValue != null)
            {
                linkButton.SetValue(IsRMLinkFieldEditorProperty, true);
            }
        }

        /// <summary>
        /// The property has no setter, so the flag changes only through SetValue. In this class
        /// only the editor callback calls it.
        /// </summary>
        public static readonly DependencyProperty IsRMLinkFieldEditorProperty;

        /// <summary>
        /// Gets or sets the if Link button is RMLinkFieldEditor.
        /// </summary>
        public bool IsRMLinkFieldEditor
        {
            get { return (bool)GetValue(IsRMLinkFieldEditorProperty); }
        }



        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes static members of the RMLinkButton class.
        /// </summary>
        static RMLinkButton()
        {
            // Registered here rather than inline. The flag defaults to false until an editor is
            // assigned.
            RMLinkFieldEditorProperty = DependencyProperty.Register("RMLinkFieldEditor",
                typeof(RMLinkFieldEditor), typeof(RMLinkButton),
                new FrameworkPropertyMetadata(null, RMLinkFieldEditorPropertyChangedCallback));
            IsRMLinkFieldEditorProperty = DependencyProperty.Register("IsRMLinkFieldEditor",
                typeof(bool), typeof(RMLinkButton),
                new FrameworkPropertyMetadata(false));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(RMLinkButton), new FrameworkPropertyMetadata(typeof(RMLinkButton)));
        }
        #endregion Constructors
    }
}
