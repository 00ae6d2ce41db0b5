/*
 * Pairs the EnhancedPrivacyKeys markup with RMSetEditor, so all of its behavior comes from the
 * base class and the markup.
 */
using System.Windows.Controls;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for enhancedprivacykeys.xaml
    /// </summary>
    public partial class EnhancedPrivacyKeys : RMSetEditor
    {
        /// <summary>
        /// InitializeComponent builds the view's controls from the markup.
        /// </summary>
        public EnhancedPrivacyKeys() { InitializeComponent(); }
    }
}
