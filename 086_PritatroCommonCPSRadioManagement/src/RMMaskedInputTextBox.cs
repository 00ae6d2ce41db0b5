/*
 * Aligns the masked text box's content right when the current UI culture reads right to left and
 * left otherwise, set once after base initialization as a local value.
 */
using System;
using System.Threading;
using System.Windows;
using Infragistics.Controls.Editors.Primitives;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Use for fix issue tracker 715.
    /// </summary>
    public class RMMaskedInputTextBox : MaskedInputTextBox
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.HorizontalContentAlignment = Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
