/*
 * Manages a language pack made of an encrypted XML document and an encrypted manifest, both found
 * through the AstroFilePackInfo entries of a LanguagePackData. The data constructor decrypts both
 * files once and caches them. GetDataForLp then serves one file's payload out of the cached XML,
 * or a copy of the cached manifest. GetManifest reads a manifest straight from the file named by
 * its argument and does not use the cache. ReadFile and ReadData do the raw file reading and the
 * optional decryption for both manifest paths.
 */
namespace Pritatro.Common.Communication
{
    using GeneralError;
    using Parameters;
    using Pba;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using SyvaTro;
    using CommonCommunicationError;
    using CommonUtil;
    using System.Xml;

    /// <summary>
    /// Class to maintain Language Pack
    /// </summary>
    internal sealed class AstroLanguagePack
    {
        /// <summary>
        /// Decrypted language pack XML; GetDataForLp searches it for file payloads, and it stays
        /// null until LoadlpXml succeeds.
        /// </summary>
        private XmlDocument langPackDoc;
        private LanguagePackData _lpData;
        /// <summary>
        /// Decrypted manifest bytes cached by LoadManifest; GetDataForLp hands out copies of it.
        /// </summary>
        private byte[] manifest;

        /// <summary>
        /// Initializes AstroLanguagePack instance
        /// </summary>
        /// <param name="lpData"></param>
        public AstroLanguagePack(LanguagePackData lpData)
        {
            _lpData = lpData;
            langPackDoc = null;
            manifest = null;
            // The XML is loaded before the manifest, and a failure in either throws out of the
            // constructor, so a constructed instance has both caches filled.
            LoadlpXml();
            LoadManifest();
        }

        /// <summary>
        /// parameterless constructor for AstroLanguagePack
        /// </summary>
        public AstroLanguagePack()
        {
            // With everything left null, GetDataForLp always throws CE_INVALID_PARAMETERS, while
            // GetManifest still works because it reads only its argument.
            _lpData = null;
            langPackDoc = null;
            manifest = null;
        }

