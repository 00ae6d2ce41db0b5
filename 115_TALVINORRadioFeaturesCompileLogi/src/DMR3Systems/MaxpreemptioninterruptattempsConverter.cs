/*
 * Pack ignores the value the user set and always writes the integer field's DefaultOriginal as its
 * codeplug value; UnPack is inherited from CPIntegerConverter. Registered only for the MNIS
 * family.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Setting ERS_MAXPREEMPTIONINTERRUPTATTEMPTS to its original default value.
    /// 0x0244
    /// </summary>
    [BLValueConverter("DMR3Systems", "ERS_MAXPREEMPTIONINTERRUPTATTEMPTS", ProductFamily.MNIS, "")]

    public class MaxpreemptioninterruptattempsConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = dlField.Cast<IIntegerField>().DefaultOriginal;
        }
    }
}
