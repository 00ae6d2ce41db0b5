using System.Windows;
namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Represents a method used as event handler for FreeTextEntry conversion
    /// events.
    /// </summary>
    public delegate void FreeTextEntryConversionEventHandler(object sender, FreeTextEntryConversionEventArgs e);
}
