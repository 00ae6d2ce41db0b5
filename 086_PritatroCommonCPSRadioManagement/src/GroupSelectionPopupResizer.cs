using Infragistics.Controls.Menus;
using Infragistics.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Resizes the group selection popup by letting its tree size itself to content before the base
    /// resize logic runs.
    /// </summary>
    public class GroupSelectionPopupResizer : PopupResizer
    {
        const double AutoSizeValue = double.NaN; // this is same as auto size in xaml
        protected override bool OnPopupResizing()
        {

            var popup = GetXamDataTree();

            // NaN clears any fixed height and width, so the tree measures to its content before
            // the base resize runs.
            popup.Height = AutoSizeValue;
            popup.Width = AutoSizeValue;

            return base.OnPopupResizing();
        }

        XamDataTree GetXamDataTree()
        {
            // we know the structure of the customized popup

            Grid outerGrid = (Grid)Popup.Child;
            // Casts assume a fixed template: Grid, then a Decorator holding a Grid, with the tree
            // first; any change to that layout throws InvalidCastException here.
            Grid innerGrid = (Grid)((Decorator)outerGrid.Children[0]).Child;
            return (XamDataTree)innerGrid.Children[0];
        }
    }
}
