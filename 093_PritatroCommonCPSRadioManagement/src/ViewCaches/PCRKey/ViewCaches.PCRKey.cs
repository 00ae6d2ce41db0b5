/*
 * Predicates that test a key UI model's alias or numeric key ID against a list of values.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService.ViewCaches.PCRKey
{
    using Pritatro.CommonCPS.RadioManagement.ViewCache;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System.Collections.Generic;
    using System.Linq;

    public class FilterByAlias<T> : IFilter<T> where T : KeyBase
    {
        private readonly IList<string> _filterKeyValueList;

        public FilterByAlias(IList<string> filterKeyValueList)
        {
            _filterKeyValueList = filterKeyValueList;
        }

        /// <summary>
        /// Returns true when the item's alias equals any listed string, using ordinal string
        /// equality. A null list returns false for every item.
        /// </summary>
        public bool IsFilterOut(T item)
        {
            if (_filterKeyValueList == null)
            {
                return false;
            }

            return _filterKeyValueList.Any(keyAlias => keyAlias == item.Alias);
        }
    }

    public class FilterByKeyId<T> : IFilter<T> where T : KeyBase
    {
        private readonly IList<int> _filterKeyIdList;

        public FilterByKeyId(IList<int> filterKeyIdList)
        {
            _filterKeyIdList = filterKeyIdList;
        }

        /// <summary>
        /// Returns true when the item's KeyID is in the list. A null list returns false for every
        /// item, and an empty list also returns false.
        /// </summary>
        public bool IsFilterOut(T item)
        {
            if (_filterKeyIdList == null)
            {
                return false;
            }

            return _filterKeyIdList.Any(keyId => keyId == item.KeyID);
        }
    }
}
