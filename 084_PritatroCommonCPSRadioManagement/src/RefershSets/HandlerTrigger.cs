/*
 * Implements IHandlerTrigger by passing calls through to the preload-field and model-builder
 * helpers, and by reading values from UI sets and DB node trees. The getters that take a Set or
 * RecordSummary reject null with a LegacyCommonException that names the argument. The builder call
 * and the tree search do no such check.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.Common.LegacyCustomException;
using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets
{
    public class HandlerTrigger : IHandlerTrigger
    {
        public List<KeyValuePair<string, bool>> GetPreloadFields(string setType)
        {
            return PreloadFieldsHandler.GetPreloadFields(setType);
        }
        
        public void InitTelePortPreloadFieldsBuilder(Set set, List<Field> preloadDBFieldList = null, List<KeyValuePair<string, bool>> preloadfieldNameList = null)
        {
            // Uses the set's own ID and type as the record key, so ID must have a value;
            // Nullable.Value throws otherwise.
            ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(set, set.ID.Value, set.SetType, preloadDBFieldList, preloadfieldNameList);     
        }
        

        public string GetDbNodeWrapperFieldBlValue(Set site, string fieldName)
        {
            if (site == null) throw new LegacyCommonException(CommonErrorCode.ArgumentNullOrEmpty, "site");
            // The preload field must be a DbNodeWrapperField. Any other field type, or a null
            // entry, becomes null through the as cast and is reported as a null dbNodeWrapperField
            // argument.
            DbNodeWrapperField dbNodeWrapperField = site.PreloadFields[fieldName] as DbNodeWrapperField;
            if (dbNodeWrapperField == null) throw new LegacyCommonException(CommonErrorCode.ArgumentNullOrEmpty, "dbNodeWrapperField");
            return dbNodeWrapperField.BLValue;
        }

        public Guid GetSetId(Set site)
        {
            if (site == null) throw new LegacyCommonException(CommonErrorCode.ArgumentNullOrEmpty, "site");
            return site.ID.Value;
        }

        public string GetSetAlias(Set site)
        {
            if (site == null) throw new LegacyCommonException(CommonErrorCode.ArgumentNullOrEmpty, "site");
            return site.Alias;
        }

        public bool GetIsSetPreloadFieldsBuilder(Set site)
        {
            if (site == null) throw new LegacyCommonException(CommonErrorCode.ArgumentNullOrEmpty, "site");
            return site.IsSetPreloadFieldsBuilder;
        }

        public Set GetUiModel(RecordSummary item)
        {
            if (item == null) throw new LegacyCommonException(CommonErrorCode.ArgumentNullOrEmpty, "item");
            return ConfigEditorUtility.ToUiModel(item);
        }

        /// <summary>
        /// Searches the node's children depth first; null when no field has that name.
        /// </summary>
        public string GetValueFromDbNodeChildren(DBNode dbNode, string fieldName)
        {
            // A null node, or one without a child list, is searched as empty and yields null.
            foreach (DBNode child in dbNode?.ChildNodesList ?? new List<DBNode>())
            {
                // Each child is tested before its own subtree, so a match near the top wins over a
                // deeper one. A matching field whose Value is null ends the search with null.
                if (child is Field field && field.Name == fieldName)
                {
                    return field.Value;
                }

                string value = GetValueFromDbNodeChildren(child, fieldName);
                if (value != null)
                {
                    return value;
                }
            }

            return null;
        }
    }
}
