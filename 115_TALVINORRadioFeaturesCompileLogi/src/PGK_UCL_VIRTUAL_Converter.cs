/*
 * Unpack-only: fills this integer field from the sibling PGK_UCLITEM stored reference, with the
 * item type in the high 16 bits and the id in the low 16. For example, type 4990 with id 7 gives
 * 4990 × 65536 + 7 = 327,024,647.
 */
#region Using Directives

using System;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;

#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("NumberKeyQuickContactAccessItems", "PGK_UCL_VIRTUAL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DOS)]
    public class PGK_UCL_VIRTUAL_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            var uclItem = dlField.GetSibling("PGK_UCLITEM");
            var itemName = ((uclItem as IRefField).CPValue as ReferenceValue).IshItemName;
            (dlField as IIntegerField).Value = (ushort)itemName.Type << 16 | (ushort)itemName.Id;
        }
    }
}
