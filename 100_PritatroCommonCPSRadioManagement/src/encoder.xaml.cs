/*
 * Pairs the Encoder markup with the RMSetEditor base and adds no behavior of its own.
 */
using System.Windows.Controls;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for encoder.xaml
    /// </summary>
    public partial class Encoder : RMSetEditor
    {
        /// <summary>
        /// InitializeComponent loads the controls defined in the markup into this view.
        /// </summary>
        public Encoder() { InitializeComponent(); }
    }
}
