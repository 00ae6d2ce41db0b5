/*
 * Adds a codeplug check to the Matrix platform rules and turns off upgrade ability. The codeplug
 * Validate overload runs the base validator and then requires data in the EZB data image
 * partition. HasUpgradeAbility returns false for every PBA, so RadioUpgrade.HasUpgradeAbility
 * reports false for any family whose processor is this one.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.Pba;

namespace TALVINOR.Upgrade.Operations
{
    class PhoenixPackageProcessor : MatrixPlatformPackageProcessor
    {
        #region UpgradePackageProcessor Methods
        public override void Validate(UpgradeCodeplugInfo upgradeCodeplugInfo)
        {
            base.Validate(upgradeCodeplugInfo);

            if (!upgradeCodeplugInfo.PartitionHasData(RadioImage.UpdateFileType.EZBDataImage))
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugUpgradePackError);
            }
        }

        public override bool HasUpgradeAbility(PbaObject pba)
        {
            return false;
        }
        #endregion
    }
}
