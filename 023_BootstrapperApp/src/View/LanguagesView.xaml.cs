/*
 * Code-behind for the languages page; the constructor only loads its XAML layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BootstrapperApp.View;

public partial class LanguagesView
{
    public LanguagesView()
    {
        InitializeComponent();
    }
}
