/*
 * Set filter that drops a set when ConfigEditorServiceFactory reports it cannot be copied from the
 * category given at construction; each set is checked alone, as a one-item list.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Util
{
    internal class FilterNotSupportedWeakTypeSet : IFilter<Set>
    {
        private readonly SetCategory _originalSetCategory;

        public FilterNotSupportedWeakTypeSet(SetCategory originalSetCategory)
        {
            _originalSetCategory = originalSetCategory;
        }

        public bool IsFilterOut(Set item)
        {
            return !ConfigEditorServiceFactory.Instance.CanCopySetFrom(_originalSetCategory, new List<Set>() { item });
        }
    }
}
