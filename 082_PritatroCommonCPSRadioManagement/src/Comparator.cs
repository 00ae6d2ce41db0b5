/*
 * Compares two configurations set category by set category, and two radios' view models property
 * by property, adding every difference to one shared CompareResult. CompareConfiguration walks the
 * category pairs built by CompareDataWrapperBuilder and advances CompareProgress once for each
 * pair. Within a category, each set pair is either reported whole or compared field by field.
 * Collection fields recurse back into CompareSetCategory, so nested categories add to the same
 * SetDifference and FieldDifference lists. The view methods pair records by index and compare, as
 * strings, the properties named in a UI column list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class Comparator
    {
        /// <summary>
        /// Fixed per instance and passed to every MVO-default check and to each field result item,
        /// so one Comparator reports under a single MVO setting.
        /// </summary>
        private readonly bool _configWithMVO;

        internal Comparator(bool configWithMVO)
        {
            _configWithMVO = configWithMVO;
        }

        /// <summary>
        /// Progress is reset to the number of category pairs before the loop, and every pair,
        /// skipped or not, advances it once, so the bar reaches 100 after the last pair.
        /// </summary>
        internal void CompareConfiguration(Configuration source, Configuration target, CompareResult compareResult)
        {
            var compareSetCategoryData = CompareDataWrapperBuilder.PrepareSetCategoryData(source, target);
            CompareProgress.Reset(compareSetCategoryData.Count);

            foreach (var wrapper in compareSetCategoryData)
            {
                // The name comes from the source category, or from the target when the source is
                // null; a category named ConventionalPersonality is never compared.
                if ((wrapper.SourceSetCategory?.Name ?? wrapper.TargetSetCategory.Name) == "ConventionalPersonality")
                {
                    CompareProgress.UpdateProgress();
                    continue;
                }

                CompareSetCategory(compareResult, wrapper.SourceSetCategory, wrapper.TargetSetCategory);
                CompareProgress.UpdateProgress();
            }
        }

        private void CompareSetCategory(CompareResult compareResult, SetCategory source, SetCategory target)
        {
            var compareSetData = CompareDataWrapperBuilder.PrepareSetData(source, target);

            #region check set difference

            // Pairs for which ExistMatch() is false are reported whole as set differences, with
            // source and target exactly as the wrapper holds them, and are not compared field by
            // field.
            var addedCompareSet = compareSetData.Where(p => !p.ExistMatch()).ToList();
            foreach (var compareSet in addedCompareSet)
            {
                compareResult.SetDifference.Add(new SetCompareResultItem
                {
                    Source = compareSet.SourceSet,
                    Target = compareSet.TargetSet
                });
            }

            #endregion



            #region check set child difference

            var matchedCompareSet = compareSetData.Where(p => p.ExistMatch()).ToList();

            // Matched pairs failing IsVisibleMatch() become set differences in which each
            // invisible side is replaced by null.
            var matchedInvisibleCompareSetList = matchedCompareSet.Where(p => !p.IsVisibleMatch()).ToList();
            foreach (var matchedInvisibleCompareSet in matchedInvisibleCompareSetList)
            {
                compareResult.SetDifference.Add(new SetCompareResultItem
                {
                    // source is visible, target is invisible
                    // source is invisible, target is visible
                    Source = matchedInvisibleCompareSet.SourceSet.IsVisible ? matchedInvisibleCompareSet.SourceSet : null,
                    Target = matchedInvisibleCompareSet.TargetSet.IsVisible ? matchedInvisibleCompareSet.TargetSet : null
                });
            }

            var matchedVisibleCompareSetList = matchedCompareSet.Where(p => p.IsVisibleMatch()).ToList();

            foreach (var matchedVisibleCompareSet in matchedVisibleCompareSetList)
            {
                if (!matchedVisibleCompareSet.SourceSet.IsVisible && !matchedVisibleCompareSet.TargetSet.IsVisible)
                {
                    continue; // Two matched invisible set don't need display the difference.
                }
                else
                {
                    #region compare set
                    var sourseSet = matchedVisibleCompareSet.SourceSet;
                    var targetSet = matchedVisibleCompareSet.TargetSet;
                    CompareSet(compareResult, sourseSet, targetSet);
                    #endregion
                }
            }
            
            #endregion
        }

        /// <summary>
        /// Every field pair from PrepareFieldData goes through CompareField, including pairs with a
        /// missing side.
        /// </summary>
        private void CompareSet(CompareResult compareResult, Set source, Set target)
        {
            var fieldData = CompareDataWrapperBuilder.PrepareFieldData(source, target);
            foreach (var wrapper in fieldData)
            {
                CompareField(compareResult, wrapper.SourceField, wrapper.TargetField);
            }
        }

        /// <summary>
        /// The checks run in a fixed order: a missing side is reported first, then a visibility
        /// mismatch, then two hidden fields are dropped, and only two visible fields reach the
        /// value or collection step. Example: a visible source and a hidden target give one item
        /// with Target null, and their values are never compared.
        /// </summary>
        private void CompareField(CompareResult compareResult, FieldBase source, FieldBase target)
        {
            if (source == null && target == null)
            {
                return;
            }

            if (source == null || target == null)
            {
                compareResult.AddFieldCompareResultItem(source, target, _configWithMVO);
                return;
            }

            if (source.IsVisible != target.IsVisible)
            {
                var visibleSource = source.IsVisible ? source : null;
                var visibleTarget = target.IsVisible ? target : null;
                compareResult.AddFieldCompareResultItem(visibleSource, visibleTarget, _configWithMVO);
                return;
            }

            if (!source.IsVisible && !target.IsVisible)
            {
                return;
            }

            // Multi-selection lists are tested before collection fields and always take the value
            // comparison.
            if (source is MultiSelectionListEdit)
            {
                CompareFieldValue(compareResult, source, target);
                return;
            }

            // A collection field's own value is not compared; its embedded set category goes
            // through CompareSetCategory, so differences inside it appear as ordinary set and
            // field differences.
            if (source is CollectionField)
            {
                // Range collection only is supported.
                CompareEmbeddedSet(compareResult, source, target);
                return;
            }

            CompareFieldValue(compareResult, source, target);
        }

        /// <summary>
        /// Each side supplies its embedded SetCategory only when it is a CollectionField; otherwise
        /// null is passed for that side.
        /// </summary>
        private void CompareEmbeddedSet(CompareResult compareResult, FieldBase source, FieldBase target)
        {
            var sourceCol = source is CollectionField ? (source as CollectionField).SetCategory : null;
            var targetCol = target is CollectionField ? (target as CollectionField).SetCategory : null;
            CompareSetCategory(compareResult, sourceCol, targetCol);
        }

        /// <summary>
        /// A pair is reported when either side uses the MVO default under a configuration without
        /// MVO, even if the values match, or when != finds the ValueForCompare values different.
        /// Example: with _configWithMVO false and a source that is MVO dynamic and uses its
        /// default, the pair is passed on, and AddFieldCompareResultItem drops it only if the
        /// target also uses the default with an equal ValueForCompare.
        /// </summary>
        private void CompareFieldValue(CompareResult compareResult, FieldBase source, FieldBase target)
        {
            if (source.UsedMVODefaultValue(_configWithMVO)
           || target.UsedMVODefaultValue(_configWithMVO)
           || source.ValueForCompare != target.ValueForCompare)
            {
                compareResult.AddFieldCompareResultItem(source, target, _configWithMVO);
            }
        }

        #region View Difference

        /// <summary>
        /// The two radio objects are compared directly against RadioColumnOnUIInfo; a non-null
        /// source is a RadioBase, so RadioAlias stays eligible here.
        /// </summary>
        internal void CompareRadioBase(RadioBase source, RadioBase target, CompareResult compareResult)
        {
            var resultList = compareResult.RadioViewDifference;

            var uiFieldInfoList = CommonBase.Global.RadioColumnOnUIInfo;

            CompareViewFields(resultList, source, target, uiFieldInfoList);
        }

        internal void CompareDataProfile(
            Server.EntityModel.Radio sourceRadio,
            Server.EntityModel.Radio targetRadio,
            CompareResult compareResult)
        {
            // Data profiles are compared only when at least one radio is an APXRadio; otherwise
            // DataProfileViewDifference is left unchanged.
            if (!(sourceRadio is Server.EntityModel.APXRadio || targetRadio is Server.EntityModel.APXRadio))
            {
                return;
            }

            var sourceViewModelList = ViewModelBuilder.GetDataProfile(sourceRadio);
            var targetViewModelList = ViewModelBuilder.GetDataProfile(targetRadio);
            var resultList = compareResult.DataProfileViewDifference;

            var uiFieldInfoList = CommonBase.Global.DataProfileColumnOnUIInfo;


            CompareViewRecord(resultList, sourceViewModelList, targetViewModelList, uiFieldInfoList);
        }

        internal void CompareSystem(
            Server.EntityModel.Radio sourceRadio,
            Server.EntityModel.Radio targetRadio,
            CompareResult compareResult)
        {
            var sourceViewModelList = ViewModelBuilder.GetSystem(sourceRadio);
            var targetViewModelList = ViewModelBuilder.GetSystem(targetRadio);
            var resultList = compareResult.SystemViewDifference;

            // The Astro system columns are used when either radio is an APXRadio, the PCR columns
            // otherwise.
            var uiFieldInfoList = (sourceRadio is Server.EntityModel.APXRadio
                                || targetRadio is Server.EntityModel.APXRadio)
                ? CommonBase.Global.AstroSystemColumnOnUIInfo
                : CommonBase.Global.PCRSystemColumnOnUIInfo;

            CompareViewRecord(resultList, sourceViewModelList, targetViewModelList, uiFieldInfoList);
        }

        /// <summary>
        /// Records are paired by list position up to the longer list. Example: three source records
        /// and two target records compare indices 0 and 1 property by property, while index 2
        /// yields one item with Target null and empty label, field name and values, marking a
        /// record present on one side only.
        /// </summary>
        private void CompareViewRecord(
            List<ViewCompareResultItem> resultList,
            List<object> sourceRecordList,
            List<object> targetRecordList,
            List<UIFieldInfo> uiFieldInfoList)
        {
            var maxLength = sourceRecordList.Count > targetRecordList.Count ? sourceRecordList.Count : targetRecordList.Count;
            for (var index = 0; index < maxLength; index++)
            {
                object source = sourceRecordList.Count > index ? sourceRecordList[index] : null;
                object target = targetRecordList.Count > index ? targetRecordList[index] : null;

                if (source == null && target == null)
                {
                    continue;
                }

                if (source == null || target == null)
                {
                    resultList.Add(new ViewCompareResultItem
                    {
                        UiLable = string.Empty,
                        FieldName = string.Empty,
                        Source = source,
                        SourceValue = string.Empty,
                        Target = target,
                        TargetValue = string.Empty
                    });
                    continue;
                }

                CompareViewFields(resultList, source, target, uiFieldInfoList);
            }
        }

        private void CompareViewFields(
            List<ViewCompareResultItem> resultList,
            object source,
            object target,
            List<UIFieldInfo> uiFieldInfoList)
        {
            // Properties are read from the source's type, or the target's when the source is null,
            // and the same PropertyInfo reads both objects.
            var currentModelType = source != null ? source.GetType() : target.GetType();

            var propertyInfoList = currentModelType.GetProperties();
            var viewModelDisplayMemers = new List<PropertyInfo>();
            foreach (var propertyInfo in propertyInfoList)
            {

                // These properties, and any whose name contains FlashCode, are never compared.
                if (propertyInfo.Name == "SerialNumber"
                    || propertyInfo.Name == "CodeplugVersion"
                    || propertyInfo.Name == "ModelNumber"
                    || propertyInfo.Name == "ConfigurationName"
                    || propertyInfo.Name.Contains("FlashCode"))
                {
                    continue;
                }

                // RadioAlias is kept only when the source is a RadioBase and is skipped for any
                // other record type.
                if (source is RadioBase || propertyInfo.Name != "RadioAlias")
                {
                    viewModelDisplayMemers.Add(propertyInfo);
                }
            }

            var uiFieldAndViewModelDisplayMemers = new Dictionary<UIFieldInfo, PropertyInfo>();
            // Only UI columns whose FieldName matches a kept property are compared; each
            // UIFieldInfo must occur once in the list, because Dictionary.Add throws on a repeated
            // key.
            foreach (var uiFieldInfo in uiFieldInfoList)
            {
                var propertyInfo = viewModelDisplayMemers.FirstOrDefault(p => p.Name == uiFieldInfo.FieldName);
                if (propertyInfo != default(PropertyInfo))
                {
                    uiFieldAndViewModelDisplayMemers.Add(uiFieldInfo, propertyInfo);
                }
            }

            foreach (var uiFieldAndPropertyInfo in uiFieldAndViewModelDisplayMemers)
            {
                var uiFieldInfo = uiFieldAndPropertyInfo.Key;
                var propertyInfo = uiFieldAndPropertyInfo.Value;

                var sourceModelFiledValue = source == null ? null : propertyInfo.GetValue(source, null);
                var targetModelFiledValue = target == null ? null : propertyInfo.GetValue(target, null);

                if (sourceModelFiledValue == null && targetModelFiledValue == null)
                {
                    continue;
                }

                // Values are compared as strings with null read as empty, so null and an empty
                // string count as equal. Example: source 5 and target null give "5" against "" and
                // one item carrying the column's UiLable.
                var sourceValue = sourceModelFiledValue == null ? string.Empty : sourceModelFiledValue.ToString();
                var targetValue = targetModelFiledValue == null ? string.Empty : targetModelFiledValue.ToString();

                if (sourceValue != targetValue)
                {
                    resultList.Add(new ViewCompareResultItem()
                    {
                        UiLable = uiFieldInfo.UiLable,
                        FieldName = propertyInfo.Name,
                        Source = source,
                        SourceValue = sourceValue,
                        Target = target,
                        TargetValue = targetValue,
                    });
                }
            }
        }

        #endregion
    }
}
