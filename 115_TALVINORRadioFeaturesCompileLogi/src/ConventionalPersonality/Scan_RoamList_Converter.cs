/*
 * Rebuilds the combined scan/roam list reference CP_SCNROAMLISTIT from the two references it is
 * split into, CP_STSRCHLSTIT and CP_SCANPERSLISTIT, whose own converters pack it. Pack is empty
 * and the own-value check is off because this field stores no codeplug value of its own.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SCNROAMLISTIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Subscriber | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class Scan_RoamList_Converter : BLRefFieldConverter
    {
        public Scan_RoamList_Converter() 
        {
            this.checkCPValueForUnpack = false;
        }
        public override void Pack(IField dlField) { }

        public override void UnPack(IField dlField)
        {
            IRefField stsrchlstItem = dlField.GetSibling("CP_STSRCHLSTIT") as IRefField;
            IRefField scanPersListItem = dlField.GetSibling("CP_SCANPERSLISTIT") as IRefField;
            IRefField thisField = dlField as IRefField;
            // The roam list wins when both siblings hold a real record. A missing sibling or a
            // prepended value falls through to the next choice, and the none key is used last.
            if (stsrchlstItem != null && !stsrchlstItem.IsValuePrepend)
            {
                // The other field's value is taken only if it is a string; anything else becomes
                // null.
                thisField.Value = base.GetBLValueOfOtherField(stsrchlstItem) as String;
            }
            else if (scanPersListItem != null && !scanPersListItem.IsValuePrepend)
            {
                thisField.Value = base.GetBLValueOfOtherField(scanPersListItem) as String;
            }
            else
            {
                thisField.Value = CP_SCNROAMLISTIT_Lov.NONE.Key;
            }
        }
    }
}
