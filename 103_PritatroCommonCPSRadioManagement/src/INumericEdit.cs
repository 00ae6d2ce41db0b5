using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field edited as a number in a spinner: a range (or range sections), a step, and custom
    /// texts for some values.
    /// </summary>
    public interface INumericEdit
    {
        decimal Max { get; }

        decimal Min { get; }

        decimal[][] RangeSection { get; }

        decimal Step { get; }

        decimal Value { get; set; }

        IList<KeyValuePair<decimal, string>> CustomValueChoiceMap { get; }

        void Increase();

        void Decrease();
    }
}
