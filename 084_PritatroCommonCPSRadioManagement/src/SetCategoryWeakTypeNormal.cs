/*
 * Adds sets to a set category whose records may carry a weak type field, for both single and
 * multiple adds. PreAddOneSet and PreAddMultipleSets first check the pool limits. When the record
 * set names a weak type field, they turn the available type keys into display names and build a
 * context with a map back to the keys, with the first name preselected. AddRecords or
 * AddMultipleSets then read that context and pass the chosen key as input to the editor operations
 * for each new record. AddMultipleSets also refreshes the category and moves the active set
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RMCBLL;
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Normal set category with weak type handling added on top of SetCategorNormal; the offered
    /// types come from GetAvaWeakTypeList, which subclasses may override.
    /// </summary>
    class SetCategoryWeakTypeNormal : SetCategorNormal
    {
        #region Constructor
        public SetCategoryWeakTypeNormal(IRecSet recSet)
            : base(recSet)
        {
        }
        #endregion

        #region Public Members

        public override AddSetsContext PreAddOneSet()
        {
            List<CPSMessage> messages;
            // The add is refused only when both checks fail: the category is not a single instance
            // at its maximum, and the pool has no room for one more set. messages is read only in
            // that branch, where CanAddSetForMaxPoolNumber has run and assigned it.
            if (!(ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this) || ConfigEditorUtility.CanAddSetForMaxPoolNumber(this.RecSet, 1, out messages)))
            {
                string message = ConfigEditorUtility.GenerateErrorInfo(messages, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ReachedMaxAddSetWithPool, new[] { this.UIName, message }));
            }
            else
            {
                var result = new AddSetWithWeakTypeContext();
                // A null or empty WeakTypeFieldName leaves the context with no types, so the later
                // add passes an empty input list.
                bool isWeakType = !string.IsNullOrEmpty(this.RecSet.WeakTypeFieldName);
                if (isWeakType)
                {
                    KeyValuePair<string, IList<string>> typesOfSet = GetAvaWeakTypeList();
                    // A null or empty type list also leaves the map null, which the add methods
                    // treat as untyped.
                    if (typesOfSet.Value != null && typesOfSet.Value.Any())
                    {
                        IList<string> setTypes = new List<string>();
                        IDictionary<string, string> mapList = new Dictionary<string, string>();
                        // Each key is resolved to its display name, e.g. keys k1, k2 resolving to
                        // d1, d2 give SetTypes [d1, d2] and the map d1→k1, d2→k2. Two keys
                        // resolving to the same display name make Dictionary.Add throw
                        // ArgumentException.
                        foreach (var key in typesOfSet.Value)
                        {
                            string displayName = PacResourceFactory.Instance().GetStringByResourceID(key, null);
                            LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:PreAddSetsContext", string.Format(CultureInfo.InvariantCulture, "Log: key '{0}', display name '{1}'", key, displayName));
                            setTypes.Add(displayName);
                            mapList.Add(displayName, key);
                        }

                        // The pair's key becomes the field name under which the selected type key
                        // is passed when records are added.
                        result.SetKey = typesOfSet.Key;
                        result.SetTypes = setTypes;
                        // The first display name is preselected, so an add without a user choice
                        // still has a valid map lookup.
                        result.SelectedSetType = setTypes[0];
                        result.DisplayNameToKeyMapList = mapList;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same limit check and type list as PreAddOneSet, but the context also records IsWeakType,
        /// the originating category and a default count.
        /// </summary>
        public override AddSetsContext PreAddMultipleSets()
        {
            List<CPSMessage> messages;
            if (!(ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this) || ConfigEditorUtility.CanAddSetForMaxPoolNumber(this.RecSet, 1, out messages)))
            {
                string message = ConfigEditorUtility.GenerateErrorInfo(messages, 999);
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ReachedMaxAddSetWithPool, new[] { this.UIName, message }));
            }
            else
            {
                var result = new AddMultipleSetsContext();
                result.IsWeakType = !string.IsNullOrEmpty(this.RecSet.WeakTypeFieldName);
                if (result.IsWeakType)
                {
                    KeyValuePair<string, IList<string>> typesOfSet = GetAvaWeakTypeList();
                    if (typesOfSet.Value != null && typesOfSet.Value.Any())
                    {
                        IList<string> setTypes = new List<string>();
                        IDictionary<string, string> mapList = new Dictionary<string, string>();
                        foreach (var key in typesOfSet.Value)
                        {
                            string displayName = PacResourceFactory.Instance().GetStringByResourceID(key, null);
                            LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:PreAddSetsContext", string.Format(CultureInfo.InvariantCulture, "Log: key '{0}', displayname {1}", key, displayName));
                            setTypes.Add(displayName);
                            mapList.Add(displayName, key);
                        }
                        result.SetKey = typesOfSet.Key;
                        result.SetTypes = setTypes;
                        result.SelectedSetType = setTypes[0];
                        result.DisplayNameToKeyMapList = mapList;
                        result.OriginalSetCategory = this;
                    }
                }
                // Threshold and count both default to 1, and OriginalSetCategory is set here as
                // well so it is filled even without a type list.
                int tempNumber = 1;
                result.OriginalSetCategory = this;
                result.AddMultipelSetsThreshold = tempNumber;
                result.AddSetsNumber = tempNumber;
                return result;
            }
        }

        public override int AddMultipleSets(AddMultipleSetsContext context)
        {
            int ret = 0;
            //save current selected set
            Set selectedSet = this.ActiveSet;
            // A missing or non-positive count adds nothing but still refreshes and activates the
            // last set below, returning 0.
            if (context.AddSetsNumber.HasValue && context.AddSetsNumber.Value > 0)
            {
                this.RecSet.Document.SetModifyFlag();
                try
                {
                    for (int i = 0; i < context.AddSetsNumber.Value; i++)
                    {
                        try
                        {
                            // With a map, each record gets SetKey set to the key mapped from
                            // SelectedSetType; a name missing from the map throws inside this try
                            // and ends the loop.
                            RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(this.RecSet, context.DisplayNameToKeyMapList == null ? new List<KeyValuePair<string, object>>() : new List<KeyValuePair<string, object>>() { new KeyValuePair<string, object>(context.SetKey, context.DisplayNameToKeyMapList[context.SelectedSetType]) });
                            ret++;
                        }
                        catch
                        {
                            // A failed add stops the loop without rethrowing, so ret counts only
                            // records actually added; e.g. 5 requested with the third failing
                            // returns 2.
                            break;
                        }
                    }
                    // New records are named from the count actually added, not the count
                    // requested.
                    this.InitAddedSetName(this.RecSet, ret);
                }
                catch (CommonException)
                {
                    // Failures outside the per-record try reload the category and restore the set
                    // that was active before; a CommonException propagates as is, any other
                    // becomes an unexpected-error exception.
                    this.Refresh(false);
                    this.ActiveSet = selectedSet;
                    throw;
                }
                catch (Exception)
                {
                    this.Refresh(false);
                    this.ActiveSet = selectedSet;
                    throw new LegacyCommonException(CommonErrorCode.UnexpectedError, Resources.RMC_Title_AddSet);
                }
            }

            this.Refresh(false);
            // After a normal run the last set in Sets becomes active.
            this.ActiveSet = this.Sets.Last();
            return ret;
        }

        #endregion Public Members

        #region Virtual Methods

        /// <summary>
        /// Adds SetCount records with the same typed input as AddMultipleSets, but the document is
        /// marked modified before each record and any failure propagates at once. The context is
        /// read as an AddSetWithWeakTypeContext.
        /// </summary>
        protected override void AddRecords(AddSetsContext context)
        {
            AddSetWithWeakTypeContext contextWithType = context as AddSetWithWeakTypeContext;

            if (contextWithType.SetCount > 0)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:AddSet -> SetKey '{0}' missed in contextWithType.DisplayNameToKeyMapList.", contextWithType.SetKey);
                LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:AddSet -> SelectedSetType '{0}' missed in contextWithType.DisplayNameToKeyMapList.", contextWithType.SelectedSetType);
                if (contextWithType.DisplayNameToKeyMapList != null)
                foreach (var key in contextWithType.DisplayNameToKeyMapList.Keys)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("SetCategoryWeakTypeNormal:AddSet", string.Format(CultureInfo.InvariantCulture, "key '{0}' value '{1}' in contextWithType.DisplayNameToKeyMapList.", key, contextWithType.DisplayNameToKeyMapList[key]));
                }

                for (int i = 0; i < contextWithType.SetCount; i++)
                {
                    this.RecSet.Document.SetModifyFlag();
                    RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(this.RecSet, contextWithType.DisplayNameToKeyMapList == null ? new List<KeyValuePair<string, object>>() : new List<KeyValuePair<string, object>>() { new KeyValuePair<string, object>(contextWithType.SetKey, contextWithType.DisplayNameToKeyMapList[contextWithType.SelectedSetType]) });
                }
            }
        }
        #endregion Virtual Methods
        #region Protect Methods
        /// <summary>
        /// Returns the record set's type field name and its allowed type keys from the editor
        /// operations; both pre-add methods build their lists from this.
        /// </summary>
        protected virtual KeyValuePair<string, IList<string>> GetAvaWeakTypeList()
        {
            KeyValuePair<string, IList<string>> typesOfSet = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetTypesOfSet(this.RecSet);
            return typesOfSet;
        }
        #endregion
    }
}
