/*
 * Maps a PAC type and package type pair to the processor that parses that kind of package. A
 * single instance, created when Instance is first accessed, fills a two-level dictionary in its
 * private constructor. Every registration there uses PACType.PCR. GetPackageProcessor returns the
 * same processor object on every call, so each processor instance is shared by all callers.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using System.Globalization;

namespace BL.PackageProcessor
{
    /// <summary>
    /// Package processor factory class
    /// </summary>
    public class PackageProcessorFactory
    {
        /// <summary>
        /// The outer key is the PAC type and the inner key is the package type. Each inner pair
        /// holds exactly one processor, because AddPkgProcessor refuses duplicates.
        /// </summary>
        private readonly Dictionary<PACType, Dictionary<PackageType, IPkgProcessor>> pkgProcessorMap = new Dictionary<PACType, Dictionary<PackageType, IPkgProcessor>>();
        /// <summary>
        /// Each registration below must use a distinct package type under PCR. Repeating one would
        /// throw from AddPkgProcessor, which would make the Instance initializer fail.
        /// </summary>
        private PackageProcessorFactory()
        {
            AddPkgProcessor(PACType.PCR, PackageType.VA_FILE, new PCRVAProcessor());
            AddPkgProcessor(PACType.PCR, PackageType.TTS_FILE, new PCRTTSProcessor());
            AddPkgProcessor(PACType.PCR, PackageType.BS, new PCRBSProcessor());

            AddPkgProcessor(PACType.PCR, PackageType.CPS20TTS_FILE, new PcrCps20TtsProcessor());
            

            AddPkgProcessor(PACType.PCR, PackageType.LP, new LP.PCRLPProcessor());
            AddPkgProcessor(PACType.PCR, PackageType.FW, new FW.PCRFWProcessor());
            AddPkgProcessor(PACType.PCR, PackageType.FW_DIR, new FW.PCRFirmwareProcessor());
            AddPkgProcessor(PACType.PCR, PackageType.FW_DONT_PARSE, new FW.PcrFwProcessorDontParseFirmware());
            
            AddPkgProcessor(PACType.PCR, PackageType.WocFile, new WoCConfigFileProcessor());
        }

        public static PackageProcessorFactory Instance { get; } = new PackageProcessorFactory();

        /// <summary>
        /// Checks the two keys separately, so the exception's parameter name tells whether the PAC
        /// type or the package type was unknown. Both cases throw ArgumentOutOfRangeException
        /// instead of returning null.
        /// </summary>
        public IPkgProcessor GetPackageProcessor(PACType pacType, PackageType pkgType)
        {
            if (!pkgProcessorMap.Keys.Contains(pacType))
            {
                throw new System.ArgumentOutOfRangeException("pacType", string.Format(CultureInfo.InvariantCulture, "cannot find pactype for package processor: {0}", pacType));
            }

            if (!pkgProcessorMap[pacType].Keys.Contains(pkgType))
            {
                throw new System.ArgumentOutOfRangeException("pkgType", string.Format(CultureInfo.InvariantCulture, "cannot find package type for package processor: {0}", pkgType));
            }

            return pkgProcessorMap[pacType][pkgType];
        }

        /// <summary>
        /// Creates the inner dictionary for a PAC type the first time that type is seen. A second
        /// processor for the same package type throws LegacyCommonException rather than replacing
        /// the first one.
        /// </summary>
        private void AddPkgProcessor(PACType pactype, PackageType pkgType, IPkgProcessor processor)
        {
            if (!pkgProcessorMap.Keys.Contains(pactype))
            {
                pkgProcessorMap[pactype] = new Dictionary<PackageType, IPkgProcessor>();
            }

            if (pkgProcessorMap[pactype].Keys.Contains(pkgType))
            {
                throw new LegacyCommonException(CommonErrorCode.faile_add_pkgprocessor, string.Format(CultureInfo.InvariantCulture, "duplicated process {0}", pkgType));
            }

            pkgProcessorMap[pactype][pkgType] = processor;
        }
    }
}
