/*
 * Chooses and runs the validation that fits an upgrade's codeplug info, and reads or writes ISH
 * data lists for images that hold them in database form. A caller wraps an UpgradeCodeplugInfo in
 * the factory, calls Build, then calls Validate on the result. Validate returns quietly when the
 * checks pass, or throws a LegacyCommonException whose error code names what is missing. The
 * validator is picked from the upgrade mode and the product family. DatabaseDataProcessor
 * overrides the base processor's image hooks and hands the work to ishHandler.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.Communication.Pba;
using static Pritatro.Common.Communication.Pba.RadioImage; // 使用Pba内定义的文件类型判断

namespace TALVINOR.Upgrade.Operations {
    /// <summary>
    /// 用于携带和传递CodeplugInfo至各验证方法。因为验证方法众多，需区分对待，收集数据于此。
    /// </summary>
    internal class CodeplugInfoValidatorFactory {
        private readonly UpgradeCodeplugInfo _upgradeCodeplugInfo;
        public CodeplugInfoValidatorFactory(UpgradeCodeplugInfo upgradeCodeplugInfo) {
            _upgradeCodeplugInfo = upgradeCodeplugInfo;
        }

        /// <summary>
        /// 因需进行验证的CodeplugInfo情况不同为之根据传入的UpgradeCodeplugInfo进行实例化。
        /// </summary>
        internal ICodeplugInfoValidator Build() {
            // Depot_BootMode with any other family drops through to the check below. That check
            // fails because the mode is not CPS_NormalMode, so such a case ends with the general
            // validator.
            if (_upgradeCodeplugInfo.UpgradeModeVal == UpgradeMode.Depot_BootMode) {
                if (_upgradeCodeplugInfo.Family == ProductFamily.Paradise || 
                    _upgradeCodeplugInfo.Family == ProductFamily.ParadiseLight) {
                    return new ParadiseAndParadiseLightCodeplugInfoValidator(_upgradeCodeplugInfo);
                }
            }
            // ParadisePrime gets its own validator only in CPS_NormalMode. For example,
            // ParadisePrime in Depot_BootMode matches neither branch and gets the general
            // validator.
            if (_upgradeCodeplugInfo.UpgradeModeVal == UpgradeMode.CPS_NormalMode &&
                _upgradeCodeplugInfo.Family == ProductFamily.ParadisePrime) {
                return new ParadisePrimeCodeplugInfoValidator(_upgradeCodeplugInfo);
            }
            // All other mode and family pairs fall back to the general checks.
            return new GeneralCodeplugInfoValidator(_upgradeCodeplugInfo);
        }
    }

    /// <summary>
    /// 通用的校验逻辑。
    /// </summary>
    internal class GeneralCodeplugInfoValidator : ICodeplugInfoValidator {
        private readonly UpgradeCodeplugInfo _upgradeCodeplugInfo;
        public GeneralCodeplugInfoValidator(UpgradeCodeplugInfo upgradeCodeplugInfo) {
            _upgradeCodeplugInfo = upgradeCodeplugInfo;
        }
        public void Validate()
        {
            // The checks run in a fixed order: partitions, then structure file, then field move.
            // Only the first failure is reported. A missing channel, ISH or setting partition each
            // gives the same ErrorMissingPartition code.
            if (!_upgradeCodeplugInfo.PartitionHasData(UpdateFileType.ChannelDBData) || 
                !_upgradeCodeplugInfo.PartitionHasData(UpdateFileType.ISHDBData) ||
                !_upgradeCodeplugInfo.PartitionHasData(UpdateFileType.SettingDBData))
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ErrorMissingPartition);
            // The structure file needs both source and target data, and lacking either one counts
            // as missing.
            if (!_upgradeCodeplugInfo.StructFile.HasSourceData || !_upgradeCodeplugInfo.StructFile.HasTargetData)
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ErrorMissingStructureFile);
            if (!_upgradeCodeplugInfo.FieldMove.HasData)
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ErrorMissingFieldMove);
        }
    }

    /// <summary>
    /// 针对Paradise和ParadiseLight的Depot_BootMode的情况的校验逻辑，只检查分区文件是否存在，不用考虑其有无data的情况
    /// </summary>
    internal   class ParadiseAndParadiseLightCodeplugInfoValidator  : ICodeplugInfoValidator {
        private readonly UpgradeCodeplugInfo _upgradeCodeplugInfo;
        public ParadiseAndParadiseLightCodeplugInfoValidator(UpgradeCodeplugInfo upgradeCodeplugInfo) {
            _upgradeCodeplugInfo = upgradeCodeplugInfo;
        }
        public void Validate()
        {
            // This uses PartitionHasFile rather than PartitionHasData, so a partition file that is
            // present but empty still passes. No structure file or field move checks are made.
            if (!_upgradeCodeplugInfo.PartitionHasFile(UpdateFileType.ChannelPdf) ||
                !_upgradeCodeplugInfo.PartitionHasFile(UpdateFileType.EnrcyptionSettingPdf))
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ErrorMissingPartition);
        }
    }

    /// <summary>
    /// 针对ParadisePrime的CPS_NormalMode的情况的校验逻辑.
    /// </summary>
    internal class ParadisePrimeCodeplugInfoValidator : ICodeplugInfoValidator {
        private readonly UpgradeCodeplugInfo _upgradeCodeplugInfo;
        public ParadisePrimeCodeplugInfoValidator(UpgradeCodeplugInfo upgradeCodeplugInfo) {
            _upgradeCodeplugInfo = upgradeCodeplugInfo;
        }
        public void Validate()
        {
            // This swaps the setting partition for Build_CP_Num_Data and reports
            // ErrorPartitionNotBuild. It does not check the structure file or field move.
            if (!_upgradeCodeplugInfo.PartitionHasData(UpdateFileType.ChannelDBData) || 
                !_upgradeCodeplugInfo.PartitionHasData(UpdateFileType.ISHDBData) ||
                !_upgradeCodeplugInfo.PartitionHasData(UpdateFileType.Build_CP_Num_Data))
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ErrorPartitionNotBuild);
        }
    }

    /// <summary>
    /// 以数据库形式存放ISH数据的镜像处理。
    /// </summary>
    internal class DatabaseDataProcessor : UpgradeDataProcessor {
        /// <summary>
        /// The endian type is only passed on to the base processor.
        /// </summary>
        public DatabaseDataProcessor(IshUpgradeUtility.EndianType endianType) : base(endianType) {
        }

        /// <summary>
        /// The image's fileData is replaced with the output of WriteISHDATA2DB, built from the
        /// list, the image's FileType and the per-type item limits.
        /// </summary>
        protected override void WriteIshListToImage(RadioImage image, List<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            image.fileData = ishHandler.WriteISHDATA2DB(ishDataList, image.FileType, maxIshTypeItemNumber);
        }

        /// <summary>
        /// This parses the image's fileData, passing on the compressed flag and the per-type item
        /// limits.
        /// </summary>
        public override List<IshUpgradeUtility.IshData> ReadIshListFromImage(RadioImage image, bool compressed, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            return ishHandler.LoadSQLLite2ISHData(image.fileData, compressed, maxIshTypeItemNumber);
        }
    }
}
