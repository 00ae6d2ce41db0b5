/*
 * Pack-only converter that sets BR_RASALIAS's CP value to the text of the sibling RASDATA_RASALIAS
 * field with trailing whitespace removed, so padded alias text is packed without its padding.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("RASKeys",
                                   "BR_RASALIAS",
                                   (ProductFamily)48,
                                   "")]
    public class BrRasaliasConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = dlField.GetSiblingNotNull<IStrField>("RASDATA_RASALIAS").Value.TrimEnd();
        }
    }
}
