using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Carries an RMSetPresenter.EditorClosing: whether the editor goes back to the top set
    /// category view, and whether a handler cancelled the closing.
    /// </summary>
    public class SetEditorClosingRoutedEventArgs : RoutedEventArgs
    {
        public SetEditorClosingRoutedEventArgs(RoutedEvent routedEvent, bool isGoBackTopSetCategoryView)
            : base(routedEvent)
        {
            this.IsGoBackTopSetCategoryView = isGoBackTopSetCategoryView;
        }

        public bool IsGoBackTopSetCategoryView { get; set; }

        public bool IsCancelled { get; set; }
    }
}
