/*
 * Supplies header captions as six string dependency properties, TitleColumn0 through TitleColumn5,
 * for use by the markup that InitializeComponent loads. Each defaults to the empty string and is
 * registered with no change callbacks, so setting a title only changes its stored value and
 * whatever is bound to it. No property depends on another, so they can be set in any order.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRFixedChanPlanHeaders.xaml
    /// </summary>
    public partial class RMPCRFixedChanPlanHeaders : RMSpecialEditorHeader
    {
        public RMPCRFixedChanPlanHeaders()
        {
            // Creates the XAML-defined elements, so it must run before any of them is accessed.
            InitializeComponent();
        }

        #region TitleColumn0Property

        /// <summary>
        /// The registered name "TitleColumn0" has to equal the CLR wrapper's name, because XAML and
        /// bindings find the property by that string and skip the wrapper.
        /// </summary>
        public static readonly DependencyProperty TitleColumn0Property =
            DependencyProperty.Register("TitleColumn0", typeof(string), typeof(RMPCRFixedChanPlanHeaders),
                new FrameworkPropertyMetadata(string.Empty));

        public string TitleColumn0
        {
            get { return (string)GetValue(TitleColumn0Property); }
            set { SetValue(TitleColumn0Property, value); }
        }

        #endregion
        #region TitleColumn1Property

        /// <summary>
        /// An unset column title reads as string.Empty rather than null, so bound text shows as
        /// blank until a caption is assigned.
        /// </summary>
        public static readonly DependencyProperty TitleColumn1Property =
            DependencyProperty.Register("TitleColumn1", typeof(string), typeof(RMPCRFixedChanPlanHeaders),
                new FrameworkPropertyMetadata(string.Empty));

        public string TitleColumn1
        {
            get { return (string)GetValue(TitleColumn1Property); }
            set { SetValue(TitleColumn1Property, value); }
        }

        #endregion
        #region TitleColumn2Property

        /// <summary>
        /// The getter's cast holds because WPF's SetValue rejects any value that is not a string,
        /// the type registered here.
        /// </summary>
        public static readonly DependencyProperty TitleColumn2Property =
            DependencyProperty.Register("TitleColumn2", typeof(string), typeof(RMPCRFixedChanPlanHeaders),
                new FrameworkPropertyMetadata(string.Empty));

        public string TitleColumn2
        {
            get { return (string)GetValue(TitleColumn2Property); }
            set { SetValue(TitleColumn2Property, value); }
        }

        #endregion
        #region TitleColumn3Property

        /// <summary>
        /// Columns are numbered from zero. Adding a column means registering another property under
        /// a new name, because registering the same name twice for this owner type throws.
        /// </summary>
        public static readonly DependencyProperty TitleColumn3Property =
            DependencyProperty.Register("TitleColumn3", typeof(string), typeof(RMPCRFixedChanPlanHeaders),
                new FrameworkPropertyMetadata(string.Empty));

        public string TitleColumn3
        {
            get { return (string)GetValue(TitleColumn3Property); }
            set { SetValue(TitleColumn3Property, value); }
        }

        #endregion
        #region TitleColumn4Property

        /// <summary>
        /// Assigning null is allowed for a string property, and the getter then returns null rather
        /// than the empty default.
        /// </summary>
        public static readonly DependencyProperty TitleColumn4Property =
            DependencyProperty.Register("TitleColumn4", typeof(string), typeof(RMPCRFixedChanPlanHeaders),
                new FrameworkPropertyMetadata(string.Empty));

        public string TitleColumn4
        {
            get { return (string)GetValue(TitleColumn4Property); }
            set { SetValue(TitleColumn4Property, value); }
        }

        #endregion
        #region TitleColumn5Property

        /// <summary>
        /// This is the last of the six titles. Calling ClearValue on it brings back the
        /// empty-string default.
        /// </summary>
        public static readonly DependencyProperty TitleColumn5Property =
            DependencyProperty.Register("TitleColumn5", typeof(string), typeof(RMPCRFixedChanPlanHeaders),
                new FrameworkPropertyMetadata(string.Empty));

        public string TitleColumn5
        {
            get { return (string)GetValue(TitleColumn5Property); }
            set { SetValue(TitleColumn5Property, value); }
        }

        #endregion

    }
}
