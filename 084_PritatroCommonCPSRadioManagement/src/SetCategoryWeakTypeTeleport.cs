/*
 * Adds sets to a teleport top category whose top record may carry a weak type. PreAddOneSet asks
 * the editor operations whether this category's top set is weak typed for the current type, and if
 * so builds a context with display names and a map back to type keys. AddOneSet then creates one
 * top record in set mode with the chosen key as input, builds the set model from the returned
 * document, names it and makes it active. Adding several sets at once is turned off.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using LogManager = Pritatro.Common.LogUtility.LogManager;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class SetCategoryWeakTypeTeleport : SetCategoryTelePortTop
    {
        public override AddSetsContext PreAddOneSet()
        {
            var result = new AddSetWithWeakTypeContext();
            // The check and the type list both go by the category Name and
            // ConfigEditorUtility.CurPacType rather than a record set.
            bool isWeakType = RMCBLLFactory.Get_EditorOperations_SingleInstance().IsWeakTypeSetForTopSetInSetMode(this.Name, ConfigEditorUtility.CurPacType);

            if (isWeakType)
            {
                KeyValuePair<string, IList<string>> typesOfSet = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetTypesOfTopSetInSetMode(this.Name, ConfigEditorUtility.CurPacType);
                // A single type gives no choice, so that type is preset.
                if (typesOfSet.Value != null && typesOfSet.Value.Count > 0)
                {
                    IList<string> setTypes = new List<string>();
                    IDictionary<string, string> mapList = new Dictionary<string, string>();
                    foreach (var key in typesOfSet.Value)
                    {
                        string displayName = PacResourceFactory.Instance().GetStringByResourceID(key, null);
                        // A lookup that returns the key itself is taken as a missing resource and
                        // logged as an error, but the key is still listed under that text.
                        if (displayName.Equals(key))
                        {
                            LogManager.GetLogger(LoggerName.RMCLoggerName).Error("SetCategoryWeakTypeTeleport:PreAddSetsContext -> Not found displayname for key", key);
                        }

                        setTypes.Add(displayName);
                        mapList.Add(displayName, key);
                    }

                    result.SetKey = typesOfSet.Key;
                    result.SetTypes = setTypes;
                    // With more than one type none is preselected here; the caller must fill
                    // SelectedSetType before AddOneSet.
                    result.DisplayNameToKeyMapList = mapList;
                    if (setTypes.Count == 1)
                    {
                        result.SelectedSetType = setTypes[0];
                    }
                }
            }

            return result;
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            // A weak type context with the set key, map and selection filled passes the chosen
            // type; otherwise no input is passed.
            AddSetWithWeakTypeContext contextWithType = context as AddSetWithWeakTypeContext;
            var input = new List<KeyValuePair<string, object>>();
            if (contextWithType != null && contextWithType.SetKey != null && contextWithType.DisplayNameToKeyMapList != null && contextWithType.SelectedSetType != null)
            {
                // SelectedSetType must be a key of the map; a name not in it makes the indexer
                // throw before any record is created.
                input.Add(new KeyValuePair<string, object>(contextWithType.SetKey, contextWithType.DisplayNameToKeyMapList[contextWithType.SelectedSetType]));
            }
            IBLDocument blDoc = RMCBLLFactory.Get_EditorOperations_SingleInstance().NewOneTopRecordInSetModeWithInput(this.Name, ConfigEditorUtility.CurPacType, input);
            // The returned document is marked modified before the set model is built from it.
            blDoc.SetModifyFlag();
            Set set = ConfigModelBuilder.BuildTelePortSet(blDoc);

            IRecord rec = ConfigEditorUtility.GetTelePortTopRecord(blDoc);
            // Naming uses the record set of the new top record, with a count of one.
            this.InitAddedSetName(rec.RecSet, 1);
            this.ActiveSet = set;
        }

        /// <summary>
        /// Always reports that multiple sets cannot be pre-added for this category.
        /// </summary>
        public override bool CanPreAddMultipleSets()
        {
            return false;
        }
    }
}
