using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevComponents.WpfEditors
{
	/// <summary>
	/// This class is used by TabItemControl template as key for TabCloseButtonState styles.
	/// Application code can change these values to specify custom template key. 
	/// If empty string provided key is not specified for given state.
	/// </summary>
	public static class TabCloseButtonStateKeys
	{
		/// <summary>
		/// Specifies key used for Active state of TabCloseButtonState. Default value is "Active" string.
		/// </summary>
		public static string Active = "Active";
		/// <summary>
		/// Specifies key used for Inactive state of TabCloseButtonState. Default value is "Inactive" string.
		/// </summary>
		public static string Inactive = "Inactive";
		/// <summary>
		/// Specifies key used for Hover state of TabCloseButtonState. Default value is "Hover" string.
		/// </summary>
		public static string Hover = "Hover";
		/// <summary>
		/// Specifies key used for Pressed state of TabCloseButtonState. Default value is "Pressed" string.
		/// </summary>
		public static string Pressed = "Pressed";
		/// <summary>
		/// Specifies key used for Disabled state of TabCloseButtonState. Default value is "Disabled" string.
		/// </summary>
		public static string Disabled = "Disabled";
	}
}
