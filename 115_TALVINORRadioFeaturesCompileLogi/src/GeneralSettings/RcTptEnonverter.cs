/*
 * Packs the RC_TPTEN flag from its sibling RC_GUITPT choice: NONE or ANALOGCHOICE gives false, and
 * any other choice gives true. The converter is pack-only.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Pack CP value for RC_TPTEN based on RC_GUITPT value
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.RC_TPTEN, ProductFamily.V, "")]
    public class RcTptEnonverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IListField rcGuitptField = dlField.GetSiblingNotNull<IListField>(EntityFields.RC_GUITPT);
            // The test lists only the false cases, so every other key of RC_GUITPT packs as true.
            if (rcGuitptField.Value == RC_GUITPT_Lov.NONE.Key 
                || rcGuitptField.Value == RC_GUITPT_Lov.ANALOGCHOICE.Key )
            {
                dlField.Cast<IBoolField>().CPValue = false;
            }
            else
            {
                dlField.Cast<IBoolField>().CPValue = true;
            }
        }
    }
}
