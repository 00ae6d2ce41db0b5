/*
 * Code-behind for the destination page; the constructor only loads its XAML layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BootstrapperApp.View;

public partial class DestinationView
{
    public DestinationView()
    {
        InitializeComponent();
    }
}
