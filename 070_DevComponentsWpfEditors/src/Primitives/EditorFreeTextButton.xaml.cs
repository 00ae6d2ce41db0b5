namespace DevComponents.WpfEditors.Primitives
{
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Represents an EditorButton that can enter the free text. Used by ButtonInputEditor.
    /// </summary>
    public partial class EditorFreeTextButton : EditorButton
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the EditorFreeTextButton class.
        /// </summary>
        public EditorFreeTextButton()
        {
            // Loads the XAML that pairs with this class. It must run before the button's parts are
            // used.
            InitializeComponent();
        }
        #endregion
    }
}
