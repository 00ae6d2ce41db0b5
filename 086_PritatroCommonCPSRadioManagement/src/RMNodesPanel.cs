/*
 * A tree nodes panel that replays its scroll extent after layout and corrects the vertical
 * scrollbar's maximum. Each UpdateScrollInfo call records the node count and, if no replay is
 * pending, schedules one at Background priority. The replay nudges the tree's SnapsToDevicePixels,
 * waits 100 ms and reapplies the recorded count and width. The isUpdatingScrollInfoManually flag
 * keeps at most one replay pending and stops recording until that replay ends.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Infragistics.Controls.Menus.Primitives;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMNodesPanel : NodesPanel
    {
        /// <summary>
        /// These fields hold the counts from the latest and the previous recorded calls, and a
        /// width stored only when a call repeats the latest count. A value of -1 means nothing has
        /// been recorded yet.
        /// </summary>
        private int totalNodeCountOfLastTime = -1;
        private int totalNodeCountOfPreLastTime = -1;
        private double finalWidthOfLastTime = -1.0;
        private bool isUpdatingScrollInfoManually;
        private delegate void EmptyDelegate();

        private async void RefreshTreeAndReplayScrollInfo()
        {
            // Flipping the value and setting it back leaves it unchanged but changes the property
            // twice.
            bool snapsToDevicePixels = this.Tree.SnapsToDevicePixels;
            this.Tree.SnapsToDevicePixels = !snapsToDevicePixels;
            this.Tree.SnapsToDevicePixels = snapsToDevicePixels;
            await Task.Delay(100);
            ReplayScrollInfo();
            isUpdatingScrollInfoManually = false;
        }

        /// <summary>
        /// Calling base directly skips the override, so the replay records nothing. Example: counts
        /// 10, 10 (width stored), then 7 give previous 10 and latest 7. The base update is
        /// reapplied with 7, and the scrollbar is snapped because the count shrank.
        /// </summary>
        private void ReplayScrollInfo()
        {
            if (((this.finalWidthOfLastTime > 0.0) && (this.totalNodeCountOfLastTime > 0)))
            {
                if (this.totalNodeCountOfLastTime != this.totalNodeCountOfPreLastTime)
                {
                    base.UpdateScrollInfo(this.totalNodeCountOfLastTime, this.finalWidthOfLastTime);
                }
                if (this.totalNodeCountOfLastTime < this.totalNodeCountOfPreLastTime)
                {
                    //Flush the vscrollbar position manually 
                    SnapVerticalScrollBar();
                }
            }
        }

        protected override void UpdateScrollInfo(int totalNodeCount, double finalWidth)
        {
            base.UpdateScrollInfo(totalNodeCount, finalWidth);
            if ((totalNodeCountOfLastTime > 0) && (totalNodeCount == totalNodeCountOfLastTime))
            {
                //Flush the vscrollbar position manually
                SnapVerticalScrollBar();
                if (!this.isUpdatingScrollInfoManually)
                {
                    finalWidthOfLastTime = finalWidth;
                }
            }

            if (!this.isUpdatingScrollInfoManually)
            {
                totalNodeCountOfPreLastTime = totalNodeCountOfLastTime;
                totalNodeCountOfLastTime = totalNodeCount;
                isUpdatingScrollInfoManually = true;

                this.Tree.Dispatcher.BeginInvoke(new EmptyDelegate(RefreshTreeAndReplayScrollInfo), DispatcherPriority.Background);
            }
        }

        private void SnapVerticalScrollBar()
        {
            var currentScrollBar = this.ScrollInfo.VerticalScrollBar;
            if ((currentScrollBar == null) || !currentScrollBar.IsVisible || !currentScrollBar.IsEnabled)
            {
                return;
            }
            double curValue = currentScrollBar.Value;
            double maxValue = currentScrollBar.Maximum;
            if (curValue.Equals(maxValue))
            {
                return;
            }
            double curValueDecimal = GetDecimalPart(curValue);
            double maxValueDecimal = GetDecimalPart(maxValue);
            // The cut happens only when the value has a non-zero fractional part equal to the
            // maximum's; e.g. value 4.5 with maximum 9.5 sets Maximum to 4.5.
            if (!curValueDecimal.Equals(0.0) && curValueDecimal.Equals(maxValueDecimal))
            {
                currentScrollBar.Maximum = currentScrollBar.Value;
            }
        }
        private double GetDecimalPart(double d)
        {
            return d - Math.Floor(d);
        }


    }
}