        /// <summary>
        /// Validates and loads LPx Xml
        /// </summary>
        private void LoadlpXml()
        {
            // A null LanguagePackData or any null entry is rejected before the lookup, which casts
            // every entry it visits.
            if (_lpData == null || _lpData.LanguagePacks.Any(lp => lp == null))  
            {
                throw new GeneralException(GeneralErrorCode.CE_INVALID_PARAMETERS);
            }

            langPackDoc = null;

            try
            {
                // Find returns the first entry whose type is LanguagePack; an entry that is not an
                // AstroFilePackInfo makes the cast throw, and the catch below turns that into the
                // load error.
                AstroFilePackInfo languagePackEntry = (AstroFilePackInfo)this._lpData.LanguagePacks.Find(delegate(LanguagePackBase lp) { return ((AstroFilePackInfo)lp).fileType == AstroFilePackInfo.LanguagePackType.LanguagePack; });
                if (languagePackEntry != null && !string.IsNullOrEmpty(languagePackEntry.encFileName) && File.Exists(languagePackEntry.encFileName))
                {
                    TornevanXMLEncryptDecrypt xmlEncrypt = new TornevanXMLEncryptDecrypt();
                    this.langPackDoc = xmlEncrypt.DecryptXMLFile(languagePackEntry.encFileName);
                }
                else
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.LANGUAGEPACK_FILE_LOAD_ERROR);
                }
            }
            catch
            {
                // Every failure in the try block, including the missing-file exception thrown just
                // above and any decryption error, is rethrown as this single
                // LANGUAGEPACK_FILE_LOAD_ERROR.
                throw new CommonCommunicationException(CommonCommunicationErrorCode.LANGUAGEPACK_FILE_LOAD_ERROR);
            }
        }

        /// <summary>
        /// Loads manifest.bin
        /// </summary>
        private void LoadManifest()
        {
            if (_lpData == null || _lpData.LanguagePacks.Any(lp => lp == null))
            {
                throw new GeneralException(GeneralErrorCode.CE_INVALID_PARAMETERS);
            }

            manifest = null;
            try
            {

                // Same lookup as in LoadlpXml, but for the first entry of type Manifest.
                AstroFilePackInfo manifestEntry = (AstroFilePackInfo)this._lpData.LanguagePacks.Find(delegate(LanguagePackBase lp) { return ((AstroFilePackInfo)lp).fileType == AstroFilePackInfo.LanguagePackType.Manifest; });

                if (manifestEntry != null && !string.IsNullOrEmpty(manifestEntry.encFileName) && File.Exists(manifestEntry.encFileName))
                {
                    // The manifest file is decrypted as a whole byte block, not parsed as XML like
                    // the language pack.
                    this.ReadFile(out this.manifest, manifestEntry.encFileName, true);
                }
                else
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.LANGUAGEPACK_FILE_LOAD_ERROR);
                }
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.LANGUAGEPACK_FILE_LOAD_ERROR);
            }
        }

        /// <summary>
        /// Gets content of manifest.bin file 
        /// </summary>
        /// <param name="manifest">Object holding manifest file content</param>
        /// <returns>manifest file in bytes</returns>
        public byte[] GetManifest(AstroFilePackInfo manifest)
        {
            if (manifest == null)
            {
                throw new GeneralException(GeneralErrorCode.CE_INVALID_PARAMETERS);
            }

            byte[] lpFile = null;
            try
            {
                // A missing file or a read or decryption failure returns null instead of throwing;
                // only a null argument throws.
                if (!string.IsNullOrEmpty(manifest.encFileName) && File.Exists(manifest.encFileName))
                {
                    this.ReadFile(out lpFile, manifest.encFileName, true);
                }
            }
            catch
            {
                lpFile = null;
            }
            return lpFile;
        }

        /// <summary>
        /// Gets content of Language pack file in all version
        /// </summary>
        /// <param name="lpfile">Object holding language pack file content</param>
        /// <returns>language pack file content in bytes</returns>
        public byte[] GetDataForLp(AstroFilePackInfo lpfile)
        {
            // Both caches must be loaded, so this fails on an instance built with the
            // parameterless constructor.
            if(lpfile == null || this.langPackDoc == null ||  this.manifest == null)
                throw new GeneralException(GeneralErrorCode.CE_INVALID_PARAMETERS);

            byte[] lpFile = null;
            try
            {
                if (lpfile.fileType == AstroFilePackInfo.LanguagePackType.LanguagePack)
                {
                    // The file element is selected by its id attribute equal to sourceFileId; if
                    // none matches, the method returns null.
                    System.Xml.XmlNode p = this.langPackDoc.SelectSingleNode("//lpack/data/file[@id='" + lpfile.sourceFileId + "']");
                    if (p != null)
                    {
                        foreach (System.Xml.XmlNode w in p.ChildNodes)
                        {
                            if (w.Name.Equals("filename"))
                            {
                                // A filename child that differs from the file name part of
                                // sourceFilePath ends the scan, so a payload listed after it is
                                // not decoded.
                                if (!w.InnerText.Equals(Path.GetFileName(lpfile.sourceFilePath)))
                                    break;
                            }
                            if (w.Name.Equals("payload"))
                            {
                                // The payload element holds base64 text, which is decoded into the
                                // returned bytes.
                                lpFile = Convert.FromBase64String(w.InnerText);
                            }
                        }
                    }
                }
                else if (lpfile.fileType == AstroFilePackInfo.LanguagePackType.Manifest)
                {
                    // A fresh array is returned, so callers cannot change the cached manifest;
                    // file types other than LanguagePack and Manifest return null.
                    lpFile = new byte[manifest.Length];
                    manifest.CopyTo(lpFile, 0);
                }
            }
            catch
            {
                lpFile = null;
            }
            
            return lpFile;
        }

        private void ReadFile(out byte[] readBuffer, String filePath, Boolean decrypt)
        {
            readBuffer = null;
            // An empty or missing path leaves readBuffer null without throwing.
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    ReadData(out readBuffer, fs, decrypt);
                }
            }
        }

        private static void ReadData(out byte[] readBuffer, FileStream fs, bool decrypt)
        {
            byte[] encBuffer;
            long readLength;

            // Calculate the no of bytes to read
            readLength = fs.Length - fs.Position;
            System.IO.BinaryReader reader = new System.IO.BinaryReader(fs, System.Text.Encoding.UTF8);
            try
            {
                //Read the encrypted buffer
                encBuffer = new byte[readLength];
                // All bytes from the stream's current position to its end are read into one
                // buffer; for a newly opened file that is the whole file.
                reader.Read(encBuffer, 0, (int)readLength);

                //Decrypt it and return the buffer
                if (decrypt)
                {
                    TornevanEncryptDecrypt encryption = new TornevanEncryptDecrypt();
                    // When decrypt is true, the bytes pass through TornevanEncryptDecrypt;
                    // otherwise the raw bytes are returned.
                    readBuffer = encryption.Decrypt(encBuffer);
                }
                else
                {
                    readBuffer = encBuffer;
                }                
            }
            finally
            {
                if (reader != null)
                {
                    ((IDisposable)reader).Dispose();
                }
            }
        }
    }
}
