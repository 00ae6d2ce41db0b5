/*
 * Code-behind for the AdjacentSites view, an RMSetEditor subclass that adds no logic of its own.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for AdjacentSites.xaml
    /// </summary>
    public partial class AdjacentSites : RMSetEditor
    {
        public AdjacentSites()
        {
            // Loads the AdjacentSites.xaml markup so its named elements exist.
            InitializeComponent();
        }
    }
}
