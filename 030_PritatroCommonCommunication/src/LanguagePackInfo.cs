/*
 * Prepares a language pack for transfer by decrypting the package file into XML, validating it,
 * and staging files in a fresh temporary folder. The constructor decrypts first, then creates a
 * per-instance folder under the system temp path, copies the package there, and calls ReadXMLFile.
 * ReadXMLFile picks the file ids listed for the radio's model, or for the Default model, and
 * builds the data dictionary from the matching file entries. It then writes an encrypted manifest
 * through WriteManifestFile and WriteFile. Callers read the results through the read-only
 * properties once the constructor returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using SyvaTro;


namespace Pritatro.Common.Communication
{
    internal class LanguagePackInfo
    {

        private string langPackLanguageId;
        private string manifestFilePath;
        private string lpkFilePath;
        private bool globalCriticalFlag;
        public string LangPackXferFolderPath
        {
            get { return langPackXferFolderPath; }
        }
        private string targetLanguage = string.Empty;

        /// <summary>
        /// Starts as the bare temp path; the constructor appends a unique subfolder only when a
        /// package path is given.
        /// </summary>
        private string langPackXferFolderPath = Path.GetTempPath();
        /// <summary>
        /// Maps each selected file id to its details; ReadXMLFile replaces it with a new dictionary
        /// on each load.
        /// </summary>
        public Dictionary<string, FileData> data = new Dictionary<string, FileData>();

        private string manifestFile = "lang.mnf";
        private string newLPSupportFile = "lang.new";

        /// <summary>
        /// A null or empty package path only sets TargetLanguage to "English", so no folder is
        /// created and LpkFilePath, ManifestFilePath and LangPackLanguageId stay null. Otherwise
        /// TargetLanguage stays empty.
        /// </summary>
        public LanguagePackInfo(string radioProductName, CommonUtil.ModelType modelType, string packageFilePath)
        {
            if (string.IsNullOrEmpty(packageFilePath))
            {
                targetLanguage = "English";
                return;
            }

            // Decryption runs before any folder is created, so an undecryptable package leaves
            // nothing on disk.
            XmlDocument xmlDocument = null;
            try
            {
                TornevanXMLEncryptDecrypt encryptDecrypt = new TornevanXMLEncryptDecrypt();
                xmlDocument = encryptDecrypt.DecryptXMLFile(packageFilePath);
            }
            catch (Exception)
            {
                throw new CommonException(CommonErrorCode.UnexpectedDecriptionFaiure);
            }

            // The GUID string without hyphens is 32 hex characters, so the path becomes
            // "<temp>\<32 hex chars>\", a separate folder for each instance.
            langPackXferFolderPath = langPackXferFolderPath + Guid.NewGuid().ToString().Replace("-", "") + "\\";

            if (!Directory.Exists(langPackXferFolderPath))
            {
                Directory.CreateDirectory(langPackXferFolderPath);
            }

            lpkFilePath = langPackXferFolderPath + Path.GetFileName(packageFilePath);
            // The folder name is unique to this instance, so the copy normally runs; the check
            // only skips it if a file with that name is already there.
            if (!File.Exists(lpkFilePath))
            {
                File.Copy(packageFilePath, lpkFilePath);
            }

            ReadXMLFile(xmlDocument, modelType, radioProductName);
        }

        /// <summary>
        /// Writes the manifest file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="content">The manifest content.</param>
        /// <returns>The path of the written manifest file.</returns>
        private string WriteManifestFile(string path, string content)
        {
            try
            {
                // Appends "k" to the given path, so the default "lang.mnf" is written as
                // "lang.mnfk", and that name is what ManifestFilePath returns.
                string manifestFilePath = path + "k";
                //convert strings to byte[] for supported encoding
                var encoding = new UTF8Encoding();

                byte[] writeBuffer = encoding.GetBytes(content);
                // write byte array to stream
                WriteFile(writeBuffer, manifestFilePath, true, FileMode.Create);
                return manifestFilePath;
            }
            catch
            {
                // Any failure while encoding or writing is reported as UnableToUnzipLanguagePack,
                // and the original exception is not kept.
                throw new CommonException(CommonErrorCode.UnableToUnzipLanguagePack);
            }
        }
        /// <summary>
        /// Writes raw bytes with no length prefix. Data is encrypted only when encrypt is true and
        /// the mode is not Append, so appended data is always written as plain bytes.
        /// </summary>
        private void WriteFile(byte[] writeBuffer, String filePath, bool encrypt, FileMode fileMode)
        {
            if (writeBuffer == null)
                throw new ArgumentNullException("writeBuffer");

            using (FileStream fs = new FileStream(filePath, fileMode, FileAccess.Write))
            {
                using (BinaryWriter writer =
                    new BinaryWriter(fs, Encoding.UTF8))
                {
                    if (encrypt && fileMode!= FileMode.Append)
                    {
                        TornevanEncryptDecrypt ed = new TornevanEncryptDecrypt();
                        writer.Write(ed.Encrypt(writeBuffer));
                    }
                    else
                    {
                        writer.Write(writeBuffer);
                    }
                }
            }
        }

        public string TargetLanguage
        {
            get
            {
                return this.targetLanguage;
            }
        }

        public string LpkFilePath
        {
            get
            {
                return this.lpkFilePath;
            }
        }

        public string ManifestFilePath
        {
            get
            {
                return this.manifestFilePath;
            }
        }

        public string ManifestFile
        {
            get { return manifestFile; }
        }

        public string NewLPSupportFile
        {
            get { return newLPSupportFile; }
        }

        public string LangPackLanguageId
        {
            get
            {
                return this.langPackLanguageId;
            }
        }

        public bool GlobalCriticalFlag
        {
            get
            {
                return this.globalCriticalFlag;
            }
        }

        /// <summary>
        /// Any exception raised here, including the UnexpectedLanguagePackFormat errors below, a
        /// bad number or a duplicate key, reaches the caller as UnexpectedDecriptionFaiure.
        /// </summary>
        private void ReadXMLFile(XmlDocument doc, CommonUtil.ModelType modelType, string radioProductName)
        {
            try
            {
                // Reading LP XML 
                XmlNode rootNode = doc.DocumentElement;
                // The pack must have a non-empty lpack/idtag/id; its text becomes
                // LangPackLanguageId.
                XmlNode idNode = rootNode.SelectSingleNode("//lpack/idtag/id");
                if (idNode == null || string.IsNullOrEmpty(idNode.InnerText))
                {
                    throw new CommonException(CommonErrorCode.UnexpectedLanguagePackFormat);
                }

                this.langPackLanguageId = idNode.InnerText;

                string typeOfModel = string.Empty;
                // Every model type other than MOBILE uses the "portable" section of the manifest.
                if (modelType == CommonUtil.ModelType.MOBILE)
                {
                    typeOfModel = "mobile";
                }
                else
                {
                    typeOfModel = "portable";
                }

                string path = "//lpack/manifest/" + typeOfModel + "/model";
                XmlNodeList modelIdNodeList = rootNode.SelectNodes(path);//to read the list of models mentioned in Lpk file for compatability
                string modelIdString = string.Empty;
                List<string> modelIdList = new List<string>();
                if (modelIdNodeList == null)
                {
                    throw new CommonException(CommonErrorCode.UnexpectedLanguagePackFormat);
                }
                foreach (XmlNode myModel in modelIdNodeList)//code to traverse list of compatible model id 
                {
                    // Only the first model element whose id attribute equals radioProductName is
                    // used. The InnerText of each of its children is taken as a file id.
                    if (((XmlElement)myModel).GetAttribute("id") == radioProductName)//to match with the  active model of the radio 
                    {
                        foreach (XmlNode modelChild in myModel.ChildNodes)//to retrieve the array of list of compatible files(that need to be loaded for particular language pack)
                        {
                            modelIdList.Add(modelChild.InnerText);
                        }
                        break;//break if the match is found (for finding the files to update in language pack)
                    }
                }

                //if model hasn't found any specific model tag in lpk_file then check for the default tag
                if (modelIdList.Count == 0)
                {
                    path = "//lpack/manifest/" + typeOfModel + "/model[@id='Default']";
                    XmlNode myModel = rootNode.SelectSingleNode(path);//to read the list of models mentioned in Lpk file 
                    if (myModel != null)
                    {
                        foreach (XmlNode modelChild in myModel.ChildNodes)
                        {
                            modelIdList.Add(modelChild.InnerText);
                        }
                    }
                }


                if (modelIdList.Count == 0)
                {
                    throw new CommonException(CommonErrorCode.UnexpectedLanguagePackFormat);
                }

                //to load the complete data for the files to be updated 
                data = new Dictionary<string, FileData>();
                string filename = string.Empty;
                string fileSizeNode = string.Empty;
                string fileid = String.Empty;
                int fileSize = 0;
                bool criticalUpdate = false;
                globalCriticalFlag = false;

                XmlNodeList uuidNodeList = rootNode.SelectNodes("//lpack/data/file");
                foreach (XmlNode fileIdNode in uuidNodeList)
                {
                    fileid = ((XmlElement)fileIdNode).GetAttribute("id");
                    // File entries whose id is not in the selected list are ignored. A second
                    // entry with an id that was already added makes Dictionary.Add throw.
                    if (modelIdList.Contains(fileid))
                    {
                        foreach (XmlNode fileNode in fileIdNode.ChildNodes)
                        {
                            if (fileNode.Name == "filename" && (!string.IsNullOrEmpty(fileNode.InnerText)))
                            {
                                filename = fileNode.InnerText;
                            }
                            if (fileNode.Name == "size" && (!string.IsNullOrEmpty(fileNode.InnerText)))
                            {
                                fileSizeNode = fileNode.InnerText;
                                // A size that is not an integer, such as "12a", throws a
                                // FormatException, which is reported as
                                // UnexpectedDecriptionFaiure.
                                fileSize = Convert.ToInt32(fileSizeNode);
                            }
                            if (fileNode.Name == "criticalUpdate" && (!string.IsNullOrEmpty(fileNode.InnerText)))
                            {
                                // Convert.ToBoolean accepts only "true" or "false" in any letter
                                // case. A single true entry sets GlobalCriticalFlag for the whole
                                // pack.
                                criticalUpdate = Convert.ToBoolean(fileNode.InnerText);
                                if (criticalUpdate == true)
                                {
                                    globalCriticalFlag = true;
                                }
                            }
                        }
                        // Each selected file must have both a filename and a size child with text,
                        // or the pack is rejected.
                        if (filename == string.Empty || fileSizeNode == string.Empty)
                        {
                            throw new CommonException(CommonErrorCode.UnexpectedLanguagePackFormat);
                        }
                        FileData dataDetails = new FileData(filename, fileSize,criticalUpdate);
                        data.Add(fileid, dataDetails);
                    }

                }


                // Every listed id must have exactly one file entry. For example, if the model
                // lists three ids and only two file entries match, the count is 2 against 3 and
                // the pack is rejected. A model list that repeats an id also fails this check.
                if (data.Count == 0 || data.Count != modelIdList.Count)
                {
                    throw new CommonException(CommonErrorCode.UnexpectedLanguagePackFormat);
                }

                // to write the manifest file in the temporary folder for XFER
                this.manifestFilePath = this.WriteManifestFile(this.langPackXferFolderPath + this.manifestFile, string.Empty);
            }
            catch
            {
                throw new CommonException(CommonErrorCode.UnexpectedDecriptionFaiure);
            }
        }

        /// <summary>
        /// Holds the name, size and critical-update setting parsed for one file entry.
        /// </summary>
        public class FileData
        {
            public string fileName;
            public int fileSize;
            private bool criticalFlag;

            public FileData(string name, int size, bool criticalUpdate)
            {
                this.fileName = name;
                this.fileSize = size;
                this.criticalFlag = criticalUpdate;
            }

        }
    }
}
