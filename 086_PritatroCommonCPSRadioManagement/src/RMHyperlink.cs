/*
 * Subclasses Hyperlink so WPF applies a style keyed to RMHyperlink. The key is overridden on
 * FrameworkContentElement because Hyperlink is a content element.
 */
using System.Windows;
using System.Windows.Documents;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMHyperlink :Hyperlink
    {
        static RMHyperlink()
        {
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMHyperlink), new FrameworkPropertyMetadata(typeof(RMHyperlink)));
        }
        public RMHyperlink()
        {

        }
    }
}
