/*
 * Decides how a radio's language-pack files must change to match a language pack package, and
 * builds the lists of files to delete from and write to the radio. A caller builds the engine with
 * the package details, then calls PrepareWriteRadioLanguagePack with the radio's current file
 * list. That method picks a path by connection type, target language, manifest presence and the
 * upgrade setting, and returns an LPUpdateType plus the delete and write lists. The helpers share
 * the three LanguagePackData fields and prune them in place, so they rely on running in that order
 * within one prepare call. Cleanup afterwards removes the package files from the
 * LangPackXferFolderPath folder.
 */
using System.IO;
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.Error;
using Pritatro.Common.Communication.CommonUtil;
using CommonCommunicationError;

namespace Pritatro.Common.Communication.CommonUtil
{
    [SuppressMessage("Microsoft.Design", "CA1020", Justification = "Users of this class require the same set of namespaces.")]
    public sealed class LPEngine
    {
        /// <summary>
        /// Radio's current files from the last prepare call; ManifestExists, NewSupportedExists and
        /// IsRadManifestMissing read this list.
        /// </summary>
        private LanguagePackData RadioLPData;
        /// <summary>
        /// Files to remove from the radio. When the radio list is non-empty this is the same object
        /// as RadioLPData, so removing an entry here also removes it from the radio list.
        /// </summary>
        private LanguagePackData DeleteLPData;
        /// <summary>
        /// Files to send to the radio. It is created once in the constructor, filled by
        /// GetRadioLPUpdateType, then pruned and given a manifest entry.
        /// </summary>
        private LanguagePackData WriteLPData;
        /// <summary>
        /// Language pack package information
        /// </summary>
        private readonly LanguagePackInfo langPackInfo;
        /// <summary>
        /// Read as 0, 1, 2 or other; GetRadioLPUpdateType shows how each value changes the chosen
        /// path.
        /// </summary>
        private readonly int UpgradRadioLangSetting;
        /// <summary>
        /// Set only on the External_MDM path and by CompareLP, to tell the caller why a full update
        /// over the air was or was not done.
        /// </summary>
        public CommonCommunicationError.CommonCommunicationErrorCode warningOTAPMessage { get; private set; }
        /// <summary>
        /// Extra 512,000 bytes added to every space requirement, on top of the write list and
        /// manifest sizes.
        /// </summary>
        private readonly int iBuffer = 512000;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="productModId">product model id</param>
        /// <param name="modelType">model type</param>
        /// <param name="packageFilePath">package file's path</param>
        /// <param name="upgradRadioLangSetting">radio language upgrade setting</param>
        /// <exception cref="CommonException">if error retrieving data associated with the DCD, Model, MN or Repro</exception>
        public LPEngine(
            string productModId, ModelType modelType, string packageFilePath, int upgradRadioLangSetting)
        {
            // Starts empty; GetRadioLPUpdateType appends one entry per package file.
            WriteLPData = new LanguagePackData();
            UpgradRadioLangSetting = upgradRadioLangSetting;
            this.langPackInfo = new LanguagePackInfo(productModId, modelType, packageFilePath);
        }

        /// <summary>
        /// Records the radio's files, seeds the delete list from them, computes the update type and
        /// hands out both lists. The out lists are the engine's own objects, not copies.
        /// </summary>
        public LPUpdateType PrepareWriteRadioLanguagePack(
            DeviceInfo devInfo,
            LanguagePackData radioLPData, out LanguagePackData delLPData, out LanguagePackData writeLPData, bool isFlashportProgramming)
        {
            RadioLPData = radioLPData;
            // Must run before the type is computed, because every helper reads or prunes
            // DeleteLPData.
            copyRadioDataToDeleteData();
            LPUpdateType updateType = GetRadioLPUpdateType(isFlashportProgramming, devInfo);

            delLPData = this.DeleteLPData;
            writeLPData = this.WriteLPData;
            return updateType;
        }

