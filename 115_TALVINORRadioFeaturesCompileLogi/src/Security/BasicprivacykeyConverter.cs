/*
 * Fills the PRISVC_PKEYIND index field only on unpack. It reads the index from the sibling
 * PRISVC_PKEY field's CP value and maps it with the inherited CP2GUI. Pack does nothing, because
 * PrisvcPkeyConverter builds the CP key from this index.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("Security",
                      "PRISVC_PKEYIND",
                      (ProductFamily)8326,
                      "")]
    public class BasicprivacykeyConverter : PrisvcPkeyindConverter
    {
        public BasicprivacykeyConverter()
        {
            // Clears the inherited checkCPValueForUnpack flag, because UnPack below reads the
            // sibling's CP value, not this field's.
            checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField indexField = dlField.Cast<IIntegerField>();
            IIntegerField priPkeyField = dlField.GetSiblingNotNull<IIntegerField>("PRISVC_PKEY");
            // If the sibling CP value is null, the index is left unchanged.
            if (priPkeyField.CPValue != null)
            {
                indexField.Value = CP2GUI(Convert.ToInt32(priPkeyField.CPValue, NumberFormatInfo.InvariantInfo));
            }
        }
    }
}
