/*
 * Reads a firmware upgrade package in two independent ways. OpenUpgradeFile fills fileContent
 * through the Encaten wrapper, and the XML queries then re-parse that string from the start on
 * every call. They find fileItem elements by their fileName attribute to test presence and to read
 * versions and data, and CheckFileContentsValid combines those lookups into a required-component
 * rule. The binary methods ignore fileContent and reopen upgradeFilePath on each call, reading
 * header fields at offsets 20, 24, 88 and 104, a trailing 4-byte CRC, and image sections that
 * start at offset 512. Several binary readers catch exceptions, log them and return an empty,
 * false or zero value, while GetBBFFileData and GetAllSectionsData let exceptions propagate.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Encaten;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Globalization;
using Utility_EI = BL.Utility;
using CommonUtility;
using CommonDBConstants;
namespace BL.PackageProcessor.FW
{
    public sealed class FlashportUpgradeFile
    {
        /// <summary>
        /// Created only by the path constructor. The parameterless constructor leaves it null and
        /// the path empty, and File.Exists returns false for an empty path, so OpenUpgradeFile then
        /// logs and returns false before reaching the wrapper.
        /// </summary>
        private IEncateWrapper encaten = null;
        private string upgradeFilePath = null;
        /// <summary>
        /// XML text of the package, filled by openAndGetFilePackage during OpenUpgradeFile; every
        /// XML query builds a new reader over it.
        /// </summary>
        private string fileContent = string.Empty;
        /// <summary>
        /// Passed unchanged, together with the path, to openAndGetFilePackage.
        /// </summary>
        private const string cstrEncUUID = "1B7097E8-D9E3-11d5-A3BE-0060B0FB015A";
        /// <summary>
        /// Set only after an open that reported an encrypted package; while true, OpenUpgradeFile
        /// returns at once instead of opening again.
        /// </summary>
        private bool open = false;
        /// <summary>
        /// Element and attribute names matched exactly, case included, by the XmlReader loops
        /// below.
        /// </summary>
        private const string fileItem = "fileItem";
        private const string fileName = "fileName";
        private const string filePackageDestinationInfo = "filePackageDestinationInfo";
        /// <summary>
        /// The attribute name is fileVersion; locals named fileComponentVersion in
        /// GetFileComponentVersion and ExtractDataToFile hide this field, but getCurrentFileVersion
        /// reads it.
        /// </summary>
        private const string fileComponentVersion = "fileVersion";
        /// <summary>
        /// ExtractDataToFile declares a local of the same name that hides this field;
        /// getCurrentFileData uses the field.
        /// </summary>
        private const string fileData = "fileData";
        public string UpgradeFilePath { get => upgradeFilePath; set => upgradeFilePath = value; }
        /// <summary>
        /// Compared ordinally by verifyBBFMagicNumber with the first 8 bytes of the file decoded as
        /// UTF-8; imageMagicNumber plays the same role for each image section header, decoded as
        /// ASCII.
        /// </summary>
        private const string bbfFileMagicNumber = "@BBFhdr@"; //8 bytes fixed 
        private const string imageMagicNumber = "@BBFimg@"; //8 bytes  
        /// <summary>
        /// Fixed sizes used by the binary readers: 24 is the offset of the 64-byte model field, 512
        /// the offset of the first image section, and 256 the length of the signature block skipped
        /// before data with validation type 3.
        /// </summary>
        private const int byteLen64 = 64;
        private const int byteLen512 = 512;
        private const int byteLen256 = 256;
 private const int byteLen24 = 24;


        public FlashportUpgradeFile()
        {
            upgradeFilePath = string.Empty;
            encaten = null;
            open = false;
        }

        /// <summary>
        /// Creates the wrapper but does not open the file; call OpenUpgradeFile before any XML
        /// query, since fileContent stays empty until then.
        /// </summary>
        public FlashportUpgradeFile(string path)
        {
            upgradeFilePath = path;
            encaten = EncatenWrapperFactory.CreateEncatenWrapper();
            open = false;
        }

        /// <summary>
        /// Returns true only when the file exists and the wrapper reports the package as encrypted.
        /// A package that opens but is not encrypted returns false and leaves open false, so the
        /// next call opens it again; a negative open result is logged and also returns false.
        /// </summary>
        public bool OpenUpgradeFile()
        {
            bool bIsEncrypted = false;
            if (File.Exists(upgradeFilePath))
            {
                //if file already opened then no need to open again. Even if we open again it keeps on increasing the listCount in EntParse thereby exausting memory
                if (open == true)
                {
                    return true;
                }

                int openAndGetFileResult = encaten.openAndGetFilePackage(upgradeFilePath, cstrEncUUID, out fileContent);
                if (openAndGetFileResult >= 0)
                {
                    // Encryption status is asked for only after a non-negative open result, so a
                    // failed open leaves bIsEncrypted false.
                    encaten.getFilePackageEncryptionStatus(out bIsEncrypted);
                }
                else
                {
                    Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "Result:{2} encaten.openAndGetFilePackage({0}, {1}) failed.", upgradeFilePath, cstrEncUUID, openAndGetFileResult));
                }
                if (bIsEncrypted == true)
                {
                    open = true;
                }
            }
            else
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(upgradeFilePath + " not exist.");
            }
            return bIsEncrypted;
        }

        /// <summary>
        /// Requires one of two component sets, each with CFWI added. If HFWS is present, DFWD must
        /// also be present; if not, PDTA, either HFWA or HFWC, and either DFWA or DFWC are needed.
        /// For example, PDTA, HFWC, DFWA and CFWI give true, while HFWS with DFWA but no DFWD gives
        /// false. Every check rescans fileContent through selectCurrentFile.
        /// </summary>
        internal bool CheckFileContentsValid()
        {
            string componentName = UpgradeFileDefinitions.PSDT_HOST_FIRMWARE_S_ID;
            if (selectCurrentFile(componentName) < 1)
            {
                //no secure host firmware: the PSDT, a host firmware and a DSP firmware must be present
                componentName = UpgradeFileDefinitions.PSDT_PSDT_A_ID;
                if (selectCurrentFile(componentName) < 1)
                {
                    return false;
                }

                componentName = UpgradeFileDefinitions.PSDT_HOST_FIRMWARE_A_ID;
                if (selectCurrentFile(componentName) < 1)
                {
                    componentName = UpgradeFileDefinitions.PSDT_HOST_FIRMWARE_C_ID;
                    if (selectCurrentFile(componentName) < 1)
                    {
                        return false;
                    }
                }

                //DSP
                componentName = UpgradeFileDefinitions.PSDT_DSP_FIRMWARE_A_ID;
                if (selectCurrentFile(componentName) < 1)
                {
                    componentName = UpgradeFileDefinitions.PSDT_DSP_FIRMWARE_C_ID;
                    if (selectCurrentFile(componentName) < 1)
                    {
                        return false;
                    }
                }
            }
            else
            {
                //DSP
                componentName = UpgradeFileDefinitions.PSDT_DSP_FIRMWARE_D_ID;
                if (selectCurrentFile(componentName) < 1)
                {
                    return false;
                }
            }

            //CFW
            componentName = UpgradeFileDefinitions.PSDT_MACE_FIRMWARE_ID;
            if (selectCurrentFile(componentName) < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts fileItem elements whose fileName attribute equals ComponentName exactly; a name
        /// listed twice counts 2, though every caller in this class only tests zero against
        /// non-zero.
        /// </summary>
        internal int selectCurrentFile(string ComponentName)
        {
            int findCount = 0;
            using (StringReader textReader = new StringReader(fileContent))
            {
                using (XmlReader xmlReader = XmlReader.Create(textReader))
                {
                    xmlReader.MoveToContent();
                    while (xmlReader.Read())
                    {
                        // Name also matches end tags, but those carry no attributes, so
                        // MoveToFirstAttribute fails and they are skipped.
                        if (xmlReader.Name == fileItem)
                        {
                            // MoveToFirstAttribute only checks that the element has attributes;
                            // MoveToAttribute then finds fileName in any position, and the next
                            // Read moves on from the element even though the reader sits on an
                            // attribute.
                            if (xmlReader.MoveToFirstAttribute() && xmlReader.MoveToAttribute(fileName))
                            {
                                if (xmlReader.HasValue)
                                {
                                    if (xmlReader.Value == ComponentName)
                                    {
                                        findCount++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return findCount;
        }

        /// <summary>
        /// Compares only the first character of the trimmed model number with that of the trimmed
        /// destination info, case-sensitively: " H123" against "HXYZ" gives true. Empty destination
        /// info gives false, while an empty or all-blank modelNumber, or destination info made only
        /// of spaces, makes the index throw IndexOutOfRangeException, which is not caught here.
        /// </summary>
        internal bool CheckFileDestinatioInfoValid(string modelNumber)
        {
            bool validModel = false;
            string fileTargetModelNumber;
            fileTargetModelNumber = fileTargetModelNumber = getFilePackageDestinationInfo();
            if (fileTargetModelNumber != null && fileTargetModelNumber != "")
            {
                fileTargetModelNumber = fileTargetModelNumber.Trim();
                if (modelNumber.Trim()[0] == fileTargetModelNumber[0])
                {
                    validModel = true;
                }
            }
            return validModel;
        }

        /// <summary>
        /// Returns the filePackageDestinationInfo attribute of the first node of any name that
        /// carries it, or an empty string when none does; unlike the fileItem scans, it checks
        /// every node.
        /// </summary>
        internal string getFilePackageDestinationInfo()
        {
            string targetModelNumber = string.Empty;
            using (StringReader textReader = new StringReader(fileContent))
            {
                using (XmlReader xmlReader = XmlReader.Create(textReader))
                {
                    while (xmlReader.Read())
                    {
                        if (xmlReader.MoveToFirstAttribute())
                        {
                            if (xmlReader.MoveToAttribute(filePackageDestinationInfo))
                            {
                                if (xmlReader.HasValue)
                                {
                                    targetModelNumber = xmlReader.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return targetModelNumber;
        }

        /// <summary>
        /// Returns an empty string when the component is absent or has no fileVersion. Trailing
        /// whitespace is removed first and then trailing NUL, space, CR and LF, because TrimEnd()
        /// alone stops at a NUL; with noPeriods every period is dropped. For example, 1.2 followed
        /// by a NUL and a space becomes 1.2 plus NUL, then 1.2, then 12.
        /// </summary>
        public string GetFileComponentVersion(string componentName, bool noPeriods = true)
        {
            string fileComponentVersion = string.Empty;
            string reps = string.Empty;
            if (selectCurrentFile(componentName) > 0)
            {
                fileComponentVersion = getCurrentFileVersion(componentName);
                if (!string.IsNullOrEmpty(fileComponentVersion))
                {
                    fileComponentVersion = fileComponentVersion.TrimEnd();
                    char[] charsToTrim = { '\0', ' ', '\r', '\n' };
                    fileComponentVersion = fileComponentVersion.TrimEnd(charsToTrim);
                    if (noPeriods)
                    {
                        fileComponentVersion = fileComponentVersion.Replace(".", "");
                    }
                }
            }
            return fileComponentVersion;
        }

        /// <summary>
        /// Returns the version of the first fileItem that matches ComponentName and has a
        /// fileVersion attribute; a matching item without that attribute is passed over, and the
        /// scan continues with later items of the same name.
        /// </summary>
        internal string getCurrentFileVersion(string ComponentName)
        {
            string version = string.Empty;
            using (StringReader textReader = new StringReader(fileContent))
            {
                using (XmlReader xmlReader = XmlReader.Create(textReader))
                {
                    xmlReader.MoveToContent();
                    while (xmlReader.Read())
                    {
                        if (xmlReader.Name == fileItem)
                        {
                            if (xmlReader.MoveToFirstAttribute() && xmlReader.MoveToAttribute(fileName))
                            {
                                if (xmlReader.HasValue)
                                {
                                    if (xmlReader.Value == ComponentName)
                                    {
                                        if (xmlReader.MoveToAttribute(fileComponentVersion))
                                        {
                                            if (xmlReader.HasValue)
                                            {
                                                //once match itemName is found then return version
                                                version = xmlReader.Value;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return version;
        }

        /// <summary>
        /// Reads the first matching fileItem's fileData element, within that item only, and returns
        /// its trimmed text.
        /// </summary>
        internal string getCurrentFileData(string ComponentName)
        {
            string strData = string.Empty;
            // Whitespace-only nodes between tags are not reported to the loops below.
            XmlReaderSettings xrSettings = new XmlReaderSettings()
            {
                IgnoreWhitespace = true
            };
            using (StringReader textReader = new StringReader(fileContent))
            {
                using (XmlReader xrReader = XmlReader.Create(textReader, xrSettings))
                {
                    xrReader.MoveToContent();
                    while (xrReader.Read())
                    {
                        if (xrReader.Name == fileItem)
                        {
                            if (xrReader.MoveToFirstAttribute() && xrReader.MoveToAttribute(fileName))
                            {
                                if (xrReader.HasValue)
                                {
                                    if (xrReader.Value == ComponentName)
                                    {
                                        // Scans forward from the matched item; reaching any node
                                        // named fileItem, whether this item's end tag or the next
                                        // item, stops the search so that fileData is never taken
                                        // from another item.
                                        while (xrReader.Read())
                                        {
                                            if (xrReader.Name == fileItem)
                                            {
                                                break;
                                            }
                                            if (xrReader.Name == fileData)
                                            {
                                                // ReadFrom consumes the whole fileData element, and
                                                // Value joins all of its descendant text before
                                                // trimming.
                                                XElement e_Data = (XNode.ReadFrom(xrReader) as XElement);
                                                strData = e_Data.Value.Trim();
                                                break;
                                            }
                                        }
                                        // Only the first item with a matching fileName is
                                        // examined; if it has no fileData, the result stays empty
                                        // even when a later item of the same name has one.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return strData;
        }

        /// <summary>
        /// Returns false without calling the wrapper when the component is not listed in
        /// fileContent; otherwise it hands the write to extractCurrentFileToFile and returns true
        /// whatever that call does.
        /// </summary>
        private bool ExtractDataToFile(string componentName, string filePath)
        {
            bool bDataDecoding = true;
            string fileComponentVersion = string.Empty;
            string fileData = string.Empty;
            if (selectCurrentFile(componentName) > 0)
            {
                encaten.extractCurrentFileToFile(filePath);
            }
            else
            {
                bDataDecoding = false;
            }
            return bDataDecoding;
        }

        /// <summary>
        /// Same lookup as getFilePackageDestinationInfo, trimmed; empty when the attribute is
        /// missing.
        /// </summary>
        public string GetFileTargetModelNumber()
        {
            string fileTargetModelNumber = string.Empty;
            string destinationInfo = getFilePackageDestinationInfo();
            if (destinationInfo != null && destinationInfo != "")
            {
                fileTargetModelNumber = destinationInfo.Trim();
            }
            return fileTargetModelNumber;
        }



        public void GetComponentData(string componentName, out string data)
        {
            data = string.Empty;
            if (selectCurrentFile(componentName) > 0)
            {
                data = getCurrentFileData(componentName);
            }
        }

        public bool ComponentPresent(string componentName)
        {
            bool componentPresent = false;
            if (selectCurrentFile(componentName) > 0)
            {
                componentPresent = true;
            }
            return componentPresent;
        }

        /// <summary>
        /// Classifies the header model field through BundleNameUtility and accepts it when a
        /// portable bundle meets a model number starting with 'H', or a mobile bundle meets one
        /// starting with 'M' or 'L', case-sensitively. The model number is indexed only after a
        /// bundle check passes, so an empty one throws only then; the catch logs it and the method
        /// returns false.
        /// </summary>
        internal bool CheckFileDestinatioInfoValidForBBF(string modelNumber)
        {
            bool validModel = false;
            try
            {
                string fileTargetModelNumber = string.Empty;
                fileTargetModelNumber = GetFileTargetModelNumberForBBF();
                if ((CommonUtility.BundleNameUtility.IsPortableBBF(fileTargetModelNumber) && modelNumber[0] == 'H') ||
                (CommonUtility.BundleNameUtility.IsMobileBBF(fileTargetModelNumber) && (modelNumber[0] == 'M' || modelNumber[0] == 'L')))
                {
                    validModel = true;
                }
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return validModel;
        }

        /// <summary>
        /// Reads the 64-byte field at offsets 24 to 87 as UTF-8 and trims trailing NUL, space, CR
        /// and LF. A file that ends inside the field leaves the unread bytes zero, and they are
        /// trimmed away; a failure to open is logged and yields an empty string.
        /// </summary>
        public string GetFileTargetModelNumberForBBF()
        {
            string fileTargetModelNumber = string.Empty;
            try
            {
                byte[] modelNumber = new byte[byteLen64];
                using (FileStream fi = File.OpenRead(upgradeFilePath))
                {
                    //skip first 24 bytes
                    long offset_part = byteLen24;
                    fi.Seek(offset_part, SeekOrigin.Begin);
                    fi.Read(modelNumber, 0, byteLen64);
                }
                char[] charsToTrim = { '\0', ' ', '\r', '\n' };
                fileTargetModelNumber = Encoding.UTF8.GetString(modelNumber, 0, modelNumber.Length).TrimEnd(charsToTrim);
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return fileTargetModelNumber;
        }

        /// <summary>
        /// Reads the 16-byte field at offsets 88 to 103, directly after the model field, decoded
        /// and trimmed the same way.
        /// </summary>
        public string GetBBFSuiteVersion()
        {
            string bbfSuiteVersion = string.Empty;
            try
            {
                byte[] bbfVersion = new byte[16];
                using (FileStream fi = File.OpenRead(upgradeFilePath))
                {
                    //skip first 88 bytes
                    long offset_part = 88;
                    fi.Seek(offset_part, SeekOrigin.Begin);
                    fi.Read(bbfVersion, 0, 16);
                }
                char[] charsToTrim = { '\0', ' ', '\r', '\n' };
                bbfSuiteVersion = Encoding.UTF8.GetString(bbfVersion, 0, bbfVersion.Length).TrimEnd(charsToTrim);
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return bbfSuiteVersion;
        }



        /// <summary>
        /// Decodes the first 8 bytes as UTF-8 and compares them with bbfFileMagicNumber. A file
        /// shorter than 8 bytes leaves zero bytes in the buffer and so fails the comparison, and
        /// open errors are logged and return false.
        /// </summary>
        public bool verifyBBFMagicNumber()
        {
            bool verified = false;
            try
            {
                byte[] bytes = new byte[8];
                string fs = string.Empty;
                using (FileStream streamread = File.OpenRead(upgradeFilePath))
                {
                    streamread.Read(bytes, 0, 8);
                }
                fs = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                if (bbfFileMagicNumber == fs)
                {
                    verified = true;
                }
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return verified;
        }

        /// <summary>
        /// Computes a CRC-32 over every byte except the last four and compares its bytes, in order,
        /// with those last four bytes, so the stored checksum must be in the byte order ComputeHash
        /// returns. The whole file is loaded into memory; a file shorter than 4 bytes makes the
        /// array size negative, and that exception is caught, logged and gives false.
        /// </summary>
        public bool verifyChecksum()
        {
            bool verified = false;
            try
            {
                using (Crc32 crc32 = new Crc32())
                {
                    byte[] crcInfile = new byte[4];
                    byte[] hash = new byte[4];
                    using (FileStream fi = File.OpenRead(upgradeFilePath))
                    {
                        byte[] fileNoCRC = new byte[fi.Length - 4];
                        long offset_crc = fi.Length - 4;
                        //reads file ignoring crc
                        fi.Read(fileNoCRC, 0, (int)fi.Length - 4);

                        // Seeking to the stored CRC explicitly keeps this read right even if the
                        // previous Read returned fewer bytes than asked.
                        fi.Seek(offset_crc, SeekOrigin.Begin);
                        //reads crc bytes
                        fi.Read(crcInfile, 0, 4);
                        //logic to regenerate crc from read file
                        int i = 0;
                        // Copies the hash into a 4-byte array so SequenceEqual compares two arrays
                        // of equal length.
                        foreach (byte b in crc32.ComputeHash(fileNoCRC)) { hash[i] = b; i++; }
                        //comparison 
                        verified = crcInfile.SequenceEqual(hash);
                    }
                }
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return verified;
        }

        /// <summary>
        /// Loads the whole file; unlike the header readers, open or read errors propagate to the
        /// caller.
        /// </summary>
        public byte[] GetBBFFileData()
        {
            byte[] rawData = File.ReadAllBytes(upgradeFilePath);
            return rawData;
        }

        /// <summary>
        /// Walks image sections from offset 512 and returns each one's data, keyed by a new GUID
        /// plus an extension taken from its type identifier. Each section has a 64-byte header, an
        /// optional 256-byte signature, data, and padding that brings the data length to a multiple
        /// of 16. A bad magic or an impossible size clears the dictionary and stops, so a walk that
        /// hits one returns an empty result; a count of 0 or 1 runs no iterations.
        /// </summary>
        public Dictionary<string, byte[]> GetAllSectionsData()
        {
            Dictionary<string, byte[]> imageSectionsData = new Dictionary<string, byte[]>();
            int imageSectionOffset = byteLen512;

            int currentImageSectionsCount = GetImageSectionsCount() - 1;       // Doing -1 so that the last section could be left out

            using (FileStream fi = File.OpenRead(upgradeFilePath))
            {
                fi.Seek(imageSectionOffset, SeekOrigin.Begin);
                for (int i = 0; i < currentImageSectionsCount; i++)
                {
                    int readDataLen = 0;

                    byte[] imageMagicBytes = new byte[8];
                    fi.Read(imageMagicBytes, 0, imageMagicBytes.Length);

                    string imageHeaderMagicNum = Encoding.ASCII.GetString(imageMagicBytes, 0, imageMagicBytes.Length);

                    // A section that does not begin with the image magic ends the walk with an
                    // empty result, which also catches a stream left out of step by a wrong size
                    // or padding.
                    if (!imageMagicNumber.Equals(imageHeaderMagicNum))
                    {
                        imageSectionsData.Clear();
                        break;
                    }

                    fi.Seek(2, SeekOrigin.Current);     //Bytes 8 and 9 are the  Header Format Version (integer little endian 2byte) of the image

                    byte[] imgHeaderSize = new byte[2];
                    fi.Read(imgHeaderSize, 0, imgHeaderSize.Length);
                    // BitConverter reads in the host byte order, which matches the little-endian
                    // header fields on little-endian machines. This value is used below as a power
                    // of two, not as a byte count.
                    int imgHeaderSizeLittleEndian = BitConverter.ToInt16(imgHeaderSize, 0);

                    fi.Seek(2, SeekOrigin.Current);     //Bytes 12 and 13 are the Image Header Validation Type (integer little endian 2byte) of the image

                    byte[] imgHeaderValidationType = new byte[2];
                    fi.Read(imgHeaderValidationType, 0, imgHeaderValidationType.Length);
                    int imgHeaderValidationTypteLittleEndian = BitConverter.ToInt16(imgHeaderValidationType, 0);

                    fi.Seek(8, SeekOrigin.Current);     //Next 8 bytes are the reserved Bytes

                    byte[] imgDataSizeInBlocks = new byte[4];
                    fi.Read(imgDataSizeInBlocks, 0, imgDataSizeInBlocks.Length);
                    int imgDataSizeInBlocksLittleEndian = BitConverter.ToInt32(imgDataSizeInBlocks, 0);

                    fi.Seek(4, SeekOrigin.Current);     //Next 4 bytes are the Image Control Flags

                    byte[] imgTypeIdentifier = new byte[8];
                    fi.Read(imgTypeIdentifier, 0, imgTypeIdentifier.Length);
                    string imgTypeIdentifierLittleEndian = Encoding.ASCII.GetString(imgTypeIdentifier);

                    byte[] imgName = new byte[16];
                    fi.Read(imgName, 0, imgName.Length);
                    string imgNameLittleEndian = Encoding.ASCII.GetString(imgName);

                    fi.Seek(4, SeekOrigin.Current);     //Next 4 bytes is the placeholder for hardware revision

                    fi.Seek(4, SeekOrigin.Current);     //Next 4 bytes is the placeholder for softwarerevision

                    if (imgHeaderValidationTypteLittleEndian == 3)
                        fi.Seek(256, SeekOrigin.Current);     //Image data is preceded by 256 bytes of additional signature data

                    // Data length is 2 raised to the header-size field, times the block count,
                    // minus 256 when a signature was skipped. For example, a field of 9 with 3
                    // blocks gives 1536 bytes, or 1280 with validation type 3.
                    double totalImageSectionSize = (Math.Pow(2, imgHeaderSizeLittleEndian) * imgDataSizeInBlocksLittleEndian) - (imgHeaderValidationTypteLittleEndian == 3 ? byteLen256 : 0);

                    // Rejects sizes that are NaN, negative or larger than what remains after the
                    // current position, before any buffer is allocated.
                    if (double.IsNaN(totalImageSectionSize) || totalImageSectionSize < 0 || totalImageSectionSize > (fi.Length - fi.Position))
                    {
                        imageSectionsData.Clear();
                        break;
                    }

                    if (totalImageSectionSize <= Int32.MaxValue)
                    {
                        byte[] imageData = new byte[(int)totalImageSectionSize];
                        fi.Read(imageData, 0, imageData.Length);
                        readDataLen += (int)totalImageSectionSize;
                        // The fresh GUID keeps keys distinct even when several sections share a
                        // type identifier; an unrecognised identifier adds no extension.
                        string imgSectionName = Guid.NewGuid().ToString() + ValidateImageSectionName(imgTypeIdentifierLittleEndian);
                        imageSectionsData.Add(imgSectionName, imageData);
                    }

                    // Below logic is taken from PP files
                    int paddingLen = (16 - (readDataLen % 16));
                    if (paddingLen > 0 && paddingLen < 16)
                    {
                        fi.Seek(paddingLen, SeekOrigin.Current);
                    }
                }
            }
            return imageSectionsData;
        }

        /// <summary>
        /// Trims trailing NUL, space, CR and LF from the 8-character type identifier and returns
        /// .bbf or .cvn from BundleNameUtility's checks, trying bbf first; anything else is logged
        /// and returns an empty string.
        /// </summary>
        public string ValidateImageSectionName(string imageName)
        {
            string imageSubtype = imageName.TrimEnd('\0', ' ', '\r', '\n');
            if (CommonUtility.BundleNameUtility.IsBBFImageSection(imageSubtype))
            {
                return ".bbf";
            }
            if (CommonUtility.BundleNameUtility.IsCVNImageSection(imageSubtype))
            {
                return ".cvn";
            }
            Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "invalidate file {0}.", upgradeFilePath));
            return String.Empty;
        }

        /// <summary>
        /// Reads the 4-byte section count at offsets 20 to 23, just before the model field; any
        /// exception is logged and gives 0, which makes GetAllSectionsData run no iterations.
        /// </summary>
        public int GetImageSectionsCount()
        {
            try
            {
                byte[] imageSectionCount = new byte[4];
                using (FileStream fi = File.OpenRead(upgradeFilePath))
                {
                    //Move till 20 bytes to check the image section count
                    long offset_part = 20;
                    fi.Seek(offset_part, SeekOrigin.Begin);
                    fi.Read(imageSectionCount, 0, 4);
                }
                return BitConverter.ToInt32(imageSectionCount, 0);
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return 0;
        }

        /// <summary>
        /// Reads the 4-byte value at offsets 104 to 107, directly after the suite version field; it
        /// returns 0 both on error and when the stored value is 0, so callers cannot tell the two
        /// apart.
        /// </summary>
        public int GetValidationBlockOffset()
        {
            try
            {
                byte[] validationbBlockeCount = new byte[4];
                using (FileStream fi = File.OpenRead(upgradeFilePath))
                {
                    //Move till 104 bytes to get the validation offset
                    long offset_part = 104;
                    fi.Seek(offset_part, SeekOrigin.Begin);
                    fi.Read(validationbBlockeCount, 0, 4);
                }
                return BitConverter.ToInt32(validationbBlockeCount, 0);
            }
            catch
            {
                Utility_EI.LogManager.GetLogger("Feature_Logger").Error(String.Format(CultureInfo.InvariantCulture, "encaten.openFilePackage({0}) failed.", upgradeFilePath));
            }
            return 0;
        }

    }
}
