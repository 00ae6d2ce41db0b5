/*
 * WPF view derived from RMSetEditor that holds no code beyond loading its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
/// <summary>
/// Interaction logic for DigitalCalls.xaml
/// </summary>
public partial class DigitalCalls : RMSetEditor
{
    public DigitalCalls()
    {
        // Markup-defined controls exist only after this call.
        InitializeComponent();
    }
}
}
