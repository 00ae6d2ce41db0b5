/*
 * Implements an items-mover editor: InitializeComponent builds its child controls from the XAML,
 * and it exposes a multi-selection list model plus two caption strings as dependency properties
 * that can be set and bound. Its base, RMSpecialEditor, calls SetControlID when the control loads,
 * and this class does not override that method, so the base's empty implementation runs.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for CapacityPlusVoiceItemsMover.xaml
    /// </summary>
    public partial class CapacityPlusVoiceItemsMover : RMSpecialEditor
    {
        #region Public Constructor

        public CapacityPlusVoiceItemsMover()
        {
            // Builds the child controls from the XAML, so this call has to run before any named
            // element is used.
            InitializeComponent();
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Field defaults to null and has no change or coerce callbacks, so assigning a model runs
        /// no code in this class and consumers must handle the unassigned case.
        /// </summary>
        public static readonly DependencyProperty FieldProperty =
            DependencyProperty.Register("Field", typeof(IMultiSelectionListEdit), typeof(CapacityPlusVoiceItemsMover),
                                        new FrameworkPropertyMetadata(null, null, null));

        public IMultiSelectionListEdit Field
        {
            get { return (IMultiSelectionListEdit)GetValue(FieldProperty); }
            set { SetValue(FieldProperty, value); }
        }

        #region AvailableListBoxLabelProperty

        /// <summary>
        /// The default is the empty string rather than null, so a caption that is never set shows
        /// as blank.
        /// </summary>
        public static readonly DependencyProperty AvailableListBoxLabelProperty =
            DependencyProperty.Register("AvailableListBoxLabel", typeof(string), typeof(CapacityPlusVoiceItemsMover),
                                        new FrameworkPropertyMetadata(string.Empty));

        public string AvailableListBoxLabel
        {
            get { return (string)GetValue(AvailableListBoxLabelProperty); }
            set { SetValue(AvailableListBoxLabelProperty, value); }
        }

        #endregion

        #region SelectedListBoxLabelProperty

        /// <summary>
        /// The name "SelectedListBoxLabel" must match the wrapper property exactly, because XAML
        /// and bindings find the property by that string.
        /// </summary>
        public static readonly DependencyProperty SelectedListBoxLabelProperty =
            DependencyProperty.Register("SelectedListBoxLabel", typeof(string), typeof(CapacityPlusVoiceItemsMover),
                                        new FrameworkPropertyMetadata(string.Empty));

        public string SelectedListBoxLabel
        {
            get { return (string)GetValue(SelectedListBoxLabelProperty); }
            set { SetValue(SelectedListBoxLabelProperty, value); }
        }

        #endregion

        #endregion
    } // ~CapacityPlusVoiceItemsMover
}
