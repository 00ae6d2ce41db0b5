/*
 * Overwrites an existing set's fields with copied set data. Each incoming field is matched by
 * name. Nested collections are handed to SetCategoryDropOperation. Plain values are converted and
 * written in one batch, and top-level sets then get a refresh notice.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BL.Utility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetDropOperation : DropOperationBase
    {
        private readonly Set set;

        public SetDropOperation(Set set)
        {
            this.set = set;
        }

        #region DropOperationBase

        public override bool CanDropSet(IntermediateSet dataSet)
        {
            // Only data of the same set type can be dropped. A set never accepts a whole category.
            return dataSet.SetType == set.SetType;
        }

        public override bool CanDropSetCategory(IntermediateSetCategory dataSetCategory)
        {
            return false;
        }

        public override void DropSet(IntermediateSet dataSet)
        {
            using (FieldConverterCache converter = new FieldConverterCache())
            {
                List<KeyValuePair<IField, object>> fieldList = new List<KeyValuePair<IField, object>>();
                foreach (var field in dataSet.IntermediateFields)
                {
                    // Skips incoming fields with no same-named field in the set, and fields whose
                    // node is neither an IField nor an IRecSet.
                    FieldBase fieldBase = this.set.Fields.FirstOrDefault(f => f.Name == field.Name);

                    if (fieldBase == null)
                    {
                        continue;
                    }

                    if (!(fieldBase.Node is IField || fieldBase.Node is IRecSet)) //is a part of a structure
                    {
                        continue;
                    }

                    // An embedded collection is pasted recursively onto its own category and is
                    // not part of the batch.
                    if (fieldBase is CollectionField && field.EmbeddedSetCategory != null)
                    {
                        SetCategory setCategory = ((CollectionField)fieldBase).SetCategory;
                        SetCategoryDropOperation embedStrcutureHandler = new SetCategoryDropOperation(setCategory);
                        embedStrcutureHandler.DropSetCategory(field.EmbeddedSetCategory);
                        continue;
                    }
                    fieldList.Add(new KeyValuePair<IField, object>((IField)fieldBase.Node, converter.ConvertToBLLValue(fieldBase, field.Value)));
                }

                // All collected values are set together. A top-level set then notifies about its
                // SetName field and refreshes as a whole.
                this.ConfigEditorService.TryToBatchSetFieldValue(fieldList);
                if (ConfigEditorUtility.IsTopLevel(set))
                {
                    SetEditorUpdateNotifier.OnChangedOfField(set.Fields["SetName"]);
                    ConfigEditorUtility.NotifyWholeSetRefresh(set);
                }
            }
        }

        public override void DropSetCategory(IntermediateSetCategory dataSetCategory)
        {
            //nothing to do
        }

        #endregion

    }
}
