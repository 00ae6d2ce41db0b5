/*
 * Handles pasting or dropping copied set data onto a set category. A lone set in a capacity-1
 * category is overwritten through SetDropOperation. Otherwise a new set is added and the data is
 * dropped onto it. A whole copied category is matched to existing sets by weak type and then
 * position. Unmatched entries get new sets, and existing sets that received nothing are removed.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BL.Utility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryDropOperation : DropOperationBase
    {
        private readonly SetCategory setCategory;
        private readonly string weakTypeFieldName;

        public SetCategoryDropOperation(SetCategory setCategory)
        {
            this.setCategory = setCategory;
            this.weakTypeFieldName = setCategory.RecSet.WeakTypeFieldName;
        }

        #region DropOperationBase

        public override bool CanDropSet(IntermediateSet dataSet)
        {
            // When the category holds its single allowed set, a drop overwrites that set rather
            // than adding a second one.
            if (setCategory.MaxCapacity == 1 && setCategory.Sets.Count == 1)
            {
                var setDrop = new SetDropOperation(setCategory.Sets[0]);
                return setDrop.CanDropSet(dataSet);
            }

            return ConfigEditorService.CanAddOneSet(setCategory);
        }

        public override bool CanDropSetCategory(IntermediateSetCategory dataSetCategory)
        {
            return !setCategory.IsTopSet && setCategory.Name == dataSetCategory.Name;
        }

        public override void DropSet(IntermediateSet dataSet)
        {
            if (setCategory.MaxCapacity == 1 && setCategory.Sets.Count == 1)
            {
                var setDrop = new SetDropOperation(setCategory.Sets[0]);
                setDrop.DropSet(dataSet);
                return;
            }

            //paste one set
            AddOneSetAndDrop(dataSet);
        }

        private void AddOneSetAndDrop(IntermediateSet dataSet)
        {
            // Asks the service to add exactly one set. For weak-type categories, the type is taken
            // from the dropped data's weak-type field, which must be present because
            // FirstOrDefault's result is dereferenced.
            AddMultipleSetsContext context = new AddMultipleSetsContext() { OriginalSetCategory = this.setCategory, AddSetsNumber = 1 };
            //support weak type record
            if (setCategory is SetCategoryWeakTypeNormal && weakTypeFieldName != null)
            {
                string setType = dataSet.IntermediateFields.FirstOrDefault(f => f.Name == weakTypeFieldName).Value;
                KeyValuePair<string, IList<string>> typesOfSet = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetTypesOfSet(setCategory.RecSet);
                IDictionary<string, string> tDisplayNameToKeyMapList = new Dictionary<string, string>();
                // Maps each type key's resource display name back to the key. Dictionary.Add
                // throws if two keys share a display name.
                foreach (string strValue in typesOfSet.Value)
                {
                    string strDisplayName = PacResourceFactory.Instance().GetStringByResourceID(strValue);
                    tDisplayNameToKeyMapList.Add(strDisplayName, strValue);
                }
                context.IsWeakType = true;
                context.SetKey = typesOfSet.Key;
                context.SelectedSetType = setType;
                context.DisplayNameToKeyMapList = tDisplayNameToKeyMapList;
            }

            int count = ConfigEditorService.AddMultipleSets(context.OriginalSetCategory, context);
            // The added set is taken to be the last in Sets, and the copied data is dropped onto
            // it.
            if (count > 0)
            {
                SetDropOperation setDrop = new SetDropOperation(context.OriginalSetCategory.Sets.Last());
                setDrop.DropSet(dataSet);
            }
        }

        public override void DropSetCategory(IntermediateSetCategory dataSetCategory)
        {
            using (new FieldConverterCache())
            {
                // Sorting by weak type and then position lets each incoming set of a type take the
                // earliest unused existing set of that type.
                var allSets = setCategory.Sets
                    .OrderBy(s => GetSetWeakType(s))
                    .ThenBy(s => s.Position).ToList();

                string currentSetType = "";
                for (int i = 0; i < dataSetCategory.IntermediateSets.Count; i++)
                {
                    #region paste sets and add sets if exceed count
                    var set = dataSetCategory.IntermediateSets[i];
                    string weakType = string.Empty;
                    if (!string.IsNullOrEmpty(weakTypeFieldName))
                    {
                        weakType = set.IntermediateFields.FirstOrDefault(f => f.Name == weakTypeFieldName).Value;
                    }

                    if (string.IsNullOrEmpty(currentSetType))
                    {
                        currentSetType = weakType;
                    }

                    // Each existing set is matched at most once, since a used set is removed from
                    // allSets. For example, existing A1, A2, B1 and incoming A, B, B: A goes to
                    // A1, B goes to B1, and the second B gets a new set if one can be added.
                    var desSet = allSets.FirstOrDefault(s => GetSetWeakType(s) == weakType);

                    if (desSet == null)
                    {
                        //paste one set
                        bool bResult = ConfigEditorService.CanAddOneSet(setCategory);
                        if (bResult)
                        {
                            AddOneSetAndDrop(set);
                        }
                    }
                    else
                    {
                        var setDrop = new SetDropOperation(desSet);
                        setDrop.DropSet(set);
                        allSets.Remove(desSet);
                    }
                    #endregion
                    //remove useless sets
                    if ((currentSetType != weakType || i == dataSetCategory.IntermediateSets.Count - 1))
                    {
                        List<Set> removeCandidate = i == dataSetCategory.IntermediateSets.Count - 1
                            ? allSets
                            : allSets.Where(s => s.Fields[weakTypeFieldName].ToString() == currentSetType).ToList();

                        bool bResult = ConfigEditorService.CanRemoveSet(setCategory, removeCandidate);
                        if (bResult)
                        {
                            ConfigEditorService.RemoveSet(setCategory, removeCandidate);
                            // Iterates over a copy because removeCandidate can be allSets itself,
                            // which is changed in the loop.
                            foreach (var removedSet in removeCandidate.ToList())
                            {
                                allSets.Remove(removedSet);
                            }
                        }

                        currentSetType = weakType;
                    }
                }
            }
        }
        #endregion

        private string GetSetWeakType(Set s)
        {
            return string.IsNullOrEmpty(weakTypeFieldName) ? string.Empty : s.Fields[weakTypeFieldName].ToString();
        }
    }
}
