/*
 * Ties the enter and leave relocation requests to keyboard focus, raising one on focus gained and
 * the other on focus lost. On mouse entry, the hovered field's name is stored in a static property
 * that every instance shares.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMSealedFieldEditor : RMRelocatableFieldEditor
    {
        /// <summary>
        /// Because it is static, it holds the field last hovered in any instance; nothing in this
        /// class clears it.
        /// </summary>
        public static string CurrentFieldName { get; private set; }

        public RMSealedFieldEditor()
        {
            GotFocus += RMSealedFieldEditor_GotFocus;
            LostFocus += RMSealedFieldEditor_LostFocus;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            // Hovering an editor whose DataContext is not a FieldBase keeps the previous name.
            if (!(DataContext is FieldBase fieldBase))
                return;

            CurrentFieldName = fieldBase.Name;
        }

        private void RMSealedFieldEditor_GotFocus(object sender, RoutedEventArgs e)
        {
            RaiseEnterField();
        }

        private void RMSealedFieldEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            RaiseLeaveField();
        }
    }
}
