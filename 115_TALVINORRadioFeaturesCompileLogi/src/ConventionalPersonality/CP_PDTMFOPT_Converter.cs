/*
 * Maps the integer fields CP_PDTMFOPT and CP_AUTOACCDSEL to the record number chosen in the
 * sibling reference CP_ANSYSITEM, with 255 standing for a prepended choice. Both directions read
 * that sibling rather than the field's own value. Pack reads its current selection, and UnPack
 * reads the ReferenceValue it holds as its codeplug value.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_PDTMFOPT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LST_RDU)]
    [BLValueConverter("ConventionalPersonality", "CP_AUTOACCDSEL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LST_RDU)]
    public class CP_PDTMFOPT_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField intField = this.ConvertTo<IIntegerField>(dlField);
            IRefField refField = dlField.GetSibling("CP_ANSYSITEM") as IRefField;

            if (refField.IsValuePrepend)
            {
                intField.CPValue = 255;
            }
            else
            {
                // The selected record's RecNum becomes the codeplug value, so record 3 stores 3.
                intField.CPValue = refField.SelRecord.RecNum;

            }

        }
        public override void UnPack(IField dlField)
        {
            // A field of any other type is rejected with the exception below rather than left
            // unchanged.
            IIntegerField intField = dlField as IIntegerField;
            if (intField != null)
            {
                ReferenceValue realValue = ((dlField.GetSibling("CP_ANSYSITEM") as IRefField).CPValue as ReferenceValue);

                if (realValue.IsPrependValue)
                {
                    intField.Value = 255;
                }
                else
                {
                    intField.Value = realValue.ReferRecord.RecNum;
                }
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }
}
