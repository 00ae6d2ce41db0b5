using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Base of the field editors that can also stand in a data grid cell. The grid's cell
    /// templates set IsCellValuePresenter, IsHideBorder or IsPreviewMode on the editor they build,
    /// and the editor then lays itself out for that use.
    /// </summary>
    public class RMCellPresentableFieldEditor : RMRelocatableFieldEditor
    {
        public static readonly DependencyProperty IsCellValuePresenterProperty = DependencyProperty.Register(
            "IsCellValuePresenter", typeof(bool), typeof(RMCellPresentableFieldEditor),
            new FrameworkPropertyMetadata(false, OnIsCellValuePresenterChanged));

        public static readonly DependencyProperty IsHideBorderProperty = DependencyProperty.Register(
            "IsHideBorder", typeof(bool), typeof(RMCellPresentableFieldEditor),
            new FrameworkPropertyMetadata(false, OnIsHideBorderChanged));

        public static readonly DependencyProperty IsPreviewModeProperty = DependencyProperty.Register(
            "IsPreviewMode", typeof(bool), typeof(RMCellPresentableFieldEditor),
            new FrameworkPropertyMetadata(false, OnIsPreviewModeChanged));

        public static readonly DependencyProperty IsPreviewModeSupportProperty = DependencyProperty.Register(
            "IsPreviewModeSupport", typeof(bool), typeof(RMCellPresentableFieldEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsShowingOnDataGridProperty = DependencyProperty.Register(
            "IsShowingOnDataGrid", typeof(bool), typeof(RMCellPresentableFieldEditor), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty ContentTextProperty = DependencyProperty.Register(
            "ContentText", typeof(string), typeof(RMCellPresentableFieldEditor), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty FieldWidthProperty = DependencyProperty.Register(
            "FieldWidth", typeof(double?), typeof(RMCellPresentableFieldEditor), new FrameworkPropertyMetadata(null));

        public bool IsCellValuePresenter
        {
            get { return (bool)GetValue(IsCellValuePresenterProperty); }
            set { SetValue(IsCellValuePresenterProperty, value); }
        }

        public bool IsHideBorder
        {
            get { return (bool)GetValue(IsHideBorderProperty); }
            set { SetValue(IsHideBorderProperty, value); }
        }

        public bool IsPreviewMode
        {
            get { return (bool)GetValue(IsPreviewModeProperty); }
            set { SetValue(IsPreviewModeProperty, value); }
        }

        /// <summary>
        /// True when the grid shows this editor itself, in preview mode, instead of a text cell.
        /// </summary>
        public bool IsPreviewModeSupport
        {
            get { return (bool)GetValue(IsPreviewModeSupportProperty); }
            set { SetValue(IsPreviewModeSupportProperty, value); }
        }

        /// <summary>
        /// False keeps the field out of the columns of a set list grid.
        /// </summary>
        public bool IsShowingOnDataGrid
        {
            get { return (bool)GetValue(IsShowingOnDataGridProperty); }
            set { SetValue(IsShowingOnDataGridProperty, value); }
        }

        /// <summary>
        /// The text a cell shows for the field's value.
        /// </summary>
        public string ContentText
        {
            get { return (string)GetValue(ContentTextProperty); }
            set { SetValue(ContentTextProperty, value); }
        }

        /// <summary>
        /// The width of the field's grid column; null leaves the grid's default.
        /// </summary>
        public double? FieldWidth
        {
            get { return (double?)GetValue(FieldWidthProperty); }
            set { SetValue(FieldWidthProperty, value); }
        }

        /// <summary>
        /// Lays the editor out to fill a grid cell.
        /// </summary>
        public virtual void SetCellValuePresenterMode()
        {
        }

        /// <summary>
        /// Removes the editor's own borders, for a cell that draws its own.
        /// </summary>
        public virtual void HideBorder()
        {
        }

        /// <summary>
        /// Lays the editor out for the read-only preview in a grid cell.
        /// </summary>
        public virtual void SetPreviewMode()
        {
            SetCellValuePresenterMode();
        }

        /// <summary>
        /// Carries the settings of this editor over to the factory that builds its preview copies in
        /// the grid cells; the copies start in preview mode.
        /// </summary>
        public virtual void SetPreviewModeProperties(FrameworkElementFactory cellFieldEditorFactory)
        {
            cellFieldEditorFactory.SetValue(IsPreviewModeProperty, true);
            cellFieldEditorFactory.SetValue(LabelProperty, Label);
        }

        private static void OnIsCellValuePresenterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((RMCellPresentableFieldEditor)d).SetCellValuePresenterMode();
            }
        }

        private static void OnIsHideBorderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((RMCellPresentableFieldEditor)d).HideBorder();
            }
        }

        private static void OnIsPreviewModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((RMCellPresentableFieldEditor)d).SetPreviewMode();
            }
        }
    }
}
