/*
 * Sets a WPF element's FlowDirection to right-to-left when the current thread's UI culture is
 * right-to-left, and to left-to-right otherwise, replacing any value the element held.
 */
#region

using System.Threading;
using System.Windows;

#endregion

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    public static class FlowDirectionHelper
    {
        public static void SetUIFlowDirection(FrameworkElement control)
        {
            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                control.FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                control.FlowDirection = FlowDirection.LeftToRight;
            }
        }
    }
}
