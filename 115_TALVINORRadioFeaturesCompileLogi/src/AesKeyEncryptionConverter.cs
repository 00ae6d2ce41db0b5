/*
 * Registers a converter for the MNISSYM_PKEY field of MNISSymmetricKeys records on APX core
 * radios; it takes all behaviour from KeyencryptionConverter and only fixes Length at 32.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MNISSymmetricKeys", "MNISSYM_PKEY", ProductFamily.APX_RADIOS_CORE)]
    public class AesKeyEncryptionConverter : KeyencryptionConverter
    {
        protected override uint Length => 32U;
    }
}
