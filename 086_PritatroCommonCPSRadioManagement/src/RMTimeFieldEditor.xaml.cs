/*
 * Time-field editor control whose constructor loads its XAML layout, then hands itself and its
 * main grid to a base-class alignment helper.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using System.Windows.Controls;


namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMTimeFieldEditor.xaml
    /// </summary>
    public partial class RMTimeFieldEditor : RMCellPresentableFieldEditor
    {
        public RMTimeFieldEditor()
            : base()
        {
            InitializeComponent();
            // grdMain is only set by InitializeComponent, so this call must come after it.
            AlignMainGridMaxWithEditor(this, grdMain);
        }


    }
}
