/*
 * Fills the Security field PRISVC_PKEYIND on unpack from its sibling PRISVC_PKEY, using the
 * inherited index table; Pack does nothing.
 */
using System;
using System.Globalization;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("Security", "PRISVC_PKEYIND", ProductFamily.MCORE, "" )]
    public class BasicPrivacyKey_Converter : PRISVC_PKEYIND_Converter
    {
        public BasicPrivacyKey_Converter() : base()
        {
            checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
            //get values
            IIntegerField Field1 = ConvertTo<IIntegerField>(dlField);

            // Reads the sibling's CPValue, not this field's own; when that CPValue is null, Value
            // is left as it was.
            IIntegerField Field2 = ConvertTo<IIntegerField>(((INode)dlField).GetSibling("PRISVC_PKEY") as IField);

            //handle the value
            if (Field2.CPValue != null)
            {
                // Example: a sibling CPValue of 7936 sets Value to 1, and a number missing from
                // the table throws.
                Field1.Value = CP2GUI(Convert.ToInt32(Field2.CPValue, NumberFormatInfo.InvariantInfo));
            }
        }
    }
}
