/*
 * RMSetEditor subclass whose constructor only loads its XAML layout, so named elements exist once
 * construction returns.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MNISSystem.xaml
    /// </summary>
    public partial class MNISSystem : RMSetEditor
    {
        public MNISSystem()
        {
            InitializeComponent();
        }
    }
}
