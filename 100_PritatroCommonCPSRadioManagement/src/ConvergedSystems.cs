/*
 * Its behavior comes from RMSetEditor; this half only hooks up the markup.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for ConvergedSystems.xaml
    /// </summary>
    public partial class ConvergedSystems : RMSetEditor
    {
        public ConvergedSystems()
        {
            // Loads and connects the markup-declared elements.
            InitializeComponent();
        }
    }
}
