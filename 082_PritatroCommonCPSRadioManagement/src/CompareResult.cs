/*
 * Gathers everything one comparison finds: view differences for the radio, data profile and system
 * columns, plus the set and field differences from the configuration comparison.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class CompareResult
    {
        /// <summary>
        /// Every list is created here and has a private setter, so the lists are never null and
        /// callers only append to them.
        /// </summary>
        public CompareResult()
        {
            this.RadioViewDifference = new List<ViewCompareResultItem>();
            this.DataProfileViewDifference = new List<ViewCompareResultItem>();
            this.SystemViewDifference = new List<ViewCompareResultItem>();

            this.SetDifference = new List<SetCompareResultItem>();
            this.FieldDifference = new List<FieldCompareResultItem>();
        }

        public CompareMode Mode { get; set; }

        public CompareCache SourceCache { get; set; }

        public CompareCache TargetCache { get; set; }

        public List<ViewCompareResultItem> RadioViewDifference { get; private set; }

        public List<ViewCompareResultItem> DataProfileViewDifference { get; private set; }

        public List<ViewCompareResultItem> SystemViewDifference { get; private set; }

        public List<SetCompareResultItem> SetDifference { get; private set; }

        public List<FieldCompareResultItem> FieldDifference { get; private set; }
    }
}
