/*
 * Derives the scan/roam list choice on unpack from whichever sibling list reference is set. It
 * prefers CP_STSRCHLSTIT, then CP_SCANPERSLISTIT, and falls back to NONE. Pack writes nothing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_SCNROAMLISTIT", ProductFamily.ACROPOLIS | ProductFamily.APX_SERIES)]
    public class ScanRoamlistConverter : BLRefFieldConverter
    {
        public ScanRoamlistConverter()
        {
            // UnPack reads only its siblings' values, never this field's own CPValue, so the base
            // check on it is switched off.
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
            IRefField scanList = dlField.GetSibling<IRefField>("CP_STSRCHLSTIT");
            IRefField scanPers = dlField.GetSibling<IRefField>("CP_SCANPERSLISTIT");
            IRefField refField = dlField.Cast<IRefField>();
            // A sibling counts only when it exists and holds a real reference rather than a
            // prepend value.
            if (scanList != null && !scanList.IsValuePrepend)
            {
                refField.Value = this.GetBLValueOfOtherField(scanList) as string;
            }
            else if (scanPers != null && !scanPers.IsValuePrepend)
            {
                refField.Value = this.GetBLValueOfOtherField(scanPers) as string;
            }
            else
            {
                refField.Value = CP_SCNROAMLISTIT_Lov.NONE.Key;
            }
        }
    }
}
