/*
 * Overrides packing of the IDM4500 RC_SUBSCRIBERID field. In CPS mode, its CPValue comes from the
 * base PackField applied to RC_SUBSCRIBERID_CPS in the first GeneralSettings record; otherwise the
 * inherited Pack runs unchanged.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RC_SUBSCRIBERID", ProductFamily.IDM4500)]
    public class RC_SUBSCRIBER_ID_Converter : Integer2BcdStringConverter
    {   public override void Pack(IField dlField)
        {   if(BLLContext.DefaultContext.IsCpsMode())
            {
                var cpsField = ((dlField as INodePath).GetRecSetOfTopLevel("GeneralSettings")[0].GetChild("RC_SUBSCRIBERID_CPS")) as IField;
                var field = dlField as IIntegerField;
                // Both the sibling lookup and the integer cast must succeed. A missing _CPS field
                // or a non-integer target ends in an exception naming the field.
                if (cpsField != null && field != null)
                {
                    field.CPValue = base.PackField(cpsField);
                }
                else
                {
                    throw new Exception("incorrect type : " + dlField.FullName);
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
