/*
 * Limits numeric entry in a masked editor by a length cap instead of a mask. The constructor
 * clears the mask, and the key-preview override lets a digit through only while the text is
 * shorter than MaxLength or a selection exists to be replaced. Back, Delete, Left, Right and Enter
 * go to the base handler. Any other key is neither passed to the base handler nor marked handled.
 * The key is read through a reflected property of KeyEventArgs, cached once for all instances,
 * when that property exists.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Primitives;
using Infragistics.Windows.Events.Editors;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class DMR3XamMaskedEditor : XamMaskedEditor
    {
        #region Static Fields
        #region MaxLengthProperty
        /// <summary>
        /// Registered without metadata, so the default is 0; with that default Text.Length &lt;
        /// MaxLength never holds, and digits are accepted only over a selection.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(DMR3XamMaskedEditor));
        #endregion //MaxLengthProperty
        #region  others
		/// <summary>
		/// Shared by every instance and filled on the first key press; it stays null if the lookup
		/// finds nothing, and then e.Key is used.
		/// </summary>
		internal static PropertyInfo RealPInfo;
        #endregion // Others
        #endregion //Static Fields
 
        #region Constructor
        public DMR3XamMaskedEditor()
        {
            // Disable the Mask property algorithms because Infragistics doesn't recalculate Text property 
            // when it assigns a new Mask value to it. Use MaxLength property instead. B2121984
            this.Mask = null;
        }
        #endregion //Constructor
 
        #region Base Class Override
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
			if (RealPInfo == null)
            {
                Type t = typeof(KeyEventArgs);
                RealPInfo = t.GetProperty("RealKey", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            Key key = e.Key;
            if (RealPInfo != null)
            {
                // When found, the reflected value replaces e.Key for every check below except the
                // Enter test in the default case.
                key = (Key)RealPInfo.GetValue(e, null);
            }
 
            if ((key >= Key.D0 && key <= Key.D9) ||
                (key >= Key.NumPad0 && key <= Key.NumPad9))
            {
                // Example: with MaxLength 4, text "123" has length 3, so a digit passes; with
                // "1234" the digit passes only if there is a selection.
                if (this.Text.Length < this.MaxLength)
                {
                    base.OnPreviewKeyDown(e);
                    return;
                }
				
                // A typed digit replaces the selected text instead of adding to it, so it is let
                // through even at the cap.
                if( this.SelectionLength > 0 )
                {
                    base.OnPreviewKeyDown( e );
                    return;
                }
                // Marking the event handled keeps the digit out of the text once the cap is
                // reached.
                e.Handled = true;
 
                return;
            }
			
			// for specific keys / cases
            switch ( key )
            {
                case Key.Back:
                case Key.Delete:
                case Key.Left:
                case Key.Right:
                {
                    base.OnPreviewKeyDown( e );
                    break;
                }
                default:
                {
                    // This test reads e.Key, not the reflected key.
                    if (e.Key == Key.Enter)
                    {
                        base.OnPreviewKeyDown( e );
                    }
                    break;
                }
            }
			
            return;
        }
        #endregion //Base Class Override
 
        #region Properties
        #region MaxLength
        public int MaxLength
        {
            get
            {
                return (int)GetValue(MaxLengthProperty);
            }
            set
            {
                SetValue(MaxLengthProperty, value);
            }
        }
        #endregion //MaxLength
        #endregion //Properties
    }
}
