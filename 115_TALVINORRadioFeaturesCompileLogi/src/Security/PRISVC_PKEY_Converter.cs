/*
 * Packs the PRISVC_PKEY field from the index held in its sibling PRISVC_PKEYIND, using the
 * inherited table; UnPack leaves the field untouched.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("Security", "PRISVC_PKEY", ProductFamily.MCORE, "")]
    public class PRISVC_PKEY_Converter : PRISVC_PKEYIND_Converter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField Field1 = ConvertTo<IIntegerField>(dlField);

            IIntegerField Field2 = ConvertTo<IIntegerField>(((INode)dlField).GetSibling("PRISVC_PKEYIND") as IField);

            // Example: a sibling index of 2 packs 58112 into this field, and an index with no
            // table entry throws.
            Field1.CPValue = GUI2CP(Field2.Value);
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
