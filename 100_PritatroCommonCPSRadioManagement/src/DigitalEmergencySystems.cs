/*
 * Code-behind for an RMSetEditor-derived WPF view; its constructor only builds the element tree
 * declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for DigitalEmergencySystems.xaml
    /// </summary>
    public partial class DigitalEmergencySystems : RMSetEditor
    {
        public DigitalEmergencySystems()
        {
            // Code that reaches named elements must run after this call, because they are assigned
            // here.
            InitializeComponent();
        }
    }
}
