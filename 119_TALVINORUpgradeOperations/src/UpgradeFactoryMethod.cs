/*
 * Turns a ProductFamily value into the two objects an upgrade needs: a package processor and a
 * data processor. Both factories use the same eight families, but group them differently. Each
 * call builds a new instance. Any other family throws a LegacyCommonException with the
 * UnsupportedProductFamily code, and the message names the family using the invariant culture.
 */
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Upgrade.Operations
{
    internal static class UpgradeFactoryMethod
    {
        /// <summary>
        /// Five processor types cover the eight families: two families share the Gemstone
        /// subscriber processor, and three share the Matrix platform processor. Callers may omit
        /// radioInfo, so the returned processor's RadioInfo can be null.
        /// </summary>
        public static UpgradePackageProcessor CreateUpgradePackageProcessor(ProductFamily productFamily, UpgradeRadioInfo radioInfo = null)
        {
            UpgradePackageProcessor upgradePackageProcessor = null;
            switch (productFamily)
            {
                case ProductFamily.Astro25:
                case ProductFamily.NonMenuR25K:
                    upgradePackageProcessor = new GemstoneSubscriberPackageProcessor();
                    break;
                case ProductFamily.ParadisePrime:
                    upgradePackageProcessor = new ParadisePrimeSubscriberPackageProcessor();
                    break;
                case ProductFamily.Phoenix:
                    upgradePackageProcessor = new PhoenixPackageProcessor();
                    break;
                case ProductFamily.ParadiseSmartNetRepeater:
                    upgradePackageProcessor = new ParadiseRepeaterPackageProcessor();
                    break;
                case ProductFamily.MatrixPlatform:
                case ProductFamily.PCR:
                case ProductFamily.MOTOTRBO:
                    upgradePackageProcessor = new MatrixPlatformPackageProcessor();
                    break;
                default:
                    // Unknown families fail here before any processor is built, so no RadioInfo is
                    // ever assigned.
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(
                        Pritatro.Common.LegacyCustomException.CommonErrorCode.UnsupportedProductFamily,
                        string.Format(CultureInfo.InvariantCulture, "Product Family: {0}", productFamily));
            }

            // This runs after the switch, so every processor type gets the same RadioInfo,
            // including a null one.
            upgradePackageProcessor.RadioInfo = radioInfo;

            return upgradePackageProcessor;
        }

        /// <summary>
        /// Chooses the data format and byte order: XML with SmallEndian for three families, SREC
        /// with NoConversion for four, and database data with SmallEndian for the Paradise SmartNet
        /// repeater.
        /// </summary>
        public static UpgradeDataProcessor CreateDataProcessor(ProductFamily productFamily)
        {
            UpgradeDataProcessor dataProcessor = null;
            switch (productFamily)
            {
                case ProductFamily.Astro25:
                case ProductFamily.NonMenuR25K:
                case ProductFamily.ParadisePrime:
                    dataProcessor = new XmlDataProcessor(IshUpgradeUtility.EndianType.SmallEndian);
                    break;
                case ProductFamily.Phoenix:
                case ProductFamily.MatrixPlatform:
                case ProductFamily.PCR:
                case ProductFamily.MOTOTRBO:
                    dataProcessor = new SrecDataProcessor(IshUpgradeUtility.EndianType.NoConversion);
                    break;
                case ProductFamily.ParadiseSmartNetRepeater:
                    dataProcessor = new DatabaseDataProcessor(IshUpgradeUtility.EndianType.SmallEndian);
                    break;
                default:
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(
                        Pritatro.Common.LegacyCustomException.CommonErrorCode.UnsupportedProductFamily,
                        string.Format(CultureInfo.InvariantCulture, "Product Family: {0}", productFamily));
            }

            return dataProcessor;
        }
    }
}
