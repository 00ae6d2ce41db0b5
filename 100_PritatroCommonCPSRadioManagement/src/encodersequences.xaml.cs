/*
 * Binds the EncoderSequences markup to RMSetEditor and adds nothing beyond the base class.
 */
using System.Windows.Controls;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for encodersequences.xaml
    /// </summary>
    public partial class EncoderSequences : RMSetEditor
    {
        /// <summary>
        /// Without InitializeComponent, the controls declared in the markup would never be created.
        /// </summary>
        public EncoderSequences() { InitializeComponent(); }
    }
}
