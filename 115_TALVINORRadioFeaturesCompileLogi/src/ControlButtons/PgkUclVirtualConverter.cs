/*
 * Fills the virtual number-key field only on unpack, deriving it from the reference stored in the
 * sibling PGK_UCLITEM field.
 */
using System;
using System.Linq;

using Pritatro.CommonCPS.Server.CommonDBConstants;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ControlButtons
{
    [BLValueConverter("NumberKeyQuickContactAccessItems", "PGK_UCL_VIRTUAL", ProductFamily.ACROPOLIS)]
    public class PgkUclVirtualConverter : UnpackOnlyConverter
    {

        public override void UnPack(IField dlField)
        {
            ReferenceValue refValue = dlField.GetSiblingNotNull<IRefField>("PGK_UCLITEM").CPValue as ReferenceValue;

            // The item type goes in the upper 16 bits and the id in the lower 16. For example,
            // type 4992 with id 7 yields 4992 << 16 | 7 = 327155719.
            dlField.Cast<IIntegerField>().Value = (ushort)refValue.IshItemName.Type << 16 | (ushort)refValue.IshItemName.Id;
        }
    }
}
