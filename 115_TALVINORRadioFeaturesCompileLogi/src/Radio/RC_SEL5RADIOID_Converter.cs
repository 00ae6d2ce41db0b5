/*
 * Converts the eight PRO9500 RC_SEL5RADIOID fields between a stored integer and a hex string, with
 * 255 standing for an empty value in both directions. Unpack writes the hex text into the field's
 * Value. Pack fills CPValue either from the field itself or, in CPS mode, from the matching _CPS
 * field in the first GeneralSettings record.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// One class is registered under eight field names, and the switch in Pack knows only these
    /// eight.
    /// </summary>
    [BLValueConverter("Radios", "RC_SEL5RADIOID0", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID1", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID2", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID3", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID4", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID5", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID6", ProductFamily.PRO9500)]
    [BLValueConverter("Radios", "RC_SEL5RADIOID7", ProductFamily.PRO9500)]
    public class RC_SEL5RADIOID_Converter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            (dlField as IStrField).Value = UnpackField(dlField);
        }

        public string UnpackField(IField dlField)
        {
            var field = dlField as IStrField;
            // 255 becomes an empty string. Any other number is written as uppercase hex without
            // padding, so 10 gives "A" and 31 gives "1F".
            return (Convert.ToInt32(field.CPValue, NumberFormatInfo.InvariantInfo) == 255) ? string.Empty :
                                Convert.ToInt32(field.CPValue, NumberFormatInfo.InvariantInfo).ToString("X", NumberFormatInfo.InvariantInfo);
        }     

        public override void Pack(IField dlField)
        {
            var field = dlField as IStrField;
            if(BLLContext.DefaultContext.IsCpsMode())
            {
                string cpsFieldName = string.Empty;
                // Maps each registered name to its _CPS counterpart. Any other name throws, so
                // adding a registration above also needs a new case here.
                switch (dlField.Name)
                {
                    case "RC_SEL5RADIOID0":
                        cpsFieldName = "RC_SEL5RADIOID0_CPS";
                        break;
                    case "RC_SEL5RADIOID1":
                        cpsFieldName = "RC_SEL5RADIOID1_CPS";
                        break;
                    case "RC_SEL5RADIOID2":
                        cpsFieldName = "RC_SEL5RADIOID2_CPS";
                        break;
                    case "RC_SEL5RADIOID3":
                        cpsFieldName = "RC_SEL5RADIOID3_CPS";
                        break;
                    case "RC_SEL5RADIOID4":
                        cpsFieldName = "RC_SEL5RADIOID4_CPS";
                        break;
                    case "RC_SEL5RADIOID5":
                        cpsFieldName = "RC_SEL5RADIOID5_CPS";
                        break;
                    case "RC_SEL5RADIOID6":
                        cpsFieldName = "RC_SEL5RADIOID6_CPS";
                        break;
                    case "RC_SEL5RADIOID7":
                        cpsFieldName = "RC_SEL5RADIOID7_CPS";
                        break;
                    default:
                        throw new Exception("Unhandled Field : "+dlField.FullName);
                }
                // Reads the counterpart from the first record of the top-level GeneralSettings set
                // and packs its Value into this field's CPValue.
                var cpsField =((dlField as INodePath).GetRecSetOfTopLevel("GeneralSettings")[0].GetChild(cpsFieldName)) as IField;
                field.CPValue = PackField(cpsField);
            }
            else
            {
                field.CPValue = PackField(dlField);
            }
        }
        public int PackField(IField dlField)
        {
            var field = dlField as IStrField;
            // Null or empty text stores 255. Otherwise the text is parsed as hex into a byte, so
            // "1F" gives 31, "FF" also gives 255 (which UnpackField turns back into empty), and
            // text above FF throws OverflowException.
            return (String.IsNullOrEmpty(field.Value) ? 255 : Convert.ToByte(field.Value, 16));
        }
    }
}
