/*
 * Works out how a radio's language pack files must change during an upgrade by comparing the files
 * already on the radio with the files listed in a package. The constructor loads the package
 * description. PrepareWriteRadioLanguagePack takes the radio's file list, makes it the delete list
 * and fills the write list from the package. It then walks a decision tree over connection type,
 * target language, manifest presence, the upgrade setting and free space, during which
 * CompareLPFiles and the space checks prune both lists and add a manifest entry. Both lists return
 * through out parameters with the chosen LPUpdateType, over-the-air warnings land in
 * warningOTAPMessage, and Cleanup removes staged files from the transfer folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using Pritatro.Common.Communication.Pba;

namespace Pritatro.Common.Communication
{
    #region Enumerations

    /// <summary>
    /// Result of the update decision; the caller receives it together with the delete and write
    /// lists that it describes.
    /// </summary>
    internal enum LPUpdateType
    {
        /// <summary>
        /// Returned when nothing needs writing or deleting, and on every over-the-air path for a
        /// non-English target that does not throw.
        /// </summary>
        NoLPUpdate,
        /// <summary>
        /// Never returned here; it is only passed to PopulateManifestData, where it makes the
        /// manifest entry carry its name in sourceFilePath.
        /// </summary>
        OnlyWriteNoDeleteLP,
        /// <summary>
        /// Returned when the package files plus the manifest and buffer fit in the free space
        /// alone, so writing can come before deleting.
        /// </summary>
        WriteThenDeletLP,
        /// <summary>
        /// Returned when the write fits only after counting the space freed by deleting the radio's
        /// files.
        /// </summary>
        DeleteThenWriteLP,
        /// <summary>
        /// Returned for an English target, or when no package file remains to write but radio files
        /// remain to delete.
        /// </summary>
        DeleteAllLP,
        /// <summary>
        /// Returned in place of WriteThenDeletLP or DeleteThenWriteLP when the radio holds the
        /// new-format support file.
        /// </summary>
        NewLPWrite
    }

    #endregion

    #region LPEngine

    /// <summary>
    ///LPEmgine class  to hold all language pack related functionalities.
    /// </summary>
    internal sealed class LPEngine
    {
        #region Properties

        /// <summary>
        /// Radio's current files as passed to PrepareWriteRadioLanguagePack; its entries are
        /// matched through their radioFilePath.
        /// </summary>
        private LanguagePackData RadioLPData;
        /// <summary>
        /// Files to remove from the radio; when the radio list is non-empty this is the same
        /// object, so every removal here also shrinks RadioLPData and changes later lookups on it.
        /// </summary>
        private LanguagePackData DeleteLPData;
        /// <summary>
        /// Package files to write, matched through sourceFilePath; created once in the constructor
        /// and appended to on each PrepareWriteRadioLanguagePack call, so entries from earlier
        /// calls stay in it.
        /// </summary>
        private LanguagePackData WriteLPData;
        /// <summary>
        /// Fixed margin added to the write size in both space checks, on top of the package file
        /// sizes and the manifest length.
        /// </summary>
        private int iBuffer = 512000;
        /// <summary>
        /// Package description loaded in the constructor: file list, languages, manifest and
        /// support file names, critical flag and folder paths.
        /// </summary>
        private LanguagePackInfo langPackInfo;
        /// <summary>
        /// Upgrade language setting; the switches label 0 as add-or-replace and 1 as safe, 2
        /// selects the delete-then-write route outside over-the-air connections, and over the air
        /// any value other than 0 and 1 only sets a warning.
        /// </summary>
        private int UpgradRadioLangSetting;
        /// <summary>
        /// Set only on over-the-air paths and never cleared in this class, so a value from an
        /// earlier call stays visible.
        /// </summary>
        public CommonErrorCode warningOTAPMessage { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor to get the language pack information of the package
        /// </summary>
        /// <param name="productModId">Product model id of the device</param>
        /// <param name="modelType">Model type of the device</param>
        /// <param name="packageFilePath">Path of the package file</param>
        /// <param name="upgradRadioLangSetting">Language update setting of the upgrade</param>
        public LPEngine(string productModId, CommonUtil.ModelType modelType, string packageFilePath, int upgradRadioLangSetting)
        {
            // The write list exists before any call, so GetRadioLPUpdateType can add package
            // entries straight away.
            WriteLPData = new LanguagePackData();

            // The catch rethrows unchanged, so a CommonException raised while loading the package
            // information reaches the caller as is.
            try
            {
                UpgradRadioLangSetting = upgradRadioLangSetting;
                langPackInfo = new LanguagePackInfo(productModId, modelType, packageFilePath);
            }
            catch (CommonException)
            {
                throw;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        ///Language pack update for astro radios which is done during FW Upgrade.
        /// </summary>
        /// <returns>The language pack update type.</returns>
        /// <param name="delLPData">returns DeleteLPData .</param>
        /// <param name="writeLPData">returns WriteLPData .</param>
        public LPUpdateType PrepareWriteRadioLanguagePack(CommonUtil.DeviceInfo devInfo, LanguagePackData radioLPData, out LanguagePackData delLPData, out LanguagePackData writeLPData, bool isFlashportProgramming)
        {
            // Must be set before copyRadioDataToDeleteData, which reads its LanguagePacks and so
            // needs it non-null.
            RadioLPData = radioLPData;
            // The delete list starts as everything on the radio; the later steps prune it down to
            // what really has to go.
            copyRadioDataToDeleteData();
            // This call fills WriteLPData and may prune both lists or add the manifest entry, so
            // the out values below are read only after it returns.
            LPUpdateType lpuType = GetRadioLPUpdateType(isFlashportProgramming, devInfo);
            delLPData = DeleteLPData;
            writeLPData = WriteLPData;
            return lpuType;
        }

        /// <summary>
        /// Get radio language from radio Language pack data
        /// </summary>
        /// <returns>return the radio language string</returns>
        private string GetRadioLanguage()
        {
            // Example: a radio entry named "dat_abcde_1.2.3" yields "abcde", the five characters
            // after the first underscore.
            string sRadioLanguage = "";

            // Null radio data or an empty list returns the empty string.
            if (RadioLPData != null && RadioLPData.LanguagePacks.Count > 0)
            {
                // The variable is overwritten for every entry, so when no entry yields a code the
                // method returns the radioFilePath of the last entry rather than an empty string.
                foreach (var lp in RadioLPData.LanguagePacks)
                {
                    sRadioLanguage = ((AstroFilePackInfo)lp).radioFilePath;
                    if (!string.IsNullOrEmpty(sRadioLanguage) && sRadioLanguage.StartsWith("dat_", StringComparison.Ordinal))
                    {
                        try
                        {
                            // Substring throws when fewer than five characters follow the
                            // underscore; the catch then moves on to the next entry, leaving the
                            // full path in the variable.
                            sRadioLanguage = sRadioLanguage.Substring(sRadioLanguage.IndexOf("_", StringComparison.Ordinal) + 1, 5);
                            break;
                        }
                        catch (Exception) { }
                    }
                }
            }
            return sRadioLanguage;
        }

        /// <summary>
        /// Get radio language pack update type.
        /// </summary>
        /// <param name="isFlashportProgramming"></param>
        /// <param name="devInfo"></param>
        /// <returns>Update type </returns>
        private LPUpdateType GetRadioLPUpdateType(bool isFlashportProgramming, CommonUtil.DeviceInfo devInfo)
        {
            // Each package entry becomes a write entry whose encFileName is the shared .lpk path
            // and whose source id and file name come from the package dictionary.
            foreach (var keyVal in langPackInfo.data)
            {
                var filename = keyVal.Value.fileName;
                var lpkFile = langPackInfo.LpkFilePath;

                PopulateLPData(AstroFilePackInfo.LanguagePackType.LanguagePack, keyVal.Key, filename, lpkFile, keyVal.Value.fileSize, this.WriteLPData);
            }


            //Check if the incoming Language Pack has the support for New LP or not.

            var isNewLPSupport = false;

            // Presence of the support file on the radio decides isNewLPSupport; both branches
            // below run the same steps and differ only in the value passed on.
            foreach (var d in RadioLPData.LanguagePacks)
            {
                if (((AstroFilePackInfo)d).radioFilePath == langPackInfo.NewLPSupportFile)
                {
                    isNewLPSupport = true;
                    break;
                }
            }

            if (!isNewLPSupport)
            {
                // Over the air, a non-English target can only end in NoLPUpdate or an exception,
                // so no file is written on that path.
                if (devInfo.ConnectionInfo != null && devInfo.ConnectionInfo.ConnectionType.Equals(CommonUtil.ConnectionType.OTAP))
                {
                    // An English target with no manifest on the radio needs nothing; with the
                    // manifest present the code falls through to the English block below and
                    // returns DeleteAllLP.
                    if (langPackInfo.TargetLanguage.Equals("English"))
                    {
                        if (IsRadManifestMissing())
                        {                            
                            return LPUpdateType.NoLPUpdate;
                        }
                    }
                    else if (string.Equals(GetRadioLanguage(), langPackInfo.LangPackLanguageId,
                  StringComparison.Ordinal))
                    {
                        // Same language on the radio as in the package: a missing manifest is
                        // reported as an incomplete update and nothing is sent.
                        if (IsRadManifestMissing())
                        {                            
                            warningOTAPMessage = CommonErrorCode.LPUpdateIncompleteCommandFailed;
                            return LPUpdateType.NoLPUpdate;
                        }
                        else
                        {
                            // CompareLPFiles runs here only to decide whether to warn; its result
                            // is discarded, but it still prunes both lists and can throw the
                            // memory error.
                            switch (UpgradRadioLangSetting)
                            {
                                case 0: //Add or Replace
                                    LPUpdateType lpsetLPUType = CompareLPFiles(isNewLPSupport);
                                    if (lpsetLPUType == LPUpdateType.DeleteThenWriteLP || lpsetLPUType == LPUpdateType.WriteThenDeletLP)
                                    {
                                        warningOTAPMessage = CommonErrorCode.LPUpdateCommandFailedWarning;
                                    }
                                    break;
                                case 1: // Safe
                                    // Under the safe setting the comparison runs only when the
                                    // package is flagged critical; otherwise there is no warning
                                    // and no update.
                                    if (langPackInfo.GlobalCriticalFlag == true)
                                    {
                                        LPUpdateType lpsetLPUType1 = CompareLPFiles(isNewLPSupport);
                                        if (lpsetLPUType1 == LPUpdateType.DeleteThenWriteLP || lpsetLPUType1 == LPUpdateType.WriteThenDeletLP)
                                        {
                                            warningOTAPMessage = CommonErrorCode.LPUpdateCommandFailedWarning;
                                        }

                                    }
                                    break;
                                default:
                                    // Any value other than 0 or 1, including 2, ends here with a
                                    // settings warning.
                                    warningOTAPMessage = CommonErrorCode.UpgradRadioLangSettingValueWarning;
                                    break;
                            }

                            return LPUpdateType.NoLPUpdate;
                        }
                    }
                    else
                    {
                        // A package in a different language than the radio cannot be applied over
                        // the air.
                        throw new CommonException(CommonErrorCode.OTAPLPLanguageChangeError);
                    }
                }
                // Reached by connections other than over the air, and by over-the-air English
                // targets whose radio holds the manifest.
                if (langPackInfo.TargetLanguage.Equals("English"))
                {
                    // A radio with no files has nothing to remove, and its delete list is a
                    // separate empty object.
                    if (RadioLPData.LanguagePacks.Count < 1)
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }

                    //this code block is for deciding deleteType.. it should delete the lang.mnf file only
                    AstroFilePackInfo manifestEntry = (AstroFilePackInfo)DeleteLPData.LanguagePacks.Find(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);
                    // Marks the radio's manifest entry as Manifest type in the delete list, which
                    // here is also the radio list; other entries keep their stored type.
                    if (manifestEntry != null)
                    {
                        manifestEntry.fileType = AstroFilePackInfo.LanguagePackType.Manifest;
                    }

                    return (LPUpdateType.DeleteAllLP);
                }

                // Without a manifest the radio's files are treated as all replaced: no comparison,
                // straight to the delete-then-write space check.
                if (IsRadManifestMissing())
                {
                    return CalDeleteThenWrite(isNewLPSupport);
                }
                else
                {
                    bool isNewLanguage = false;
                    // Setting 1 with the same language and no flashport programming sets
                    // isNewLanguage; such an update goes ahead only when the package is flagged
                    // critical.
                    if (UpgradRadioLangSetting == 1 && string.Equals(GetRadioLanguage(), langPackInfo.LangPackLanguageId,
                          StringComparison.Ordinal) && !isFlashportProgramming)
                    {
                        isNewLanguage = true;
                    }
                    if (isNewLanguage && !langPackInfo.GlobalCriticalFlag)
                    {
                        return LPUpdateType.NoLPUpdate;
                    }
                    else if (UpgradRadioLangSetting == 2 && !isFlashportProgramming)
                    {
                        // Setting 2 outside flashport programming skips the file comparison and
                        // replaces everything.
                        return CalDeleteThenWrite(isNewLPSupport);
                    }
                    else
                    {
                        // Remaining cases keep files that are already present and up to date, then
                        // pick the write order from free space.
                        return CompareLPFiles(isNewLPSupport);
                    }
                }
            }
            else
            {
                // Same steps as the branch above, with isNewLPSupport now true.
                if (devInfo.ConnectionInfo != null && devInfo.ConnectionInfo.ConnectionType.Equals(CommonUtil.ConnectionType.OTAP))
                {
                    if (langPackInfo.TargetLanguage.Equals("English"))
                    {
                        if (IsRadManifestMissing())
                        {                           
                            return LPUpdateType.NoLPUpdate;
                        }
                    }
                    else if (string.Equals(GetRadioLanguage(), langPackInfo.LangPackLanguageId,
                  StringComparison.Ordinal))
                    {
                        if (IsRadManifestMissing())
                        {                            
                            warningOTAPMessage = CommonErrorCode.LPUpdateIncompleteCommandFailed;
                            return LPUpdateType.NoLPUpdate;
                        }
                        else
                        {
                            switch (UpgradRadioLangSetting)
                            {
                                case 0: //Add or Replace
                                    LPUpdateType lpsetLPUType = CompareLPFiles(isNewLPSupport);
                                    if (lpsetLPUType == LPUpdateType.DeleteThenWriteLP || lpsetLPUType == LPUpdateType.WriteThenDeletLP)
                                    {
                                        warningOTAPMessage = CommonErrorCode.LPUpdateCommandFailedWarning;
                                    }
                                    break;
                                case 1: // Safe
                                    if (langPackInfo.GlobalCriticalFlag == true)
                                    {
                                        LPUpdateType lpsetLPUType1 = CompareLPFiles(isNewLPSupport);
                                        if (lpsetLPUType1 == LPUpdateType.DeleteThenWriteLP || lpsetLPUType1 == LPUpdateType.WriteThenDeletLP)
                                        {
                                            warningOTAPMessage = CommonErrorCode.LPUpdateCommandFailedWarning;
                                        }

                                    }
                                    break;
                                default:
                                    warningOTAPMessage = CommonErrorCode.UpgradRadioLangSettingValueWarning;
                                    break;
                            }

                            return LPUpdateType.NoLPUpdate;
                        }
                    }
                    else
                    {
                        throw new CommonException(CommonErrorCode.OTAPLPLanguageChangeError);
                    }
                }
                if (langPackInfo.TargetLanguage.Equals("English"))
                {
                    if (RadioLPData.LanguagePacks.Count < 1)
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }

                    //this code block is for deciding deleteType.. it should delete the lang.mnf file only
                    AstroFilePackInfo manifestEntry = (AstroFilePackInfo)DeleteLPData.LanguagePacks.Find(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);
                    if (manifestEntry != null)
                    {
                        manifestEntry.fileType = AstroFilePackInfo.LanguagePackType.Manifest;
                    }

                    return (LPUpdateType.DeleteAllLP);
                }

                if (IsRadManifestMissing())
                {
                    return CalDeleteThenWrite(isNewLPSupport);
                }
                else
                {
                    bool isNewLanguage = false;
                    if (UpgradRadioLangSetting == 1 && string.Equals(GetRadioLanguage(), langPackInfo.LangPackLanguageId,
                          StringComparison.Ordinal) && !isFlashportProgramming)
                    {
                        isNewLanguage = true;
                    }
                    if (isNewLanguage && !langPackInfo.GlobalCriticalFlag)
                    {
                        return LPUpdateType.NoLPUpdate;
                    }
                    else if (UpgradRadioLangSetting == 2 && !isFlashportProgramming)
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
        /// Looks in RadioLPData, which is the delete list when non-empty, so the answer reflects
        /// removals made earlier in the same call.
        /// </summary>
        private bool IsRadManifestMissing()
        {
            return RadioLPData.LanguagePacks.Find(lp => ((AstroFilePackInfo)lp).radioFilePath ==
                langPackInfo.ManifestFile) == null;
        }

        /// <summary>
        /// Calculates first delete then write lp
        /// </summary>
        /// <param name="isNewLPSupport"> isNewLPSupport is true then Lang.chk will be move to lang.pkg</param>
        /// <returns>LPUpdateType.NewLPWrite or LPUpdateType.DeleteThenWriteLP</returns>
        private LPUpdateType CalDeleteThenWrite(bool isNewLPSupport)
        {
            // Example: package files summing to 300000 bytes, a 2000-byte manifest and the 512000
            // buffer give 814000; with 600000 free and 250000 on the radio, 850000 passes.
            // Convert.ToInt32 throws OverflowException for a manifest larger than int.MaxValue.
            int iWriteLPSize = GetLPDataSize(WriteLPData) + System.Convert.ToInt32(new FileInfo(langPackInfo.ManifestFilePath).Length) + iBuffer;
            int iDeleteLPSize = GetLPDataSize(DeleteLPData);

            if (iWriteLPSize <= RadioLPData.AvailableSpace + iDeleteLPSize)
            {
                // Both outcomes add the manifest with size 0 to the write list; with support
                // present its name goes in sourceFilePath through OnlyWriteNoDeleteLP.
                if (isNewLPSupport)
                {
                    PopulateManifestData(AstroFilePackInfo.LanguagePackType.Manifest, langPackInfo.ManifestFile,
                        langPackInfo.ManifestFilePath, 0, this.WriteLPData, LPUpdateType.OnlyWriteNoDeleteLP);

                    return (LPUpdateType.NewLPWrite);
                }
                else
                {
                    PopulateManifestData(AstroFilePackInfo.LanguagePackType.Manifest, langPackInfo.ManifestFile,
                                             langPackInfo.ManifestFilePath, 0, this.WriteLPData, LPUpdateType.DeleteThenWriteLP);

                    return (LPUpdateType.DeleteThenWriteLP);
                }

            }
            else
            {
                // Thrown when even freeing every file still in the delete list leaves too little
                // room.
                throw new CommonException(CommonErrorCode.OTAPLPTotalMemoryError);
            }
        }

        /// <summary>
        /// Method CalculateLPUpdateType returns Language Pack update Type.
        /// isNewLPSupport will decides that whether the incoming LP has support for New Language Pack
        /// or will it use the old mechanism
        /// </summary>
        private LPUpdateType CalculateLPUpdateType(bool isNewLPSupport)
        {
            // The manifest is counted by its size on disk, while the entry added to the write list
            // below has size 0.
            int iWriteLPSize = GetLPDataSize(WriteLPData);

            iWriteLPSize = iWriteLPSize + System.Convert.ToInt32(new FileInfo(langPackInfo.ManifestFilePath).Length) + iBuffer;

            //check if Write first is possible

            if (iWriteLPSize <= RadioLPData.AvailableSpace)
            {

                // Enough free space without deleting: the manifest is added with its name in
                // radioFilePath through WriteThenDeletLP.
                PopulateManifestData(AstroFilePackInfo.LanguagePackType.Manifest, this.langPackInfo.ManifestFile,
                                     this.langPackInfo.ManifestFilePath, 0, this.WriteLPData, LPUpdateType.WriteThenDeletLP);

                // The radio's old manifest entry in the delete list is rewritten to point at the
                // package manifest: radioFilePath is cleared and the source and encrypted names
                // are set, and because the lists are shared the radio list changes too.
                AstroFilePackInfo newUpdateFile = (AstroFilePackInfo)DeleteLPData.LanguagePacks.Find(lp => ((AstroFilePackInfo)lp).radioFilePath ==
                langPackInfo.ManifestFile);

                if (newUpdateFile != null)
                {
                    newUpdateFile.fileType = AstroFilePackInfo.LanguagePackType.Manifest;
                    newUpdateFile.sourceFilePath = langPackInfo.ManifestFile;
                    newUpdateFile.radioFilePath = null;
                    newUpdateFile.encFileName = langPackInfo.ManifestFilePath;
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

            // Second chance: the space freed by every file still in the delete list is added
            // before giving up.
            int iDeleteLPSize = GetLPDataSize(DeleteLPData);

            if (iWriteLPSize <= RadioLPData.AvailableSpace + iDeleteLPSize)
            {
                // Here the manifest entry is added with DeleteThenWriteLP marking in both
                // outcomes, so its name sits in sourceFilePath.
                PopulateManifestData(AstroFilePackInfo.LanguagePackType.Manifest, this.langPackInfo.ManifestFile,
                                             this.langPackInfo.ManifestFilePath, 0, this.WriteLPData, LPUpdateType.DeleteThenWriteLP);
                if (isNewLPSupport)
                {
                    return (LPUpdateType.NewLPWrite);
                }
                else
                {
                    return (LPUpdateType.DeleteThenWriteLP);
                }
            }
            else
            {
                throw new CommonException(CommonErrorCode.OTAPLPTotalMemoryError);
            }
        }

        /// <summary>
        /// This method checks for similar file ids between radio LPData and Selected Lang Pack Data
        /// </summary>
        /// <returns></returns>
        private LPUpdateType CompareLPFiles(bool isNewPLSupport)
        {
            // A copy is iterated because the loop removes items from WriteLPData, and changing a
            // List while enumerating it throws InvalidOperationException.
            List<LanguagePackBase> newList = new List<LanguagePackBase>(WriteLPData.LanguagePacks);

            foreach (var item in newList)
            {
                var afpi = (AstroFilePackInfo)item;

                //Finds whether the some files are common between delete and write LP's

                int RemovedCount = DeleteLPData.LanguagePacks.RemoveAll(lp => ((AstroFilePackInfo)lp).radioFilePath ==
                afpi.sourceFilePath);

                // A file with the same name on the radio as in the package is already present, so
                // it leaves both lists; write entries are matched by sourceFilePath and radio
                // entries by radioFilePath.
                if (RemovedCount > 0)
                {
                    WriteLPData.LanguagePacks.RemoveAll(lp => ((AstroFilePackInfo)lp)
                    .sourceFilePath == afpi.sourceFilePath);
                }

            }


            // Every package file already exists on the radio, so the decision rests on what is
            // left in the delete list.
            if (WriteLPData.LanguagePacks.Count.Equals(0))
            {
                if (isNewPLSupport)
                {
                    // With the support file on the radio and exactly one entry left, that entry is
                    // the support file itself, so nothing needs to change.
                    if (DeleteLPData.LanguagePacks.Count.Equals(1) &&
                        RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile))
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                    else if (DeleteLPData.LanguagePacks.Count.Equals(2))
                    {
                        // Two leftovers that are the manifest and the support file likewise mean
                        // the radio is current; other combinations fall through to the checks and
                        // space calculation after this block.
                        bool ManifestFileFound = RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);
                        bool NewLangFound = RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile);

                        if (ManifestFileFound && NewLangFound)
                        {
                            return (LPUpdateType.NoLPUpdate);
                        }
                    }
                }
                else
                {

                    // With old-format packs, no leftovers means no change, and one leftover that
                    // is the manifest also means no change.
                    if (DeleteLPData.LanguagePacks.Count.Equals(0))
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                    else if (DeleteLPData.LanguagePacks.Count.Equals(1))
                    {
                        if (RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile))
                        {
                            return (LPUpdateType.NoLPUpdate);//if only lang.mnf only delete this file.
                        }
                        else
                        {
                            // The single leftover is some other file, so everything left is
                            // removed.
                            return (LPUpdateType.DeleteAllLP);
                        }
                    }
                    else
                    {
                        if (RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile))
                        {
                            // Taking the manifest out of the delete list keeps it on the radio
                            // while the other leftovers are deleted.
                            DeleteLPData.LanguagePacks.RemoveAll(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);
                        }

                        return (LPUpdateType.DeleteAllLP);
                    }
                }


            }
            else
            {

                // Copies are iterated because matching items are removed from the real lists
                // inside the loops.
                List<LanguagePackBase> newWriteLPList = new List<LanguagePackBase>(WriteLPData.LanguagePacks);


                //Create a new list so as not to mess the all packages lis
                List<LanguagePackBase> newDelLPList = null;

                newDelLPList = new List<LanguagePackBase>(DeleteLPData.LanguagePacks);

                // The manifest and support file are not versioned pack files and take no part in
                // the version comparison.
                newDelLPList.RemoveAll(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);

                newDelLPList.RemoveAll(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile);

                string eachWriteLpFile = null;
                string deviceLpFile = null;

                foreach (AstroFilePackInfo item in newWriteLPList)
                {
                    //Write package file name

                    eachWriteLpFile = item.sourceFilePath;

                    foreach (AstroFilePackInfo deleteItem in newDelLPList)
                    {
                        //Delete package file name

                        deviceLpFile = deleteItem.radioFilePath;

                        try
                        {
                            // The base name is everything before the last underscore; a package
                            // name without one makes Substring throw, which the outer catch turns
                            // into DeviceSourceVersionEmpty.
                            string eachWriteLpFileWithoutVersion = eachWriteLpFile.Substring(0, eachWriteLpFile.LastIndexOf("_", StringComparison.Ordinal));

                            try
                            {
                                // A radio name without an underscore, or a null one, throws here
                                // and the inner catch moves on to the next radio file.
                                string deviceLpFileWithoutVersion = deviceLpFile.Substring(0, deviceLpFile.LastIndexOf("_", StringComparison.Ordinal));

                                // Only files with the same base name are compared; other pairs
                                // continue to the next radio file.
                                if (eachWriteLpFileWithoutVersion == deviceLpFileWithoutVersion)
                                {

                                    //if any of the file in the staged list not as similar in the device then no need to remove both the items from the staged items                       

                                    Regex rx = new Regex(@"(\d+\.\d+\.\d+)");

                                    // Example: "abc_2.1.0" against radio "abc_1.9.3" gives 2.1.0
                                    // greater than 1.9.3, so the loop breaks and both stay: the
                                    // newer file is written and the older one deleted.
                                    Match eachWriteMatch = rx.Match(eachWriteLpFile);

                                    if (eachWriteMatch.Success)
                                    {
                                        Match eachDeviceMatch = rx.Match(deviceLpFile);

                                        if (eachDeviceMatch.Success)
                                        {
                                            Version eachWriteVer = new Version(eachWriteMatch.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));

                                            Version eachDeviceVer = new Version(eachDeviceMatch.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));

                                            if (eachWriteVer.CompareTo(eachDeviceVer) > 0)
                                            {
                                                break;
                                            }
                                            else if (eachWriteVer.CompareTo(eachDeviceVer) < 0)
                                            {
                                                // The radio holds a newer file, so the older package
                                                // file is not written and the radio file is kept.
                                                WriteLPData.LanguagePacks.Remove(item);
                                                DeleteLPData.LanguagePacks.Remove(deleteItem);
                                            }
                                            else
                                            {
                                                // Equal versions under different full names leave
                                                // both items and go on to the next radio file.
                                                continue;
                                            }

                                        }

                                        // Reached after dropping an older package file or when the
                                        // radio name has no x.y.z version; either way the search
                                        // for this package file stops.
                                        break;
                                    }

                                    throw new CommonException(CommonErrorCode.DeviceSourceVersionEmpty);
                                }

                                continue;
                            }
                            catch
                            {
                                //We don't require any validation here as we are delete even if the device LP has LP in wrong format
                                continue;
                            }
                        }
                        catch
                        {
                            throw new CommonException(CommonErrorCode.DeviceSourceVersionEmpty);
                        }
                    }
                }
            }

            // After version pruning the write list may be empty, so the same leftover rules as
            // above are applied again before the space calculation.
            if (isNewPLSupport)
            {
                if (WriteLPData.LanguagePacks.Count.Equals(0))
                {
                    if (DeleteLPData.LanguagePacks.Count.Equals(1) &&
                    RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile))
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                    else if (DeleteLPData.LanguagePacks.Count.Equals(2))
                    {
                        bool ManifestFileFound = RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);
                        bool NewLangFound = RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.NewLPSupportFile);

                        if (ManifestFileFound && NewLangFound)
                        {
                            return (LPUpdateType.NoLPUpdate);
                        }
                    }
                }
            }
            else
            {
                if (WriteLPData.LanguagePacks.Count.Equals(0))
                {
                    if (DeleteLPData.LanguagePacks.Count.Equals(0))
                    {
                        return (LPUpdateType.NoLPUpdate);
                    }
                    else if (DeleteLPData.LanguagePacks.Count.Equals(1))
                    {
                        if (RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile))
                        {
                            return (LPUpdateType.NoLPUpdate);//if only lang.mnf only delete this file.
                        }
                        else
                        {
                            return (LPUpdateType.DeleteAllLP);
                        }
                    }
                    else
                    {
                        if (RadioLPData.LanguagePacks.Exists(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile))
                        {
                            DeleteLPData.LanguagePacks.RemoveAll(lp => ((AstroFilePackInfo)lp).radioFilePath == langPackInfo.ManifestFile);
                        }

                        return (LPUpdateType.DeleteAllLP);
                    }
                }
            }

            // Write entries remain, or the leftovers fit none of the no-change cases: the space
            // check picks write-first or delete-first and adds the manifest entry.
            return CalculateLPUpdateType(isNewPLSupport);

        }

        /// <summary>
        /// Populate lp file data in a common bin
        /// </summary>
        /// <param name="LPType">lp type</param>
        /// <param name="sLpFileId">source lp id</param>
        /// <param name="sLPFileName">lp filename</param>
        /// <param name="sEncFileName">lpk LPData File Name</param>
        /// <param name="sSize">lpk file size</param> 
        /// <param name="LPData">A common bin to store the lp data</param> 
        private void PopulateLPData(AstroFilePackInfo.LanguagePackType LPType, string sLpFileId, string sLPFileName, string sEncFileName, int sSize, LanguagePackData LPData)
        {
            // radioFilePath stays unset, which is how CompareLPFiles tells package entries,
            // matched by sourceFilePath, apart from radio entries.
            AstroFilePackInfo info = new AstroFilePackInfo();

            info.fileType = LPType;
            info.sourceFilePath = sLPFileName;
            info.radioFileSize = sSize;
            info.encFileName = sEncFileName;
            info.sourceFileId = sLpFileId;

            LPData.LanguagePacks.Add(info);
        }


        private void PopulateManifestData(AstroFilePackInfo.LanguagePackType LPType, string sLPFileName,
            string sEncFileName, int sSize, LanguagePackData LPData, LPUpdateType updateType)
        {
            AstroFilePackInfo info = new AstroFilePackInfo();


            info.fileType = LPType;

            // The update type only chooses which path field carries the manifest name; any other
            // type leaves both unset.
            if (updateType == LPUpdateType.WriteThenDeletLP)
            {
                info.radioFilePath = sLPFileName;
            }
            else if (updateType == LPUpdateType.DeleteThenWriteLP || updateType == LPUpdateType.OnlyWriteNoDeleteLP)
            {
                info.sourceFilePath = sLPFileName;
            }

            // Callers always pass 0, so the manifest entry adds nothing to later size sums.
            info.radioFileSize = sSize;

            info.encFileName = sEncFileName;


            LPData.LanguagePacks.Add(info);
        }

        /// <summary>
        /// Method CalculateLPSize returns the size of the given LP
        /// </summary>
        /// <param name="LPData">LP data of single package</param>
        private int GetLPDataSize(LanguagePackData LPData)
        {
            // Enumerable.Sum over int is checked, so totals past int.MaxValue throw
            // OverflowException; an empty list sums to 0, and an entry that is not an
            // AstroFilePackInfo throws InvalidCastException.
            return LPData.LanguagePacks.Sum(afp => ((AstroFilePackInfo)afp).radioFileSize);
        }

        /// <summary>
        /// Uses the radio LPData as deleteLPData if available language packs count is more than 0
        /// </summary>
        private void copyRadioDataToDeleteData()
        {
            // When the radio has no files the delete list is a separate empty object; otherwise it
            // is the radio object itself, not a copy.
            this.DeleteLPData = new LanguagePackData();

            if (!this.RadioLPData.LanguagePacks.Count.Equals(0))
            {
                this.DeleteLPData = this.RadioLPData;
            }

        }

        /// <summary>
        ///Delete all the media file in Xferfolder
        /// </summary>
        public void Cleanup()
        {
            // Any failure, such as a missing folder, ends the cleanup silently and leaves the
            // remaining files in place.
            try
            {
                // Only the top level of the transfer folder is searched; with a three-letter
                // extension pattern the .NET search also matches longer extensions that begin with
                // "lpk".
                var filePath = from file in Directory.EnumerateFiles(langPackInfo.LangPackXferFolderPath, "*.lpk", SearchOption.TopDirectoryOnly)
                               select file;
                foreach (var fileName in filePath)
                {
                    if (fileName != null)
                    {
                        if (File.Exists(fileName))
                        {
                            // Attributes are reset so that read-only files can be deleted.
                            File.SetAttributes(fileName, FileAttributes.Normal);
                            File.Delete(fileName);
                        }
                    }
                }
                // Only the first file named lang.mnfk, if any, is removed.
                var filePaths = Directory.GetFiles(langPackInfo.LangPackXferFolderPath, "lang.mnfk", SearchOption.TopDirectoryOnly)
                                         .FirstOrDefault();
                if (filePaths != null)
                {
                    if (File.Exists(filePaths))
                    {
                        File.SetAttributes(filePaths, FileAttributes.Normal);
                        File.Delete(filePaths);
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion
    }
    #endregion
}
