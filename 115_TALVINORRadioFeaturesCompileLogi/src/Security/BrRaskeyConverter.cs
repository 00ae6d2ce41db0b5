/*
 * Packs BR_RASKEY as a hash of the sibling RASDATA_RASKEY text, computed by
 * CompileUtility.GetHashValue. The BR_RASMODE field of the first Security record decides which
 * text is hashed: when RAS is disabled, the key field's default is used; otherwise its current
 * value is used.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("RASKeys",
                      "BR_RASKEY",
                      (ProductFamily)48,
                      "")]
    public class BrRaskeyConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField strField = dlField.GetSiblingNotNull<IStrField>("RASDATA_RASKEY");


            IListField rasModeField = dlField.GetRecSetOfTopLevel("Security")[0].GetFieldNotNull<IListField>("BR_RASMODE");
            // Reads record 0 of the top-level Security record set, so that set must hold at least
            // one record.
            if (rasModeField.Value == TALVINOR.RadioFeatures.Consts.BR_RASMODE_Lov.STR_DISABLED.Key)
            {
                dlField.CPValue = CompileUtility.GetHashValue(strField.Default);
            }
            else
            {
                // A value of "∅" is packed as a fixed number instead of a hash of the text.
                if (strField.Value.Equals("∅"))
                {
                    dlField.CPValue = 72057594037927935UL;
                }
                else
                {
                    dlField.CPValue = CompileUtility.GetHashValue(strField.Value);
                }
            }
        }
    }
}
