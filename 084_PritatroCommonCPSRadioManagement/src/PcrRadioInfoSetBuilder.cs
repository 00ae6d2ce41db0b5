/*
 * Builds the PCR radio-information set. It supplies that category's name and appends four model
 * fields taken from the first record of the VirtualRadioModel child set, which belongs to the
 * first configuration record. Both record sets must have at least one record, or the [0] lookups
 * fail.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class PcrRadioInfoSetBuilder : RadioInfoSetBuilder
    {
        protected override string SetCategoryName
        {
            get
            {
                return ConfigEditorConst.PCRRadioInformation;
            }
        }

        protected override void AddExtFields(IRecSet configRecSet, FieldCollection fields)
        {
            IRecSet virtualRadioModel = configRecSet[0].SetsCollection["VirtualRadioModel"] as IRecSet;
            // Fields are added in this order, which is the order they take in the collection.
            AddField(virtualRadioModel[0]["RS_MODELNUM"], fields);
            AddField(virtualRadioModel[0]["RS_TANAPANUM"], fields);
            AddField(virtualRadioModel[0]["ModelType"], fields);
            AddField(virtualRadioModel[0]["RS_RGNID"], fields);
        }
    }
}