        /// <summary>
        /// Returns an empty string when the radio list is null or empty. Otherwise it reads the
        /// first file name starting with dat_ and takes the five characters after its first
        /// underscore, e.g. dat_en_US.bin gives en_US. A name too short for five characters makes
        /// Substring throw; that exception is swallowed and the scan moves on.
        /// </summary>
        private String GetRadioLanguage()
        {
            String currentLPLanguage = String.Empty;
            if (RadioLPData != null && RadioLPData.LanguagePacks.Count > 0)
            {
                foreach (AstroFilePackInfo radioFilePackInfo in RadioLPData.LanguagePacks)
                {
                    currentLPLanguage = radioFilePackInfo.radioFilePath;
                    if (!String.IsNullOrEmpty(currentLPLanguage) && currentLPLanguage.StartsWith("dat_", StringComparison.Ordinal))
                    {
                        try
                        {
                            currentLPLanguage = currentLPLanguage.Substring(currentLPLanguage.IndexOf("_", StringComparison.Ordinal) + 1, 5);
                            break;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return currentLPLanguage;
        }
        /// <summary>
        /// Fills the write list from the package, then picks the update type. Over External_MDM the
        /// result is NoLPUpdate unless an exception is thrown. Elsewhere, an English target deletes
        /// everything, a missing radio manifest forces delete-then-write, and the upgrade setting
        /// chooses between no update, delete-then-write and a file-by-file comparison.
        /// </summary>
        private LPUpdateType GetRadioLPUpdateType(bool isFlashportProgramming, DeviceInfo devInfo)
        {
            foreach (KeyValuePair<string, LanguagePackInfo.FileData> kvp in langPackInfo.data)
            {
                // Every package file is queued as a Vocoder entry keyed by its id, all sharing the
                // package's lpk path as encFileName. No radio path is set, so CompareLPFiles
                // matches these entries by sourceFilePath.
                string lpFileName = kvp.Value.fileName;
                string encFileName = langPackInfo.LpkFilePath;
                PopulateLPData(AstroFilePackInfo.LanguagePackType.Vocoder, kvp.Key, lpFileName, encFileName, kvp.Value.fileSize, WriteLPData);
            }
            bool isNewLPSupport = false;

            // A radio that already holds the NewLPSupportFile gets NewLPWrite instead of the older
            // write types further down.
            foreach (LanguagePackBase lp in RadioLPData.LanguagePacks)
            {
                if (((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile)
                {
                    isNewLPSupport = true;
                    break;
                }
            }

            // With no ConnectionInfo the over-the-air branch is skipped.
            if ((devInfo.ConnectionInfo != null))
            {
                // Over External_MDM the comparison runs only for its warning, and every path that
                // does not throw returns NoLPUpdate.
                if ((devInfo.ConnectionInfo.ConnectionType.Equals(ConnectionType.External_MDM)))
                {
                    // English with the radio manifest present does not return here; it ends at the
                    // throw below.
                    if (langPackInfo.TargetLanguage.Equals("English"))
                    {
                        if (IsRadManifestMissing())
                        {
                            return LPUpdateType.NoLPUpdate;
                        }
                    }
                    else if (string.Equals(GetRadioLanguage(), langPackInfo.LangPackLanguageId, StringComparison.Ordinal))
                    {
                        // Same language on both sides: a missing manifest only yields a warning.
                        if (IsRadManifestMissing())
                        {
                            warningOTAPMessage = CommonCommunicationErrorCode.ManifestFileMissingNewOTAMessage;
                            return LPUpdateType.NoLPUpdate;
                        }
                        // 0 always compares, 1 compares only when the package is flagged critical,
                        // and any other value just records that no full update runs over OTAP.
                        // CompareLP may prune both lists and can throw FlashMemoryFull.
                        switch (UpgradRadioLangSetting)
                        {
                            case 0:
                                CompareLP(isNewLPSupport);
                                break;
                            case 1:
                                if (langPackInfo.GlobalCriticalFlag)
                                {
                                    CompareLP(isNewLPSupport);
                                }
                                break;
                            default:
                                warningOTAPMessage = CommonCommunicationErrorCode.InfoNoFullUpdateOverOTAP;
                                break;
                        }
                        return LPUpdateType.NoLPUpdate;
                    }
                    // Reached when the languages differ, or when English is targeted while the
                    // radio manifest is present.
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.NoUpdateBecauseWarningOTAP);
                }
            }

            // Non-OTAP path: switching to English removes every pack, unless the radio has none.
            if (langPackInfo.TargetLanguage.Equals("English"))
            {
                if (RadioLPData.LanguagePacks.Count < 1)
                {
                    return LPUpdateType.NoLPUpdate;
                }

                // The radio's manifest entry stays in the delete-all list and is marked with the
                // manifest type.
                AstroFilePackInfo delManifest = (AstroFilePackInfo)this.DeleteLPData.LanguagePacks.Find(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; });
                if (delManifest != null)
                {
                    delManifest.fileType = AstroFilePackInfo.LanguagePackType.LanguagePackManifest;
                }
                return LPUpdateType.DeleteAllLP;
            }
            else
            {
                // With no radio manifest no comparison is made, and the whole delete list is
                // replaced by the write list.
                if (IsRadManifestMissing())
                {
                    return CalDeleteThenWrite(isNewLPSupport);
                }
                else
                {
                    // Setting 1 with the same language, outside flashport programming, skips the
                    // update unless the package is critical. Setting 2 outside flashport always
                    // replaces everything, and any other case compares file by file.
                    bool isSingleBandRadio = false;
                    if ((UpgradRadioLangSetting == 1) && (string.Equals(GetRadioLanguage(), langPackInfo.LangPackLanguageId, StringComparison.Ordinal))
                        && !isFlashportProgramming)
                    {
                        isSingleBandRadio = true;
                    }

                    if (isSingleBandRadio && !this.langPackInfo.GlobalCriticalFlag)
                    {
                        return LPUpdateType.NoLPUpdate;
                    }
                    else if ((UpgradRadioLangSetting == 2) && !isFlashportProgramming)
                    {
                        return CalDeleteThenWrite(isNewLPSupport);
                    }
                    else
                    {
                        return CompareLPFiles(isNewLPSupport);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the comparison and, when it calls for a full replacement, records that the critical
        /// flag caused a full update; the chosen type itself is dropped.
        /// </summary>
        private void CompareLP(bool isNewLPSupport)
        {
            LPUpdateType lpUpdateType = CompareLPFiles(isNewLPSupport);
            if (lpUpdateType == LPUpdateType.DeleteThenWriteLP || lpUpdateType == LPUpdateType.WriteThenDeletLP)
            {
                warningOTAPMessage = CommonCommunicationErrorCode.InfoFullUpdateBecauseCriticalUpdateFlag;
            }
        }
        /// <summary>
        /// True when no radio entry's path equals the package's manifest name.
        /// </summary>
        private Boolean IsRadManifestMissing()
        {
            return (AstroFilePackInfo)RadioLPData.LanguagePacks.Find(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; }) == null;
        }
        /// <summary>
        /// Needed space is the write sizes plus the manifest file length plus the buffer, and it
        /// must fit in free space plus what deleting frees. E.g. 1,000,000 + 4,000 + 512,000 =
        /// 1,516,000 fits when 1,000,000 is free and 600,000 will be deleted. Convert.ToInt32
        /// throws OverflowException for a manifest over int.MaxValue bytes.
        /// </summary>
        private LPUpdateType CalDeleteThenWrite(bool isNewLPSupport)
        {
            int lpSize = GetLPDataSize(WriteLPData) + Convert.ToInt32(new FileInfo(langPackInfo.ManifestFilePath).Length) + iBuffer;
            int delLpSize = GetLPDataSize(DeleteLPData);
            if (lpSize <= ((long)RadioLPData.AvailableSpace + delLpSize))
            {
                // The manifest entry carries sourceFilePath and size 0, so it adds nothing to
                // later size sums.
                if (isNewLPSupport)
                {
                    PopulateManifestData(AstroFilePackInfo.LanguagePackType.LanguagePackManifest,
                        langPackInfo.ManifestFile,
                        langPackInfo.ManifestFilePath, 0, WriteLPData, LPUpdateType.OnlyWriteNoDeleteLP);
                    return (LPUpdateType.NewLPWrite);
                }
                PopulateManifestData(AstroFilePackInfo.LanguagePackType.LanguagePackManifest,
                    langPackInfo.ManifestFile,
                    langPackInfo.ManifestFilePath, 0, WriteLPData, LPUpdateType.DeleteThenWriteLP);
                return (LPUpdateType.DeleteThenWriteLP);
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.FlashMemoryFull);
            }
        }
        /// <summary>
        /// Prefers writing before deleting when free space alone holds the write list, manifest and
        /// buffer. Otherwise it deletes first if the delete list frees enough space, and throws
        /// FlashMemoryFull if not.
        /// </summary>
        private LPUpdateType CalculateLPUpdateType(bool isNewLPSupport)
        {
            int lpSize = GetLPDataSize(WriteLPData);
            lpSize += Convert.ToInt32(new FileInfo(langPackInfo.ManifestFilePath).Length) + iBuffer;
            AstroFilePackInfo delManifest;
            if (lpSize <= RadioLPData.AvailableSpace)
            {
                PopulateManifestData(AstroFilePackInfo.LanguagePackType.LanguagePackManifest,
                    langPackInfo.ManifestFile,
                    langPackInfo.ManifestFilePath, 0, WriteLPData, LPUpdateType.WriteThenDeletLP);
                // In write-then-delete mode the radio's manifest entry in the delete list is
                // rewritten to describe the package manifest, with its radio path cleared.
                delManifest = (AstroFilePackInfo)DeleteLPData.LanguagePacks.Find(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; });
                if (delManifest != null)
                {
                    delManifest.fileType = AstroFilePackInfo.LanguagePackType.LanguagePackManifest;
                    delManifest.sourceFilePath = langPackInfo.ManifestFile;
                    delManifest.radioFilePath = null;
                    delManifest.encFileName = langPackInfo.ManifestFilePath;
                }
                if (isNewLPSupport)
                {
                    return (LPUpdateType.NewLPWrite);
                }
                else
                {
                    return (LPUpdateType.WriteThenDeletLP);
                }
            }
            // Same lpSize as above, now checked against free space plus the space that deleting
            // frees.
            int delLpSize = GetLPDataSize(DeleteLPData);
            if (lpSize <= (RadioLPData.AvailableSpace + delLpSize))
            {
                PopulateManifestData(AstroFilePackInfo.LanguagePackType.LanguagePackManifest,
                    langPackInfo.ManifestFile, langPackInfo.ManifestFilePath, 0, WriteLPData, LPUpdateType.DeleteThenWriteLP);
                if (isNewLPSupport)
                {
                    return (LPUpdateType.NewLPWrite);
                }
                else
                {
                    return (LPUpdateType.DeleteThenWriteLP);
                }
            }
            throw new CommonCommunicationException(CommonCommunicationErrorCode.FlashMemoryFull);
        }
        /// <summary>
        /// Prunes both lists so that only real changes remain. It then returns NoLPUpdate or
        /// DeleteAllLP when nothing is left to write, or has CalculateLPUpdateType size the update
        /// and choose the write order.
        /// </summary>
        private LPUpdateType CompareLPFiles(bool isNewPLSupport)
        {
            // Iterates a copy because matching entries are removed from WriteLPData inside the
            // loop.
            List<LanguagePackBase> writeList = new List<LanguagePackBase>(WriteLPData.LanguagePacks);
            foreach (AstroFilePackInfo fp in writeList)
            {
                // A package file whose name is already a radio path is dropped from both lists:
                // nothing to delete and nothing to write.
                int count = this.DeleteLPData.LanguagePacks.RemoveAll(lp => { return (((AstroFilePackInfo)lp).radioFilePath == fp.sourceFilePath); });
                if (count > 0)
                {
                    WriteLPData.LanguagePacks.RemoveAll(lp => { return (((AstroFilePackInfo)lp).sourceFilePath == fp.sourceFilePath); });
                }
            }

            // Nothing left to write. With new-LP support the result is NoLPUpdate only when the
            // delete list holds just the support file, or that file plus the manifest; otherwise
            // control falls through to the checks below and on to CalculateLPUpdateType.
            if (WriteLPData.LanguagePacks.Count.Equals(0))
            {
                if (isNewPLSupport)
                {
                    if (this.DeleteLPData.LanguagePacks.Count.Equals(1) && NewSupportedExists())
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                    else if (this.DeleteLPData.LanguagePacks.Count.Equals(2) && ManifestExists() && NewSupportedExists())
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                }
                else
                {
                    // Without new-LP support, no leftovers, or one leftover while the radio holds
                    // the manifest, means no update. Otherwise the result is DeleteAllLP, and with
                    // two or more leftovers the manifest is first taken off the delete list.
                    if (this.DeleteLPData.LanguagePacks.Count.Equals(0))
                    {
                        return LPUpdateType.NoLPUpdate;
                    }
                    else if (this.DeleteLPData.LanguagePacks.Count.Equals(1))
                    {
                        if (ManifestExists())
                        {
                            return (LPUpdateType.NoLPUpdate);
                        }
                        return (LPUpdateType.DeleteAllLP);
                    }
                    else
                    {
                        if (ManifestExists())
                        {
                            this.DeleteLPData.LanguagePacks.RemoveAll(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; });
                        }

                        return (LPUpdateType.DeleteAllLP);
                    }
                }
            }

            else
            {
                // Works on copies so entries can be removed from the real lists mid-loop; the
                // manifest and support file are left out of matching.
                List<LanguagePackBase> writeData = new List<LanguagePackBase>(WriteLPData.LanguagePacks);
                List<LanguagePackBase> delData = null;
                delData = new List<LanguagePackBase>(this.DeleteLPData.LanguagePacks);
                delData.RemoveAll(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; });
                delData.RemoveAll(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile; });

                string delLang = null;
                string lang = null;
                //Check for version update in case of
                //region data files
                foreach (AstroFilePackInfo fpWriteList in writeData)
                {
                    // Names are matched on the part before their last underscore, then compared by
                    // the first x.y.z version in each name.
                    lang = fpWriteList.sourceFilePath;
                    foreach (AstroFilePackInfo fpDeleteList in delData)
                    {
                        delLang = fpDeleteList.radioFilePath;
                        try
                        {
                            // A write name without an underscore makes Substring throw, and the
                            // outer catch turns that into CannotUpdateLanguagePack.
                            string partLang = lang.Substring(0, lang.LastIndexOf("_", StringComparison.Ordinal));
                            try
                            {
                                // A radio name without an underscore, or a null one, throws here;
                                // the inner catch swallows it and that radio entry is skipped.
                                string partLangDel = delLang.Substring(0, delLang.LastIndexOf("_", StringComparison.Ordinal));

                                if (partLang == partLangDel)
                                {
                                    // E.g. region_eu_1.2.0 and region_eu_1.1.0 share region_eu and
                                    // yield versions 1.2.0 and 1.1.0.
                                    Regex pattern = new Regex(@"(\d+\.\d+\.\d+)");
                                    Match lang_match = pattern.Match(lang);
                                    if (lang_match.Success)
                                    {
                                        Match delLang_match = pattern.Match(delLang);
                                        if (delLang_match.Success)
                                        {
                                            Version packageVersion = new Version(lang_match.Value);
                                            Version radioVersion = new Version(delLang_match.Value);

                                            // Newer package: both entries stay, so the old file is
                                            // deleted and the new one written.
                                            if (packageVersion.CompareTo(radioVersion) > 0)
                                            {
                                                break;
                                            }
                                            else if (packageVersion.CompareTo(radioVersion) == 0)
                                            {
                                                // Equal versions: keep scanning the remaining radio
                                                // entries for this package file.
                                                continue;
                                            }
                                            // Package older than the radio: the radio's file is
                                            // kept by dropping both entries.
                                            WriteLPData.LanguagePacks.Remove(fpWriteList);
                                            this.DeleteLPData.LanguagePacks.Remove(fpDeleteList);
                                        }
                                        // A radio name without a version, or an older package,
                                        // ends the scan for this package file.
                                        break;
                                    }
                                    else
                                    {
                                        //the language pack does not contain a version, cannot execute version update
                                        throw new CommonCommunicationException(CommonCommunicationErrorCode.CannotUpdateLanguagePack);
                                    }
                                }
                            }
                            catch (CommonCommunicationException)
                            {
                                throw;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        catch
                        {
                            throw new CommonCommunicationException(CommonCommunicationErrorCode.CannotUpdateLanguagePack);
                        }
                    }
                }
            }
            // Same empty-write checks as above, now after version pruning; any case not settled
            // here goes to CalculateLPUpdateType.
            if (isNewPLSupport)
            {
                if (WriteLPData.LanguagePacks.Count.Equals(0))
                {
                    if (this.DeleteLPData.LanguagePacks.Count.Equals(1) && NewSupportedExists())
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                    else if (this.DeleteLPData.LanguagePacks.Count.Equals(2) && ManifestExists() && NewSupportedExists())
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                }
            }
            else
            {
                if (WriteLPData.LanguagePacks.Count.Equals(0))
                {
                    if (this.DeleteLPData.LanguagePacks.Count.Equals(0))
                    {
                        return LPUpdateType.NoLPUpdate;
                    }
                    else if (this.DeleteLPData.LanguagePacks.Count.Equals(1))
                    {
                        if (ManifestExists())
                        {
                            return (LPUpdateType.NoLPUpdate);
                        }
                        return (LPUpdateType.DeleteAllLP);
                    }
                    else
                    {
                        if (ManifestExists())
                        {
                            this.DeleteLPData.LanguagePacks.RemoveAll(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; });
                        }

                        return (LPUpdateType.DeleteAllLP);
                    }
                }
            }
            // Something is still to write, or a new-LP case was not settled above: size and order
            // the update, which may throw FlashMemoryFull.
            return (this.CalculateLPUpdateType(isNewPLSupport));
        }

        /// <summary>
        /// Both checks read the radio list, which is the same object as the delete list when it is
        /// non-empty.
        /// </summary>
        private Boolean ManifestExists()
        {
            return (RadioLPData.LanguagePacks.Exists(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile; }));
        }

        private Boolean NewSupportedExists()
        {
            return (RadioLPData.LanguagePacks.Exists(lp => { return ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile; }));
        }

        /// <summary>
        /// Builds a write-list entry with source name, size, encrypted package path and id, leaving
        /// radioFilePath unset.
        /// </summary>
        private void PopulateLPData(
            AstroFilePackInfo.LanguagePackType LPType,
            string sLpFileId,
            string sLPFileName,
            string sEncFileName,
            int sSize,
            LanguagePackData LPData)
        {
            AstroFilePackInfo info = new AstroFilePackInfo();
            info.fileType = LPType;
            info.sourceFilePath = sLPFileName;
            info.radioFileSize = sSize;
            info.encFileName = sEncFileName;
            info.sourceFileId = sLpFileId;
            LPData.LanguagePacks.Add(info);
        }

        /// <summary>
        /// The manifest name goes into radioFilePath for write-then-delete, and into sourceFilePath
        /// for delete-then-write or write-only; any other type sets neither.
        /// </summary>
        private void PopulateManifestData(AstroFilePackInfo.LanguagePackType LPType,
            string sLPFileName, string sEncFileName, int sSize, LanguagePackData LPData, LPUpdateType updateType)
        {
            AstroFilePackInfo info = new AstroFilePackInfo();
            info.fileType = LPType;
            if (updateType == LPUpdateType.WriteThenDeletLP)
            {
                info.radioFilePath = sLPFileName;
            }
            else if ((updateType == LPUpdateType.DeleteThenWriteLP) ||
                (updateType == LPUpdateType.OnlyWriteNoDeleteLP))
            {
                info.sourceFilePath = sLPFileName;
            }
            info.radioFileSize = sSize;
            info.encFileName = sEncFileName;
            LPData.LanguagePacks.Add(info);
        }

        /// <summary>
        /// Sums radioFileSize over the list; every entry must be an AstroFilePackInfo or the cast
        /// throws.
        /// </summary>
        private int GetLPDataSize(LanguagePackData LPData)
        {
            return LPData.LanguagePacks.Sum(afp => ((AstroFilePackInfo)afp).radioFileSize);
        }

        /// <summary>
        /// An empty radio list gives a fresh empty delete list; otherwise the delete list is the
        /// radio object itself, not a copy.
        /// </summary>
        private void copyRadioDataToDeleteData()
        {
            DeleteLPData = new LanguagePackData();
            if (!RadioLPData.LanguagePacks.Count.Equals(0))
            {
                DeleteLPData = RadioLPData;
            }
        }

        /// <summary>
        /// Deletes every top-level .lpk file and the lang.mnfk file in LangPackXferFolderPath,
        /// clearing attributes first so read-only files can be deleted. Any error, including a
        /// missing folder, is swallowed and stops the rest of the cleanup.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                foreach (string file in Directory.EnumerateFiles(langPackInfo.LangPackXferFolderPath, "*.lpk", SearchOption.TopDirectoryOnly)
                .Select(file => file))
                {
                    if (file != null)
                        if (File.Exists(file))
                        {
                            File.SetAttributes(file, FileAttributes.Normal);
                            File.Delete(file);
                        }
                }
                var encFile = Directory.GetFiles(langPackInfo.LangPackXferFolderPath, "lang.mnfk", SearchOption.TopDirectoryOnly).FirstOrDefault();
                if (encFile != null)
                    if (File.Exists(encFile))
                    {
                        File.SetAttributes(encFile, FileAttributes.Normal);
                        File.Delete(encFile);
                    }
            }
            catch (Exception)
            {
            }
        }
    }
}
