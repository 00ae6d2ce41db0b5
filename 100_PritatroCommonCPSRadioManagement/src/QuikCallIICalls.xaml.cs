/*
 * Code-behind that only builds an RMSetEditor subclass from its XAML markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for QuikCallIICalls.xaml
    /// </summary>
    public partial class QuikCallIICalls : RMSetEditor
    {
        public QuikCallIICalls()
        {
            // Creates the markup's controls and connects its named fields.
            InitializeComponent();
        }
    }
}
