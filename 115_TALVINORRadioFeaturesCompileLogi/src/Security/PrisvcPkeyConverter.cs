/*
 * Packs PRISVC_PKEY from the sibling PRISVC_PKEYIND index through the inherited GUI2CP mapping.
 * Unpack does nothing here, because BasicprivacykeyConverter fills the index from this field's CP
 * value.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("Security",
                      "PRISVC_PKEY",
                      (ProductFamily)8326,
                      "")]
    public class PrisvcPkeyConverter : PrisvcPkeyindConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField privacyField = dlField.Cast<IIntegerField>();
            IIntegerField indexField = privacyField.GetSiblingNotNull<IIntegerField>("PRISVC_PKEYIND");
            privacyField.CPValue = GUI2CP(indexField.Value);
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
