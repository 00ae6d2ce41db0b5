/*
 * Shared packing logic for the CP_USELD list field. Pack writes ON only when CP_PERSTYPE is analog
 * conventional, SELECT5 or DGTLCONV6PT25, the utility reports the transmit and receive fields
 * matched, and the scan/roam reference does not point to a roam list; every other case writes OFF.
 * UnPack decodes normally for those same three personality types and forces the OFF display value
 * otherwise.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    public class CP_USELD_Base_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField cp_useLDField = ConvertTo<IListField>(dlField);
            IListField cp_persType = dlField.GetSibling("CP_PERSTYPE") as IListField;

            //ANLGCONV and SELECT5 and DGTLCONV6PT25
            if (cp_persType.Value == CP_PERSTYPE_Lov.ANLGCONV.Key ||
                cp_persType.Value == CP_PERSTYPE_Lov.SELECT5.Key ||
                cp_persType.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                if (FieldValueRelatedUtil.IsTxRxFieldsMatched_ParMat(dlField))
                {
                    IRefField cp_scnRoamListIt = dlField.GetSibling("CP_SCNROAMLISTIT") as IRefField;
                    // A reference of any set type other than "RoamList", including a null type,
                    // selects ON.
                    if (cp_scnRoamListIt.CurReferSetType != "RoamList")
                        Pack(cp_useLDField, CP_USELD_Lov.ON.Key);
                    else
                    {
                        Pack(cp_useLDField, CP_USELD_Lov.OFF.Key);
                    }
                }
                else
                {
                    Pack(cp_useLDField, CP_USELD_Lov.OFF.Key);
                }
            }
            else
            {
                Pack(cp_useLDField, CP_USELD_Lov.OFF.Key);
            }
        }

        public override void UnPack(IField dlField)
        {
            IListField cp_useLDField = ConvertTo<IListField>(dlField);
            IField cp_persTypeField = dlField.GetSibling("CP_PERSTYPE") as IListField;
            // UnPack compares the sibling's raw CPValue as an integer against the Lov numeric
            // values, whereas Pack compares string keys.
            int cp_perstypeValue = Convert.ToInt32(cp_persTypeField.CPValue, NumberFormatInfo.InvariantInfo);

            if ((cp_perstypeValue == CP_PERSTYPE_Lov.ANLGCONV.Value ||
             cp_perstypeValue == CP_PERSTYPE_Lov.SELECT5.Value ||
             cp_perstypeValue == CP_PERSTYPE_Lov.DGTLCONV6PT25.Value))
            {
                base.UnPack(dlField);
                return;
            }
            // Finds the display string whose CP value equals OFF's value and stores it, so other
            // personality types always read back as OFF.
            cp_useLDField.Value = cp_useLDField.ValueChoiceMap.FindStringValueByCPValue(CP_USELD_Lov.OFF.Value.Value);  
        }
    }
}
