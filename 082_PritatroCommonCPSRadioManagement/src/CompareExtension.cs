/*
 * Extension helpers for the comparison: a test for fields using the MVO default, the filter that
 * decides whether a field difference is recorded, and a step that copies a finished result and
 * both aliases into the summary context.
 */
using BL.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BLRelationShipType = Pritatro.CommonCPS.Server.CommonDBConstants.RelationShipType;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal static class CompareExtension
    {
        /// <summary>
        /// True only when the configuration is without MVO and the field is both MVO dynamic and
        /// set to use its MVO default; with configWithMVO true it is always false.
        /// </summary>
        internal static bool UsedMVODefaultValue(this FieldBase self, bool configWithMVO)
        {
            return !configWithMVO && (self.IsMVODynamic && self.UseMVODefault);
        }

        /// <summary>
        /// The converter returns the collection view and gives the total item count through the out
        /// parameter, which becomes ResultsCount.
        /// </summary>
        internal static void SetCompareResultToContext(this CompareResultSummariesContext context, CompareResult compareResult, string sourceAlias, string targetAlias)
        {
            int totalCount;
            context.CompareResults = ComapreResultConverter.ToCollectionView(compareResult, out totalCount);
            context.ResultsCount = totalCount;

            context.SourceDataAlias = sourceAlias;
            context.TargetDataAlias = targetAlias;
        }

        /// <summary>
        /// A difference is dropped when the source is a common field, when both sides use the MVO
        /// default with equal ValueForCompare, or when both sides reference records whose sets have
        /// relationship type NONE or hold only common fields; anything else becomes a
        /// FieldCompareResultItem. Only the source's node name is checked for the common-field
        /// rule.
        /// </summary>
        internal static void AddFieldCompareResultItem(this CompareResult compareResult, FieldBase source,FieldBase target, bool configWithMVO)
        {
            if (source != null && source.Node != null && SetCommonFieldConst.IsCommonField(source.Node.Name))
            {
                return;
            }

            if (source != null && source.UsedMVODefaultValue(configWithMVO) && target != null && target.UsedMVODefaultValue(configWithMVO) && source.ValueForCompare == target.ValueForCompare)
            {
                return;
            }

            if (source != null && source.Node != null && source.Node is BL.Core.Interface.IRefField && (source.Node as BL.Core.Interface.IRefField).SelRecord != null &&
                target != null && target.Node != null && target.Node is BL.Core.Interface.IRefField && (target.Node as BL.Core.Interface.IRefField).SelRecord != null)
            {
                BL.Core.Interface.IRefField sourceRefField = source.Node as BL.Core.Interface.IRefField;
                BL.Core.Interface.IRefField targetRefField = target.Node as BL.Core.Interface.IRefField;
                BLRelationShipType sourceRelationShipType = ConfigEditorUtility.GetSetRelationShipType(sourceRefField.SelRecord.RecSet.Name);
                BLRelationShipType targetRelationShipType = ConfigEditorUtility.GetSetRelationShipType(targetRefField.SelRecord.RecSet.Name);
                if (sourceRelationShipType == BLRelationShipType.NONE && targetRelationShipType == BLRelationShipType.NONE)
                {
                    //we regard the field with None value irrelative field, we don't show the irrelative field difference.
                    return;
                }
                // The first test needs both answers equal and the second needs the source's to be
                // true, so together they mean both referenced records hold only common fields.
                if (CheckSetIfOnlyContainsCommonFields(sourceRefField.SelRecord) == CheckSetIfOnlyContainsCommonFields(targetRefField.SelRecord)
                    && CheckSetIfOnlyContainsCommonFields(sourceRefField.SelRecord) == true)
                {
                    //if all the reference set only contains common fields, then we regard this field is not valid, so skip it.
                    return;
                }
            }

            var result = new FieldCompareResultItem(source, target, configWithMVO);
            compareResult.FieldDifference.Add(result);
        }

        /// <summary>
        /// Children that are not IField are ignored, so a record with no field children at all
        /// counts as holding only common fields.
        /// </summary>
        private static bool CheckSetIfOnlyContainsCommonFields(BL.Core.Interface.IRecord set)
        {
            foreach (var child in set.Children)
            {
                if (child is BL.Core.Interface.IField && !SetCommonFieldConst.IsCommonField(child.Name))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
