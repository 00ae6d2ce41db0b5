/*
 * Code-behind for the license page; the constructor only loads its layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BootstrapperApp.View;

public partial class LicenseView
{
    public LicenseView()
    {
        InitializeComponent();
    }
}
