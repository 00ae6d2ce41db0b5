using System.Windows;
namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Represents the method that will handle the TabClosing routed events.
    /// </summary>
    public delegate void TabClosingRoutedEventHandler(object sender, TabClosingRoutedEventArgs e);
}
