/*
 * Code-behind for the installation page; the constructor only loads its XAML layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BootstrapperApp.View;

public partial class InstallationView
{
    public InstallationView()
    {
        InitializeComponent();
    }
}
