/*
 * Gates the indoor location anchor list on the indoor location enable flag. Both methods read the
 * first record of the top-level indoor locations set and return that flag. Adding, deleting and
 * editing the anchor alias and UUID are therefore allowed only while the flag is true.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.IndoorLocationsListItems
{
    [ConstraintSettingClassAttribute(ClassName.IndoorLocationsListItems, ConstraintLevel.External)]
    public static class IndoorLocationsListItems_External
    {
        /// <summary>
        /// Control display
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.AddPrecheck, PortType.RecSet)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORALIAS)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID)]
        [ReferSetAttribute(ConstConstraint.Tables.IndoorLocations)]
        public static bool CanAddEditable(INode self)
        {
            var ret = false;
            // One method serves as the add precheck for the record set and as the editable check
            // for the alias and UUID fields. The enable field is looked up by its string name, not
            // by a ConstConstraint id.
            var Record= self.GetRecSetOfTopLevel(ConstConstraint.Tables.IndoorLocations)[0];
            IBoolField indoorLocationEnable = Record.GetField("INDOORLOCATIONDLH_INDOORLOCATIONENABLE") as IBoolField;
            if (indoorLocationEnable.Value)
            {
                ret = true;
            }
            return ret;
        }


        /// <summary>
        /// disable "delete" operation when INDOORLOCATIONDLH_INDOORLOCATIONENABLE is false
        /// </summary>
        /// <param name="self"></param>
        /// <param name="delRecord"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.DelPrecheck, PortType.RecSet)]
        [ReferSetAttribute(ConstConstraint.Tables.IndoorLocations)]
        public static bool IndoorLocationItems_Del_Precheck(INode self, IRecord delRecord)
        {
            var ret = false;
            // Same lookup as CanAddEditable, and the record being deleted does not affect the
            // result.
            var Record = self.GetRecSetOfTopLevel(ConstConstraint.Tables.IndoorLocations)[0];
            IBoolField indoorLocationEnable = Record.GetField("INDOORLOCATIONDLH_INDOORLOCATIONENABLE") as IBoolField;
            if (indoorLocationEnable.Value)
            {
                ret = true;
            }
            return ret;
        }
    }
}
