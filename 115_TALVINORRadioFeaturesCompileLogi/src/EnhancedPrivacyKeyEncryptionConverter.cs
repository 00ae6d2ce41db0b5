/*
 * Reuses the key encryption converter for the enhanced privacy key field, fixing the Length it
 * works with at 5.
 */
using BL.Core.Interface;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MNISEnhancedPrivacyKeys", "MNISENHPRI_PKEY", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR7550e)]
    public class EnhancedPrivacyKeyEncryptionConverter : KeyencryptionConverter
    {
        protected override uint Length
        {
            get { return 5; }
        }
    }
}
