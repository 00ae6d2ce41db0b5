/*
 * Keeps comparison progress in static fields and publishes it as a whole-number percentage to the
 * summary context; Reset must be called with the step count before UpdateProgress.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal static class CompareProgress
    {
        private static int _totalCount;
        private static double _currentIndex;

        internal static void Reset(int totalCount)
        {
            _totalCount = totalCount;
            _currentIndex = 0;
            CompareResultSummariesContext.GetInstance().Progress = 0;
        }

        internal static void UpdateProgress()
        {
            _currentIndex++;

            var progress = 0.0;
            if (_currentIndex <= 0)
            {
                progress = 0;
            }
            else if (_currentIndex > _totalCount)
            {
                progress = 100d;
            }
            else
            {
                // _currentIndex is a double, so the division keeps its fraction. Example: a total
                // of 8 after 3 calls gives 37.5, which Math.Round turns into 38; with a total of 0
                // the first call already exceeds it and shows 100.
                progress = Math.Round(_currentIndex / _totalCount * 100);
            }

            CompareResultSummariesContext.GetInstance().Progress = progress;
        }
    }
}
