/*
 * Converts ENHPRI_PKEY between GUI and CP string forms, controlled by RC_PRVCYSVCTP in the first
 * Security record. When that type is not ENHPRVCY, pack writes the field's default instead of its
 * value. Under ENHPRVCY, "∅" packs as a fixed all-F string, and any other text goes through the
 * base pack.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("EnhancedPrivacyKeys",
                      "ENHPRI_PKEY",
                      (ProductFamily)11958,
                      "")]
    public class EnhpriPkeyConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField strField = dlField.Cast<IStrField>();
            IListField typeField = dlField.GetRecSetOfTopLevel("Security")[0].GetFieldNotNull<IListField>("RC_PRVCYSVCTP");
            if (typeField.Value != TALVINOR.RadioFeatures.Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                strField.CPValue = strField.Default;
            }
            else if (strField.Value.Equals("∅"))
            {
                base.Pack(strField, "FFFFFFFFFF");
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            IListField typeField = dlField.GetRecSetOfTopLevel("Security")[0].GetFieldNotNull<IListField>("RC_PRVCYSVCTP");
            base.UnPack(dlField);
            IStrField strField = dlField.Cast<IStrField>();
            // Leading zeros are stripped first. Then, under ENHPRVCY, the shown value becomes "∅"
            // whatever the key was, even one that trims to empty. For other types, the trimmed
            // text is kept.
            strField.Value = strField.Value.TrimStart('0');
            if (typeField.Value == TALVINOR.RadioFeatures.Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                strField.Value = "∅";
            }
        }
    }
}
