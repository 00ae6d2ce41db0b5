/*
 * Pack derives the site count from the sites themselves by writing the largest SLIST_SITEID among
 * the DMR3Sites records under the field's parent, so IDs 1, 4 and 2 give 4. An empty site set
 * makes Max throw InvalidOperationException. UnPack is not supported and throws.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Converter for DMR3 SA_NUMBER_OF_SITES field.
    /// 0x0244
    /// </summary>
    [BLValueConverter("DMR3Systems", "SA_NUMBER_OF_SITES", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class SaNumberOfSitesConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var sites = dlField.Parent.GetRecSetFromSelf("DMR3Sites");
            dlField.CPValue = sites.Max(s => s.GetFieldNotNull<IIntegerField>("SLIST_SITEID").Value);
        }

        public override void UnPack(IField dlField)
        {
            throw new NotImplementedException();
        }
    }
}
