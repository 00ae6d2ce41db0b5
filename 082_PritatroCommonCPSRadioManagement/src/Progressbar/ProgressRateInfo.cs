/*
 * Maps processed item counts to a progress percentage between 0 and 99 along a curve that speeds
 * up toward the end. Each instance builds a lookup table from item count to rate. A step started
 * with SetNextStep creates a child whose own table runs from the parent's current rate to the
 * parent's rate at the step's end. CurrentRate reads the highest rate along the parent-to-child
 * chain, clamped to the parent's range. MoveNext advances the count and drops the child.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command.Progressbar
{
    [DebuggerDisplay("{Name} {_currentItemsCount}/{TotalItemsCount} [{_minItemsCountOfCurrentStep}, {_maxItemsCountOfCurrentStep}] {_currentRate} [{_minRate}, {_maxRate}]")]
    internal class ProgressRateInfo : IProgressRateInfo
    {
        private const int MinProgressRate = 0;
        private const int MaxProgressRate = 99;
        /// <summary>
        /// Multiplying step i by i / 10 and by this value makes the ten steps add up to about the
        /// whole range, since (1 + ... + 10) / 10 * 2 / 11 = 1.
        /// </summary>
        private const double RateStepSizeAdjustingRate = 0.18181818; // 2/11
        private const int RateStepSizeAdjustingGroupSize = 10;
        /// <summary>
        /// Used when the constructor receives fewer than one item, so a zero or negative count
        /// still yields a usable table.
        /// </summary>
        private const int DefaultTotalItemsCount = 10000;
        private const int DefaultStepSize = 1;

        private double _currentRate;
        private double _minRate;
        private double _maxRate;
        private int _currentItemsCount;
        private ProgressRateInfo _child;
        private double[] _rates;

        public string Name { get; private set; }
        public int CurrentRate => GetCurrentRateWithChildren();
        public int TotalItemsCount { get; private set; }
        /// <summary>
        /// int.MinValue means no step has been set. Once a step is set, MoveNext jumps to that
        /// step's end instead of adding its increment.
        /// </summary>
        private int _maxItemsCountOfCurrentStep = int.MinValue;

        private ProgressRateInfo() { }

        public ProgressRateInfo(int totalItemsCount)
        {
            if (totalItemsCount < DefaultStepSize)
            {
                totalItemsCount = DefaultTotalItemsCount;
            }

            Initialize(totalItemsCount, MinProgressRate, MaxProgressRate);
        }

        /// <summary>
        /// Builds a ten-entry curve first, then spreads it over TotalItemsCount + 1 table slots.
        /// Slot 0 is always the minimum and the last slot reaches the top of the curve.
        /// </summary>
        private void Initialize(int totalItemsCount, double min = MinProgressRate, double max = MaxProgressRate)
        {
            TotalItemsCount = totalItemsCount;
            _minRate = min;
            _maxRate = max;
            _currentRate = _minRate;
            double totalRate = _maxRate - _minRate;
            double[] increment = new double[RateStepSizeAdjustingGroupSize + 1];
            increment[0] = _minRate;
            for (int i = 1; i <= RateStepSizeAdjustingGroupSize; ++i)
            {
                // Group i grows by totalRate * i / 55. For the range 0 to 99 the cumulative values
                // are 1.8, 5.4, 10.8, 18, 27, 37.8, 50.4, 64.8, 81 and about 99, each capped at
                // the maximum.
                double change = totalRate * i / RateStepSizeAdjustingGroupSize * RateStepSizeAdjustingRate;
                increment[i] = Math.Min(_maxRate, increment[i - 1] + change);
            }

            _rates = new double[TotalItemsCount + 1];
            _rates[0] = _minRate;

            // With ten items or fewer, each item takes the curve value at index i * 10 / total,
            // using integer division. For four items that gives indexes 2, 5, 7 and 10, which
            // means rates 5.4, 27, 50.4 and about 99.
            if (TotalItemsCount <= RateStepSizeAdjustingGroupSize)
            {
                for (int i = 1; i <= TotalItemsCount; ++i)
                {
                    int pos = (i * RateStepSizeAdjustingGroupSize) / TotalItemsCount;
                    _rates[i] = increment[pos];
                }
                return;
            }

            // With more items, each group j ends at item Convert.ToInt32(j * total / 10). For
            // twenty items, the group ends fall on items 2, 4, ..., 20. The items inside a group
            // rise in equal steps toward that group's target and never pass it.
            double factor = 1.0 * TotalItemsCount / RateStepSizeAdjustingGroupSize;
            int left = 1;
            for (int j = 1; j <= RateStepSizeAdjustingGroupSize; ++j)
            {
                int from = left;
                int to = Math.Max(from, Math.Min(TotalItemsCount, Convert.ToInt32(j * factor)));
                double rateIncrease = increment[j] - increment[j - 1];
                double rate = _rates[left - 1];
                double target = Math.Min(_maxRate, rate + rateIncrease);
                _rates[to] = target;

                double step = rateIncrease / (to - from);
                for (; left < to; left++)
                {
                    _rates[left] = Math.Min(target, _rates[left - 1] + step);
                }
            }
        }

        public IProgressRateInfo SetFinalStep(string stepName, bool baseTotal = false)
        {
            // The final step covers every remaining item, or every item when baseTotal is set. The
            // child gets the same number of items as the step covers.
            int steps = (baseTotal ? TotalItemsCount : TotalItemsCount - _currentItemsCount);
            return SetNextStep(stepName, steps, steps);
        }

        public IProgressRateInfo SetNextStep(string stepName, double occupiedPercentage, bool baseTotal = false)
        {
            // A percentage of zero or less becomes 1, meaning the whole remainder. With 100 items,
            // 40 done and 0.5, the step covers 30 items and the child is given 100 items of its
            // own.
            if (occupiedPercentage <= 0)
            {
                occupiedPercentage = 1;
            }

            int stepSize = (int)((baseTotal ? TotalItemsCount : TotalItemsCount - _currentItemsCount) * occupiedPercentage);
            return SetNextStep(stepName, stepSize, this.TotalItemsCount);
        }

        public IProgressRateInfo SetNextStep(string stepName, int itemsCountOfStep, int totalItemsCountInChild = 0)
        {
            if (itemsCountOfStep < DefaultStepSize)
            {
                itemsCountOfStep = DefaultStepSize;
            }

            // The step end is fixed now, before the child is built. AppendChild and MoveNext both
            // read it.
            _maxItemsCountOfCurrentStep = _currentItemsCount + itemsCountOfStep;
            if (totalItemsCountInChild < DefaultStepSize)
            {
                totalItemsCountInChild = itemsCountOfStep;
            }

            return AppendChild(stepName, totalItemsCountInChild);
        }

        private IProgressRateInfo AppendChild(string name, int totalItemsCountInChild)
        {
            _child = new ProgressRateInfo
                     {
                         Name = name
                     };

            // The child's range runs from the current rate to the parent's table rate at the step
            // end. With no step set, it ends at the rate one item ahead.
            int next = _maxItemsCountOfCurrentStep > 0 ? _maxItemsCountOfCurrentStep : _currentItemsCount + DefaultStepSize;
            double adjust = CalculateRate(next);

            _child.Initialize(totalItemsCountInChild, _currentRate, adjust);
            return _child;
        }

        public void MoveNext(int increment = DefaultStepSize)
        {
            if (increment < DefaultStepSize)
            {
                increment = DefaultStepSize;
            }

            // The count is not capped here. A count beyond the table makes CalculateRate return
            // the maximum rate.
            _currentItemsCount = _maxItemsCountOfCurrentStep > 0 ? _maxItemsCountOfCurrentStep : _currentItemsCount + increment;
            _currentRate = CalculateRate(_currentItemsCount);
            _child = null;
        }

        public void IncreaseRate(double increment = DefaultStepSize)
        {
            _currentRate = CalculateRate(_currentRate + increment);
        }
        
        public void SetRate(double rate)
        {
            _currentRate = CalculateRate(rate);
        }

        /// <summary>
        /// Counts below 1 map to the minimum rate and counts past the table map to the maximum, so
        /// any int is safe to pass.
        /// </summary>
        private double CalculateRate(int itemsCount)
        {
            if (itemsCount < DefaultStepSize)
            {
                return _minRate;
            }

            if (itemsCount >= _rates.Length)
            {
                return _maxRate;
            }

            return _rates[itemsCount];
        }

        /// <summary>
        /// IncreaseRate and SetRate go through this overload, so they move the rate directly within
        /// the range without touching the item count.
        /// </summary>
        private double CalculateRate(double rate)
        {
            return Math.Max(_minRate, Math.Min(_maxRate, rate));
        }

        /// <summary>
        /// Starts from this level's rate and takes the highest rate among all descendants, clamped
        /// to this instance's range. The result is rounded with Convert.ToInt32, which rounds
        /// halves to the even number.
        /// </summary>
        private int GetCurrentRateWithChildren()
        {
            double rate = _currentRate;
            for (var c = _child; c != null; c = c._child)
            {
                rate = Math.Max(_minRate, Math.Min(_maxRate, Math.Max(rate, c._currentRate)));
            }

            return Convert.ToInt32(rate);
        }
    }
}
