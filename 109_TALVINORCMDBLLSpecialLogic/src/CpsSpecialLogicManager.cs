/*
 * Builds the language, voice announcement, text-to-speech, welcome bitmap and WoC configuration
 * data of a PbaObject from a target document, both before a write and when reading. For a write,
 * the package file paths on the CpsContextForWriteTarget for one PackageType go to the IOperations
 * service from the dependency-injection container, which returns file/package pairs. These pairs
 * are indexed in a dictionary, and the matching Set... method runs with forWrite true to match
 * each entry of the document's list against that dictionary. With forWrite false, the same methods
 * build entries from the document's own fields. Missing files are collected over the whole list
 * and reported in one Cps2Exception.
 */
using System;
using BL.Compile.Interface;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.Operations.Interface;
using BL.PackageProcessor;
using BL.Utility;
using DependencyInjectionMainContainer;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using PCR.SpecialFeatures;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    /// <summary>
    /// Overrides the base special-logic hooks for the CAPACITY_MAX product families; every override
    /// returns early, or does nothing, when the document's ProductLine is outside the families it
    /// checks.
    /// </summary>
    [BL.Core.Interface.Mode(IsCpsMode = true)]
    public class CpsSpecialLogicManager : SpecialLogicManager
    {
        /// <summary>
        /// Supplies the welcome bitmap and WoC configuration file sets; the injected instance is
        /// kept for the object's lifetime.
        /// </summary>
        private readonly PCR_ContextForWriteTargetHelper _pcr_ContextForWriteTargetHelper;

        /// <summary>
        /// Value of the TTS field meaning no text-to-speech pack is selected; comparisons against
        /// it are ordinal and case-sensitive.
        /// </summary>
        private const string TTS_NONE = "NONE";
        /// <summary>
        /// Splits a TTS package name into parts: index 1 is the language code and pack id, index 2
        /// the speaker, index 3 the voice gender.
        /// </summary>
        private const char TTS_PACKAGE_NAME_SEPARATOR = '_';
        /// <summary>
        /// Splits "major.minor" version strings, so "2.5" gives major 2 and minor 5.
        /// </summary>
        private const char VERSION_SEPARATOR = '.';

        public CpsSpecialLogicManager(ICompileIntegration compileIntegration, IRadioData_Operations radioDataOperations, PCR_ContextForWriteTargetHelper pcr_ContextForWriteTargetHelper)
            : base(compileIntegration, radioDataOperations)
        {
            _pcr_ContextForWriteTargetHelper = pcr_ContextForWriteTargetHelper;
        }

        /// <summary>
        /// Returns without touching pba when GetOrAddLanguageTopSetIfNeed yields null; otherwise it
        /// builds a PackageID-keyed dictionary from the LP package files and fills pba through
        /// SetLanguagePackages in write mode.
        /// </summary>
        public override void ProcessLanguageBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba, Pritatro.CommonCPS.Server.EntityModel.Codeplug currentCodeplug)
        {
            IBLDocument document = contextForWriteTarget.TargetDoc;

            if (GetOrAddLanguageTopSetIfNeed(document) == null)
            {
                return;
            }

            var packageInfoList = GetPackageInfoFromFileList(contextForWriteTarget, PackageType.LP);

            Dictionary<string, PcrLanguagePackInfo> packageInfoDict = GenerateLanguagePackageInfoListPerFamily(document, packageInfoList);

            SetLanguagePackages(pba, document, true, packageInfoDict);
        }

        /// <summary>
        /// Keeps only language packs whose LanguagePackFamily is among the families
        /// PCRSpecialFeatures reports as suitable for the document, and keys them by PackageID.
        /// </summary>
        private Dictionary<string, PcrLanguagePackInfo> GenerateLanguagePackageInfoListPerFamily(IBLDocument blDoc, IList<KeyValuePair<PackageFileInfo, Package>> packageInfoList)
        {
            List<LanguagePackFamily> suitabelLanguagePackFamilies = PCR.SpecialFeatures.PCRSpecialFeatures.Instance.GetSuitableLanguagePackFamiliesForContext(blDoc);
            var dictionary = new Dictionary<string, PcrLanguagePackInfo>();

            foreach (var packageInfo in packageInfoList)
            {
                // Assumes every LP package is a PCRLanguagePack with a LanguagePackFamily value;
                // the as-cast yields null for any other type.
                Pritatro.CommonCPS.Server.EntityModel.PCRLanguagePack packageLanguagePack = packageInfo.Value as Pritatro.CommonCPS.Server.EntityModel.PCRLanguagePack;
                int lpkLanguageFamily = packageLanguagePack.LanguagePackFamily.Value;
                if (!suitabelLanguagePackFamilies.Any(item => (int)item == lpkLanguageFamily))
                {
                    continue;
                }

                // When several files share a PackageID, the first one in list order wins and later
                // ones are ignored.
                if (!dictionary.Keys.Contains(packageLanguagePack.PackageID))
                {
                    // PackageVersion needs at least two dot-separated numeric parts; "3.12" gives
                    // MajorVersion 3 and MinorVersion 12, and any further parts are ignored.
                    string[] verInfo = packageLanguagePack.PackageVersion.Split(VERSION_SEPARATOR);
                    PcrLanguagePackInfo pcrLanguagePackInfo = new PcrLanguagePackInfo
                    {
                        MajorVersion = Convert.ToUInt32(verInfo[0], CultureInfo.InvariantCulture),
                        MinorVersion = Convert.ToUInt32(verInfo[1], CultureInfo.InvariantCulture),
                        Name = packageLanguagePack.PackageName,
                        PackID = packageLanguagePack.PackageID,
                        PackFilePath = packageLanguagePack.RMFile.Url,
                        sourceFilePath = packageLanguagePack.RMFile.Url,
                        Size = Convert.ToUInt32(packageInfo.Key.pkgFile.Length)
                    };
                    dictionary.Add(packageLanguagePack.PackageID, pcrLanguagePackInfo);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Clears pba.LanguagePackData.LanguagePacks before refilling it, so each call rebuilds the
        /// list instead of appending. When the document has no language top set or no
        /// PCRLanguageList, the list stays empty.
        /// </summary>
        public override void SetLanguagePackages(PbaObject pba, IBLDocument doc, bool forWrite = false, Dictionary<string, PcrLanguagePackInfo> packageInfoDict = null)
        {
            if (pba.LanguagePackData == null)
            {
                pba.LanguagePackData = new LanguagePackData();
            }

            List<string> missingPackages = new List<string>();
            pba.LanguagePackData.LanguagePacks.Clear();

            IRecord localizationTopSet = GetOrAddLanguageTopSetIfNeed(doc);
            if (localizationTopSet != null)
            {
                IRecSet languageList = localizationTopSet.GetRecSetFromSelf("PCRLanguageList");
                if (languageList != null)
                {
                    SetLanguagePackagesList(pba, forWrite, packageInfoDict, missingPackages, languageList);
                }
            }
        }

        /// <summary>
        /// Adds one pack per record of the document's language list, in list order. In write mode
        /// each LanguageID must be found in packageInfoDict, so the dictionary must be supplied
        /// whenever forWrite is true.
        /// </summary>
        private static void SetLanguagePackagesList(PbaObject pba, bool forWrite, Dictionary<string, PcrLanguagePackInfo> packageInfoDict, List<string> missingPackages, IRecSet languageList)
        {
            bool hasMissingPackage = false;
            foreach (IRecord language in languageList)
            {
                var languageVersion = language.GetField("LanguageVersion");
                var packageId = language.GetField("LanguageID").GetFieldValue().ToString();
                PcrLanguagePackInfo packageInfo = null;

                if (forWrite)
                {
                    // Ids that are not found are only recorded here, so that a single exception
                    // after the loop can list every missing pack at once.
                    packageInfoDict.TryGetValue(packageId, out packageInfo);
                    if (packageInfo != null)
                    {
                        pba.LanguagePackData.LanguagePacks.Add(packageInfo);
                    }
                    else
                    {
                        hasMissingPackage = true;
                        missingPackages.Add(packageId);
                    }
                }
                else
                {
                    // In read mode the pack comes entirely from the record's fields.
                    // LanguageVersion must be "major.minor" and LanguageSize an unsigned integer,
                    // or uint.Parse throws.
                    string[] splittedVersion = languageVersion.GetFieldValue().ToString().Split(VERSION_SEPARATOR);
                    packageInfo = new PcrLanguagePackInfo
                    {
                        Name = language.GetField("LanguageName").GetFieldValue().ToString(),
                        PackID = packageId,
                        MajorVersion = uint.Parse(splittedVersion[0]),
                        MinorVersion = uint.Parse(splittedVersion[1]),
                        Size = uint.Parse(language.GetField("LanguageSize").GetFieldValue().ToString())
                    };

                    pba.LanguagePackData.LanguagePacks.Add(packageInfo);
                }
            }

            // Thrown after the loop, so packs that were found are already added to pba when the
            // exception is raised.
            if (hasMissingPackage)
            {
                string errorMsg = String.Format(CultureInfo.InvariantCulture, "The following language pack file(s) are not found in local storage folder: {0}",
                    string.Join(",", missingPackages.ToArray()));
                throw new Cps2Exception(Cps2ErrorCodes.LanguagePackSize, errorMsg);
            }
        }

        /// <summary>
        /// Runs voice announcement handling before the WoC config file handling; each of them
        /// checks its own product family condition.
        /// </summary>
        public override void ProcessFileItemBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            ProcessVoiceAnnouncementsForWrite(contextForWriteTarget, pba);
            ProcessWoCConfigFileForWrite(contextForWriteTarget, pba);
        }

        /// <summary>
        /// Copies the uploaded WoC configuration file from pba back into the Network record of a
        /// CAPACITY_MAX document. When the WoCConfigFile set is absent or empty, the document
        /// fields are left untouched.
        /// </summary>
        public override void GetWoCConfigFiles(Pritatro.CommonCPS.Server.EntityModel.Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if (doc.ProductLine != ProductFamily.CAPACITY_MAX)
            {
                return;
            }

            FileSet wocConfigFileset = pba.FileSetList.FirstOrDefault(fs => fs.Name == "WoCConfigFile");
            if (wocConfigFileset == null || wocConfigFileset.FileItemsList == null || !wocConfigFileset.FileItemsList.Any())
            {
                return;
            }

            // All four string fields come from the first Network record of the document.
            IStrField wocConfigFile = doc.Root.GetFirstRecordOfTopLevel("Network").GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS");
            IStrField wocCfgTag = doc.Root.GetFirstRecordOfTopLevel("Network").GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE");
            IStrField wocVersion = doc.Root.GetFirstRecordOfTopLevel("Network").GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION");
            IStrField wocFile = doc.Root.GetFirstRecordOfTopLevel("Network").GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS");

            // Only the first file item of the set is used; any further items are ignored.
            var item = wocConfigFileset.FileItemsList.FirstOrDefault()?.FileContent;
            if (item != null)
            {
                // The raw file bytes are stored Base64-encoded in the content field, and the other
                // three fields keep their values.
                wocConfigFile.Value = Convert.ToBase64String(item);
            }
            else
            {
                // A first item without content clears the content, tag, version and file fields
                // together, so the document does not keep a tag or version for a file it no longer
                // holds.
                wocConfigFile.Value = string.Empty;
                wocCfgTag.Value = string.Empty;
                wocVersion.Value = string.Empty;
                wocFile.Value = string.Empty;
            }
        }

        /// <summary>
        /// The flag test accepts ProductLine values whose bits all fall within the combined
        /// CAPACITY_MAX, CAPACITY_MAX_NOR and CAPACITY_MAX_AUS_NZ mask.
        /// </summary>
        private void ProcessVoiceAnnouncementsForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            var document = contextForWriteTarget.TargetDoc;

            if (!(ProductFamily.CAPACITY_MAX | ProductFamily.CAPACITY_MAX_NOR | ProductFamily.CAPACITY_MAX_AUS_NZ).HasFlag(document.ProductLine))
            {
                return;
            }

            var packageInfoList = GetPackageInfoFromFileList(contextForWriteTarget, PackageType.VA_FILE);

            // VA list entries are matched by file name, so the dictionary is keyed by
            // FileInfo.Name rather than by package id.
            Dictionary<string, FileInfo> packageFilePathDict = GenerateVAPackageFilePathDict(packageInfoList);

            SetVAPackages(pba, document, true, packageFilePathDict);
        }

        /// <summary>
        /// Distinct compares FileInfo references, so it only drops repeated references to the same
        /// object. Two files whose names match ignoring case, for example A.wav and a.WAV in
        /// different folders, make ToDictionary throw ArgumentException.
        /// </summary>
        private Dictionary<string, FileInfo> GenerateVAPackageFilePathDict(IList<KeyValuePair<PackageFileInfo, Package>> packageInfoList)
        {
            return packageInfoList
                .Select(x => x.Key.pkgFile)
                .Distinct()
                .ToDictionary(x => x.Name, x => x, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rebuilds the single VoiceAnnouncement file set from the document's
        /// VoiceAnnouncementListItems, with one FileItem per list record. In write mode every
        /// record's file must be in packageFilePathDict, and both the duration limits are enforced.
        /// </summary>
        public override void SetVAPackages(PbaObject pba, IBLDocument doc, bool forWrite = false,
            Dictionary<string, FileInfo> packageFilePathDict = null)
        {
            if (!SupportVa(doc))
            {
                return;
            }

            // The start of filling the VA FileSet file item list
            var vaFileSet = new FileSet("VoiceAnnouncement");
            // Swaps in the new, still empty set before the loop fills it, so the pba already holds
            // it if an exception is thrown midway.
            InitializePbaFileSetList(pba, vaFileSet);

            // Uses the first VoiceAnnouncement and the first Radios record; the indexer needs both
            // top-level sets to contain at least one record.
            var recVAList = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncement")[0]
                .GetRecSetFromSelf("VoiceAnnouncementListItems");

            var recRadios = doc.Root.GetRecSetOfTopLevel("Radios")[0];

            var VAC_ALLVFMAXALEN = recRadios.GetFieldNotNull<IIntegerField>("VAC_ALLVFMAXALEN");

            var VAC_SGVFMAXALEN = recRadios.GetFieldNotNull<IIntegerField>("VAC_SGVFMAXALEN");

            // Running sum of the durations of all files found so far, updated by SetVAPackageFile
            // through ref and checked against the total limit after each file.
            int totalVaAudioDuration = 0;
            bool hasMissingVa = false;
            var missingPackageList = new List<string>();

            foreach (var item in recVAList)
            {
                string pkgIdName = item.GetField("VAVFNLDLL_VAVFN").GetFieldValue().ToString();
                // VAFileSize from the document stays as the item size in read mode, and for
                // missing files in write mode; a found file replaces it with its actual length.
                int fileSize = int.Parse(item.GetField("VAFileSize").GetFieldValue().ToString());
                FileInfo fileInfo = null;
                if (forWrite)
                {
                    if (packageFilePathDict.TryGetValue(pkgIdName, out fileInfo))
                    {
                        // Can throw before the loop ends when a single file or the running total
                        // exceeds its limit.
                        fileSize = SetVAPackageFile(packageFilePathDict, VAC_ALLVFMAXALEN, VAC_SGVFMAXALEN, ref totalVaAudioDuration, fileInfo);
                    }
                    else
                    {
                        hasMissingVa = true;
                        missingPackageList.Add(pkgIdName);
                    }
                }

                // Each item is written to VAPATH plus the list entry's name. The source path is
                // null in read mode, and also for files that were not found.
                FileItem fileItem = new FileItem(
                            (ushort)( FileCopyType.WEB_FILE |
                                     FileCopyType.DELETE_OLD |
                                     FileCopyType.NAME_REQIRED),
                            VAPATH + pkgIdName,
                            fileSize,
                            null,
                            //Fill source file path on the client
                            fileInfo?.FullName,
                            null);

                vaFileSet.FileItemsList.Add(fileItem);
            }
            // The end of filling the VA FileSet file item list

            if (hasMissingVa)
            {
                // Logs every available file before throwing, to help compare the document's names
                // with the files that were actually present.
                LogVaFileListInfo(packageFilePathDict);
                var missingPackages = string.Format(CultureInfo.InvariantCulture, "The following voice announcement file(s) are not found in local storage folder: {0}",
                        string.Join(",", missingPackageList.ToArray()));
                throw new Cps2Exception(Cps2ErrorCodes.DeviceCloneProductNotSupported, missingPackages);
            }
        }

        /// <summary>
        /// Drops any earlier VoiceAnnouncement set so that repeated calls leave exactly one set
        /// with that name.
        /// </summary>
        private static void InitializePbaFileSetList(PbaObject pba, FileSet vaFileSet)
        {
            if (pba.FileSetList == null)
            {
                pba.FileSetList = new List<FileSet>();
            }

            pba.FileSetList.RemoveAll(a => a.Name.Equals("VoiceAnnouncement"));

            pba.FileSetList.Add(vaFileSet);
        }

        /// <summary>
        /// Exact equality against the three CAPACITY_MAX families, so combined flag values do not
        /// match here.
        /// </summary>
        private static bool SupportVa(IBLDocument doc) => ProductFamily.CAPACITY_MAX == doc.ProductLine || ProductFamily.CAPACITY_MAX_AUS_NZ == doc.ProductLine || ProductFamily.CAPACITY_MAX_NOR == doc.ProductLine;

        /// <summary>
        /// Returns the file's length as the item size and adds its computed duration to the running
        /// total. It throws PcrCps2ErrorCodes errors when one file or the total goes over its
        /// limit. Each limit field is multiplied by 1000 before comparison: with VAC_SGVFMAXALEN at
        /// 30, a file whose computed duration is 30001 fails.
        /// </summary>
        private int SetVAPackageFile(Dictionary<string, FileInfo> packageFilePathDict, IIntegerField VAC_ALLVFMAXALEN, IIntegerField VAC_SGVFMAXALEN, ref int totalVaAudioDuration, FileInfo fileInfo)
        {
            // The cast to int only holds for files up to int.MaxValue bytes.
            int fileSize = (int)fileInfo.Length;
            var audioDuration = BL.PackageProcessor.PCR.Utilities.CalculateMvaFilesDurantion(fileSize, 1);

            if (audioDuration > VAC_SGVFMAXALEN.Value * 1000)
            {
                // Any failure while formatting the message is swallowed, so the duration exception
                // is still thrown, with an empty message in that case.
                string errorMsg = string.Empty;
                try
                {
                    errorMsg = string.Format(CultureInfo.InvariantCulture,
                        "{0}: Voice announcement file {1} has audio duration {2} exceeding the audio duration limit {3}.",
                        PcrCps2ErrorCodes.IndividualVoiceFileExceedsAudioDurationLimit.ToString(),
                        fileInfo.ToString(),
                        audioDuration.ToString("N0"),
                        (VAC_SGVFMAXALEN.Value * 1000).ToString("N0"));
                }
                catch
                {
                }

                LogVaFileListInfo(packageFilePathDict);

                throw new Cps2Exception(PcrCps2ErrorCodes.IndividualVoiceFileExceedsAudioDurationLimit, errorMsg);
            }

            // Example: with VAC_ALLVFMAXALEN at 60 the limit is 60000, so earlier files totalling
            // 55000 plus a new one of 6000 give 61000 and the exception.
            totalVaAudioDuration = totalVaAudioDuration + audioDuration;

            if (totalVaAudioDuration > VAC_ALLVFMAXALEN.Value * 1000)
            {
                string errorMsg = string.Empty;
                try
                {
                    errorMsg = string.Format(CultureInfo.InvariantCulture,
                    "{0}: The total voice announcement file audio duration is {1} exceeding the audio duration limit {2}.",
                    PcrCps2ErrorCodes.VoiceFileTotalAudioDurationExceedAudioDurationLimit.ToString(),
                    totalVaAudioDuration.ToString("N0"),
                    (VAC_ALLVFMAXALEN.Value * 1000).ToString("N0"));
                }
                catch
                {
                }
                LogVaFileListInfo(packageFilePathDict);

                throw new Cps2Exception(PcrCps2ErrorCodes.VoiceFileTotalAudioDurationExceedAudioDurationLimit, errorMsg);
            }

            return fileSize;
        }

        /// <summary>
        /// Writes the name, path and length of each file to the RmcBll_Logger debug log. Every
        /// failure is swallowed so logging cannot replace the exception its callers are about to
        /// throw.
        /// </summary>
        private void LogVaFileListInfo(Dictionary<string, FileInfo> packageFileInfoDict)
        {
            if (packageFileInfoDict == null)
            {
                return;
            }

            try
            {
                var logManager = BlLogManager.GetLogger("RmcBll_Logger");
                logManager.Debug("Total " + packageFileInfoDict?.Count +
                                  " voice announcement files  are listed below. Info include VA name, file path and file size.");

                foreach (var kv in packageFileInfoDict)
                {
                    // A separate try per entry lets one unreadable file, whose Length throws, be
                    // skipped without ending the listing.
                    try
                    {
                        logManager.Debug(kv.Key + " - " + kv.Value + " - " + kv.Value.Length);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Skips documents without a TTS field; otherwise it indexes the CPS20TTS package files by
        /// name and fills pba through SetTTSPackages in write mode.
        /// </summary>
        public override void ProcessTTSLanguageBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba, Pritatro.CommonCPS.Server.EntityModel.Codeplug currentCodeplug)
        {
            IBLDocument document = contextForWriteTarget.TargetDoc;

            if (GetTTSField(document) == null)
            {
                // did not support TTS.
                return;
            }
            var packageInfoList = GetPackageInfoFromFileList(contextForWriteTarget, PackageType.CPS20TTS_FILE);

            Dictionary<string, Package> packageInfoDict = GenerateTTSPackageFilePathDict(packageInfoList);

            SetTTSPackages(pba, contextForWriteTarget.TargetDoc, true, packageInfoDict);
        }

        /// <summary>
        /// Keys packages by PCRTextToSpeech.PackageName, ignoring case. Packages of other types or
        /// with empty names are left out, and for duplicate names the first one is kept.
        /// </summary>
        private Dictionary<string, Package> GenerateTTSPackageFilePathDict(IList<KeyValuePair<PackageFileInfo, Package>> packageInfoList)
        {
            var ttsResult = new Dictionary<string, Package>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in packageInfoList)
            {
                var key = (pair.Value as PCRTextToSpeech)?.PackageName;
                var tts = pair.Value;
                if (!String.IsNullOrEmpty(key) && !ttsResult.ContainsKey(key))
                {
                    ttsResult.Add(key, tts);
                }
            }
            return ttsResult;
        }

        /// <summary>
        /// Always replaces pba.TTSLanguagePackData with a fresh object first, so a document without
        /// TTS, or with the value NONE, leaves it with no packs. Otherwise exactly one pack is
        /// added.
        /// </summary>
        public override void SetTTSPackages(PbaObject pba, IBLDocument doc, bool forWrite = false, Dictionary<string, Package> packageFilePathDict = null)
        {
            var ttslpkData = new LanguagePackData();
            pba.TTSLanguagePackData = ttslpkData;
            var currentTTSValue = GetTTSField(doc);
            if (currentTTSValue == null)
            {
                // no TTS
                return;
            }
            string value = currentTTSValue.GetFieldValue().ToString();
            if (value.Equals(TTS_NONE))
            {
                return;
            }
            TTSLanguagePackInfo lpkInfo;
            if (forWrite)
            {
                // The field value is looked up as a package name, ignoring case; in write mode
                // packageFilePathDict must be supplied.
                if (packageFilePathDict.TryGetValue(value, out var package))
                {
                    // The dictionary value is cast to PcrCps20TextToSpeech, and the pack info is
                    // read from that type.
                    PcrCps20TextToSpeech ttsPkt = package as PcrCps20TextToSpeech;
                    lpkInfo = GenerateTtsLpkInfoFromTtsPak(ttsPkt);
                }
                else
                {
                    string errorMsg = string.Format(CultureInfo.InvariantCulture, "Text To Speech file for {0} is not found in local storage folder.", value);
                    throw new Cps2Exception(Cps2ErrorCodes.MVLpkResolveFail, errorMsg);
                }
            }
            else // read 
            {
                // In read mode the pack info is derived only from the selected package name,
                // without a file path.
                lpkInfo = CovertTTSPackageNameToTTSPakInfo(value);

            }
            ttslpkData.LanguagePacks.Add(lpkInfo);
        }

        /// <summary>
        /// Copies name, language id, speaker, gender and RM file URL from the package. A version
        /// string that is not an unsigned integer leaves the matching version property unchanged.
        /// </summary>
        private TTSLanguagePackInfo GenerateTtsLpkInfoFromTtsPak(PcrCps20TextToSpeech pcrTextToSpeech)
        {
            TTSLanguagePackInfo lpkInfo = new TTSLanguagePackInfo
            {
                Name = pcrTextToSpeech.Name,
                PackID = pcrTextToSpeech.LanguageID,
                SpeakerName = pcrTextToSpeech.SpeakerName,
                VoiceGender = pcrTextToSpeech.VoiceGender,
                PackFilePath = pcrTextToSpeech.RMFile.Url,
                sourceFilePath = pcrTextToSpeech.RMFile.Url
            };

            if (uint.TryParse(pcrTextToSpeech.MajorVersion, out var version))
            {
                lpkInfo.MajorVersion = version;
            }
            if (uint.TryParse(pcrTextToSpeech.MinorVersion, out version))
            {
                lpkInfo.MinorVersion = version;
            }

            return lpkInfo;
        }

        /// <summary>
        /// The name needs at least four '_'-separated parts with a byte in the fourth. Example:
        /// "TTS_enUS_Voice_2" gives LanguageCode and PackID "enUS", SpeakerName "Voice" and
        /// VoiceGender 2, while the first part is not used.
        /// </summary>
        private TTSLanguagePackInfo CovertTTSPackageNameToTTSPakInfo(string ttsPackageName, string filePath = null)
        {
            var result = new TTSLanguagePackInfo()
            {
                Name = ttsPackageName,
                LanguageCode = ttsPackageName.Split(TTS_PACKAGE_NAME_SEPARATOR)[1],
                PackID = ttsPackageName.Split(TTS_PACKAGE_NAME_SEPARATOR)[1],
                SpeakerName = ttsPackageName.Split(TTS_PACKAGE_NAME_SEPARATOR)[2],
                VoiceGender = byte.Parse(ttsPackageName.Split(TTS_PACKAGE_NAME_SEPARATOR)[3]),
                PackFilePath = filePath,
                sourceFilePath = filePath
            };
            return result;
        }

        /// <summary>
        /// Only CAPACITY_MAX and CAPACITY_MAX_AUS_NZ get a welcome bitmap; the old set is removed
        /// first, so a null result from the helper leaves pba without one.
        /// </summary>
        public override void SetWelcomeBitmap(PbaObject pba, IBLDocument doc)
        {
            switch (doc.ProductLine)
            {
                case ProductFamily.CAPACITY_MAX:
                case ProductFamily.CAPACITY_MAX_AUS_NZ:
                    if (pba.FileSetList == null)
                    {
                        pba.FileSetList = new List<FileSet>();
                    }

                    pba.FileSetList.RemoveAll(a => a.Name.Equals("WelcomeBitmap"));

                    FileSet welcomeBmpFileSet = _pcr_ContextForWriteTargetHelper.GetWelcomeBitMapSet(doc);
                    if (welcomeBmpFileSet != null)
                    {
                        pba.FileSetList.Add(welcomeBmpFileSet);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Acts only for CAPACITY_MAX when the target codeplug, which must be a MatrixCodeplug,
        /// requests the WoC file upload. Any previous WoCConfigFile set is then replaced with the
        /// helper's set, if the helper returns one.
        /// </summary>
        public override void ProcessWoCConfigFileForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IBLDocument doc = contextForWriteTarget.TargetDoc;
            bool WoCFileUpload = ((contextForWriteTarget.TargetCodeplug) as MatrixCodeplug).WaveOnCloudFileUpload;
            if (doc.ProductLine != ProductFamily.CAPACITY_MAX || (!WoCFileUpload))
            {
                return;
            }

            if (pba.FileSetList == null)
            {
                pba.FileSetList = new List<FileSet>();
            }

            pba.FileSetList.RemoveAll(a => a.Name.Equals("WoCConfigFile"));

            FileSet wocCfgFileSet = _pcr_ContextForWriteTargetHelper.GetWoCConfigFileSet(doc);
            if (wocCfgFileSet != null)
            {
                pba.FileSetList.Add(wocCfgFileSet);
            }
        }



        /// <summary>
        /// Reads the file paths registered for packageType on the context, which must be a
        /// CpsContextForWriteTarget, and converts the document's product line to the PACType used
        /// for parsing.
        /// </summary>
        private IList<KeyValuePair<PackageFileInfo, Package>> GetPackageInfoFromFileList(ContextForWriteTarget contextForWriteTarget, PackageType packageType)
        {
            var packageFileList = (contextForWriteTarget as CpsContextForWriteTarget).PackageFileList[packageType];
            var pacType = BL.Utility.Extension.Convert(contextForWriteTarget.TargetDoc.ProductLine);
            return GetPackageInfoKeyPair(packageFileList, pacType, packageType);
        }

        /// <summary>
        /// Base on the package PacType and packageFileList to analysis the key/value pair which key is PackageFileInfo and value is Package 
        /// </summary>
        private IList<KeyValuePair<PackageFileInfo, Package>> GetPackageInfoKeyPair(List<string> packageFileList, PACType pacType, PackageType pkgType)
        {
            // Each path becomes a PackageFileInfo wrapping a new FileInfo; the DI-resolved
            // IOperations then pairs each file with its parsed Package, and the result is
            // materialized into a list.
            var findFileItems = packageFileList.Select(x => new PackageFileInfo() {pkgFile = new FileInfo(x)});
            return DependencyInjectionMainContainer
                .MainDependencyInjectionContainer.GetInstance<IOperations>()
                .AnalysisListPackageInfo(findFileItems.ToList(), pacType, pkgType)
                .ToList();
        }

        /// <summary>
        /// For the three CAPACITY_MAX families, returns while TTS is empty or NONE. When a TTS pack
        /// is selected, or the document has no TTS field at all, the visitor runs over the whole
        /// document from the root and the VoiceAnnouncementListItems records are deleted.
        /// </summary>
        public override void HandleVATTSDependency(IBLDocument doc, Pritatro.CommonCPS.Server.EntityModel.Codeplug codeplug)
        {
            if (doc.ProductLine != ProductFamily.CAPACITY_MAX
                && doc.ProductLine != ProductFamily.CAPACITY_MAX_AUS_NZ
                && doc.ProductLine != ProductFamily.CAPACITY_MAX_NOR)
            {
                return;
            }

            IField tts = GetTTSField(doc);

            if (tts != null)
            {
                string ttsValue = tts.GetFieldValue().ToString();
                if (String.IsNullOrEmpty(ttsValue) || ttsValue.Equals(TTS_NONE))
                {
                    return;
                }
            }

            using (var visitor = new VAFieldResetToNoneVisitor())
            {
                doc.Root.Accept(visitor);
            }

            // Deletes from the first VoiceAnnouncement record of the current configuration, which
            // must exist for the indexer.
            doc.CurConfiguration.GetRecSetOfTopLevel("VoiceAnnouncement")[0].GetRecSetFromSelf("VoiceAnnouncementListItems").DelAllRecords();
        }

        /// <summary>
        /// Returns null when the document has no VoiceAnnouncement record; otherwise it returns the
        /// VAC_TTSLANGPACK field of the first record.
        /// </summary>
        private IField GetTTSField(IBLDocument blDoc)
        {
            IRecSet recVAList = blDoc.Root.GetRecSetOfTopLevel("VoiceAnnouncement");
            IField field = null;
            if (recVAList != null && recVAList.TotalNum > 0)
            {
                field = recVAList[0].GetField("VAC_TTSLANGPACK");
            }
            return field;
        }

        /// <summary>
        /// Create a PbaObject that only contains voice announcement in iServer
        /// </summary>
        /// <param name="voiceannouncementFilePathList">voice announcement file path list</param>
        public override PbaObject CreateReferencePbaWithVoiceAnnouncement(List<string> voiceannouncementFilePathList)
        {
            var pba = new PbaObject();

            // The start of parsing the voice announcement
            FileSet serverVAFileSet = new FileSet("VoiceAnnouncementInServer");
            // Adds to the FileSetList of a freshly created PbaObject, which is used here without a
            // null check.
            pba.FileSetList.Add(serverVAFileSet);

            foreach (var singleFilePath in voiceannouncementFilePathList)
            {
                FileInfo vaFileInfo = new FileInfo(singleFilePath);
                // Paths that do not exist are skipped without error, so the set can end up with
                // fewer items than paths, or none.
                if (vaFileInfo.Exists)
                {
                    string packName = vaFileInfo.Name;
                    long fileSize = vaFileInfo.Length;
                    // Items hold only the target path VAPATH plus the file name and the size;
                    // source path and content are left null.
                    FileItem fileItem = new FileItem(
                        (ushort)(FileCopyType.WEB_FILE | FileCopyType.DELETE_OLD | FileCopyType.NAME_REQIRED),
                        VAPATH + packName,
                        fileSize,
                        null,
                        null,
                        null);
                    serverVAFileSet.FileItemsList.Add(fileItem);
                }
            }

            return pba;
        }

        /// <summary>
        /// Returns an empty list when the pba, its FileSetList or the VoiceAnnouncement set
        /// (matched by exact ordinal name) is missing. Otherwise it pairs each item's FilePath with
        /// its content, and items with null or empty content are left out.
        /// </summary>
        public override List<KeyValuePair<string, byte[]>> GetVoiceannouncementFileContentKeyPairList(PbaObject pbaObject)
        {
            var keyValuePairList = new List<KeyValuePair<string, byte[]>>();

            if (pbaObject?.FileSetList != null)
            {
                var voiceAnnouncementFileSet = pbaObject.FileSetList.Find(a => a.Name.Equals("VoiceAnnouncement", StringComparison.Ordinal));

                if (voiceAnnouncementFileSet?.FileItemsList != null)
                {
                    keyValuePairList = voiceAnnouncementFileSet.FileItemsList.Where(fileItem => (fileItem.FileContent != null) && fileItem.FileContent.Length > 0).Select(fileItem => new KeyValuePair<string, byte[]>(fileItem.FilePath, fileItem.FileContent)).ToList();
                }
            }

            return keyValuePairList;
        }

        /// <summary>
        /// The result depends only on the document's ProductLine, converted by CommonUtility.
        /// </summary>
        public override Pritatro.Common.Communication.CommonUtil.ProductFamily GetCccProductFamily(IBLDocument doc, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
        {
            return CommonUtility.ProductFamilyConverter.ToCCCProduectFamily(doc.ProductLine);
        }

    }
}
