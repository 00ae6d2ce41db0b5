/*
 * Edits one row that has a title, two list fields and one boolean field. Each field is a
 * dependency property typed by an editor interface, so callers bind the editing objects rather
 * than raw values. SetControlID pairs each field property with its XAML control, CB1 to CB3 in
 * order.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor3Fields2.xaml
    /// </summary>
    public partial class RMPCRSpecialRowFor3Fields2 : RMSpecialEditor
    {
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RMPCRSpecialRowFor3Fields2), new FrameworkPropertyMetadata(string.Empty));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// The first list field, null until bound, shown by CB1.
        /// </summary>
        public static readonly DependencyProperty ComboBox1Property = DependencyProperty.Register("ComboBox1", typeof(IListEdit),
            typeof(RMPCRSpecialRowFor3Fields2), new FrameworkPropertyMetadata(null));
        public IListEdit ComboBox1
        {
            get { return (IListEdit)GetValue(ComboBox1Property); }
            set { SetValue(ComboBox1Property, value); }
        }

        /// <summary>
        /// The second list field, null until bound, shown by CB2.
        /// </summary>
        public static readonly DependencyProperty ComboBox2Property = DependencyProperty.Register("ComboBox2", typeof(IListEdit), typeof(RMPCRSpecialRowFor3Fields2), new FrameworkPropertyMetadata(null));
        public IListEdit ComboBox2
        {
            get { return (IListEdit)GetValue(ComboBox2Property); }
            set { SetValue(ComboBox2Property, value); }
        }
        /// <summary>
        /// The boolean field, null until bound, shown by CB3.
        /// </summary>
        public static readonly DependencyProperty CheckBox3Property = DependencyProperty.Register("CheckBox3", typeof(IBoolEdit), typeof(RMPCRSpecialRowFor3Fields2), new FrameworkPropertyMetadata(null));
        public IBoolEdit CheckBox3
        {
            get { return (IBoolEdit)GetValue(CheckBox3Property); }
            set { SetValue(CheckBox3Property, value); }
        }

        public RMPCRSpecialRowFor3Fields2()
        {
            InitializeComponent();
        }

        #region override
        /// <summary>
        /// Pairs each field property with the control that displays it. The title has no control
        /// pairing here.
        /// </summary>
        protected override void SetControlID()
        {
            SetControlID(ComboBox1Property, CB1);
            SetControlID(ComboBox2Property, CB2);
            SetControlID(CheckBox3Property, CB3);
        }
        #endregion
    }
}
