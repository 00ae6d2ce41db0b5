/*
 * Pairs XAML markup with an RMSetEditor subclass and adds no logic of its own.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for OTAPAuthenticationKey.xaml
    /// </summary>
    public partial class OTAPAuthenticationKey : RMSetEditor
    {
        public OTAPAuthenticationKey()
        {
            // Builds the visual tree declared in the XAML.
            InitializeComponent();
        }
    }
}
