using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    public class MatrixRepeaterUpgradeVerifier
    {
        /// <summary>
        /// Upgrade Rules:
        /// 	Any Matrix Repeater Firmware upgrade from below the secured FW version must have matching partition layout between Rx and Tx.
        /// 		Ultimate Error:110185
        /// 	All Matrix Repeater Firmware upgrading from above the secured FW version and below the upper limit must have matching FW version between Rx and Tx.
        /// 		Ultimate Error:110184: Attempting to upgrade Matrix Repeater FW but unsuccessful because RX/TX FW version from PSDT not match. 
        /// </summary>
        private readonly string _secureTargetFirmwareVersion = "R02.08.05.06";
        private readonly string _upperLimitFirmwareVersion = "R02.20.01.00";

        public void Verify(int? productFamily, string sourceFW, string targetFW, IPsdtPair psdtPair)
        {
            // Only product family 16 is checked. Missing versions or PSDT data skip verification
            // without error.
            if (productFamily != 16
                || string.IsNullOrEmpty(sourceFW) || string.IsNullOrEmpty(targetFW) || psdtPair == null)
            {
                return;
            }

            var sourceVersion = ParseFirmwareVersion(sourceFW);
            var targetVersion = ParseFirmwareVersion(targetFW);
            var secureTargetVersion = ParseFirmwareVersion(_secureTargetFirmwareVersion);
            var upperLimitVersion = ParseFirmwareVersion(_upperLimitFirmwareVersion);
            // Equal versions and downgrades are never checked.
            if (sourceVersion >= targetVersion)
            {
                return;
            }
            // A source exactly at the secured version falls into neither branch. A source at or
            // above the upper limit is not checked either.
            if (sourceVersion < secureTargetVersion)
            {
                if (!psdtPair.RxTxLayoutMatched() && !targetVersion.Equals(secureTargetVersion))
                {
                    throw new LegacyCommonException((CommonErrorCode)110185, string.Format("Error: #{0}, PSDT Data: {1}", 110185, psdtPair.ToString()));
                }
            }
            else if (sourceVersion > secureTargetVersion
                && sourceVersion < upperLimitVersion)
            {
                if (!psdtPair.RxTxVersionMatched())
                {
                    throw new LegacyCommonException((CommonErrorCode)110184, string.Format("Error: #{0}, PSDT Data: {1}", 110184, psdtPair.ToString()));
                }
            }
        }

        /// <summary>
        /// This path has no target version, so the downgrade check and layout rule do not apply.
        /// Only the Rx/Tx version rule is enforced.
        /// </summary>
        public void VerifyForCps(ProductFamily productFamily, string sourceFW, IPsdtPair psdtPair)
        {
            if ((productFamily != ProductFamily.QuantarMxr)
                || string.IsNullOrEmpty(sourceFW) || psdtPair == null)
            {
                return;
            }
            var sourceVersion = ParseFirmwareVersion(sourceFW);
            var secureTargetVersion = ParseFirmwareVersion(_secureTargetFirmwareVersion);
            var upperLimitVersion = ParseFirmwareVersion(_upperLimitFirmwareVersion);
            if (sourceVersion > secureTargetVersion
                && sourceVersion < upperLimitVersion)
            {
                if (!psdtPair.RxTxVersionMatched())
                {
                    throw new LegacyCommonException((CommonErrorCode)110184, psdtPair.ToString());
                }
            }
        }

        private Version ParseFirmwareVersion(string firmwareVersion)
        {
            if (!char.IsLetter(firmwareVersion[0]))
            {
                return new Version(firmwareVersion);
            }
            else
            {
                return new Version(firmwareVersion.Substring(1));
            }
        }
    }
}
