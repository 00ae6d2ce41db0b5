/*
 * A TextBlock that looks up its default style by its own type key, so a theme can style it
 * separately from plain TextBlocks.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMTextBlock : TextBlock
    {
        static RMTextBlock()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RMTextBlock),
            new FrameworkPropertyMetadata(typeof(RMTextBlock)));
        }

        public RMTextBlock()
        {
        }
    }
}
