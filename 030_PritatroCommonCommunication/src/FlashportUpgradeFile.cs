using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Text;
using System.Linq;

using Encaten;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Pritatro Flashport Upgrade File class
    /// This class is used to open Video base bias file type version 2 for firmware components.
    /// It will use Encaten to verify that the file is encrypted and can be opened
    /// this is needed for all Flashport upgrade files as of this time.
    /// it will extract the file package to memory in the Encaten wrapper.   
    /// In this class several operations are performed to read and provide the different firmware componts
    /// in the file as well as the file versions for these componts.
    /// 
    /// terms used
    /// File Package - The Encaten wrapper class provides a container object to hold the files in
    /// 
    /// File Item - The file package contains multiple versions of the firmware components for all support models.
    /// Each component and model are a seperate file item in the file package.
    /// </summary>
    internal sealed class FlashportUpgradeFile
    {
        private IEncateWrapper encaten;              //Encaten EncUUID and password protected file handærer. Inits in constructor.
        #region FIELD_NAMES
        /// <summary>
        /// Passed unchanged to openAndGetFilePackage on every open.
        /// </summary>
        const string cstrEncUUID = "1B7097E8-D9E3-11d5-A3BE-0060B0FB015A";
        /// <summary>
        /// Element and attribute names in the package XML. Lookups compare with ==, so matches are
        /// exact and case-sensitive.
        /// </summary>
        const string fileItem = "fileItem";
        const string fileName = "fileName";
        const string filePackageDestinationInfo = "filePackageDestinationInfo";
        const string fileComponentVersion = "fileVersion";
        const string fileData = "fileData";
                
        /// <summary>
        /// A Byte[8] irrespective of endianness, containing the ASCII characters '@BBFhdr@' without a NULL terminator.
        /// Field name is "fileMagicNumber"
        /// </summary>
        const string bbfFileMagicNumber = "@BBFhdr@";

        /// <summary>
        /// A Byte[64] array containing the UTF-8 characters 'disc_por' null padded.        
        /// </summary>
        const string portableBBFBundleName = "disc_por";

        /// <summary>
        /// A Byte[64] array containing the UTF-8 characters 'disc_mob' null padded.        
        /// </summary>
        const string mobileBBFBundleName = "disc_mob";

        #endregion
        private string upgradeFilePath;             //Path to Flashport file
        private bool open;                          //Open/Closed status flag
        /// <summary>
        /// Filled by OpenUpgradeFile. The XML queries below parse it from scratch on every call.
        /// </summary>
        private string fileContent = string.Empty;     //File XML content

        /// <summary>
        /// Get ro Set the firpath property
        /// </summary>
        private string UpgradeFilePath
        {
            get { return this.upgradeFilePath; }
            set { this.upgradeFilePath = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private FlashportUpgradeFile()
        {
            this.upgradeFilePath = string.Empty;
            this.encaten = null;
            this.open = false;
        }

        /// <summary>
        /// Only stores the path and creates the wrapper; the file is not read until
        /// OpenUpgradeFile.
        /// </summary>
        public FlashportUpgradeFile(string path)
        {
            this.upgradeFilePath = path;
            this.encaten = Encaten.EncatenWrapperFactory.CreateEncatenWrapper();
            this.open = false;
        }

        /// <summary>
        /// OpenUpgradeFile
        /// Opens the Flashport Upguade file for Radios
        /// </summary>
        /// <returns></returns>
        public bool OpenUpgradeFile()
        {
            bool bCheckEncryptStatus = false;            //Encapsulation status check return value

            if (File.Exists(this.upgradeFilePath))
            {
                if (this.open == true)
                {
                    return true;
                }

                //Open file package, verify encryption is on and use the UUID to 
                //Decrypt the file package contained in the opened radio upgrade file.
                //At this stage the file package contents reside in the encaten object with its buffer.
                if (this.encaten.openAndGetFilePackage(this.upgradeFilePath,
                    FlashportUpgradeFile.cstrEncUUID, out this.fileContent) >= 0)
                {
                    this.encaten.getFilePackageEncryptionStatus(out bCheckEncryptStatus);
                }

                if (bCheckEncryptStatus == true)
                {
                    this.open = true;
                }
            }

            return bCheckEncryptStatus;
        }

        /// <summary>
        /// CheckFileContentsValid
        /// Verifies that the file package holds the firmware components needed for an upgrade.
        /// </summary>
        /// <returns></returns>
        private bool CheckFileContentsValid()
        {
            string ComponentName = string.Empty;
            string ModelNumber = string.Empty;

            //check that the firmware has HFWS, PDTA, HFWA, HFWC, DFWA or DFWC in it
            ComponentName = "HFWS";
            if (this.selectCurrentFile(ComponentName) < 1)
            {
                ComponentName = "PDTA";
                if (this.selectCurrentFile(ComponentName) < 1)
                    return false;

                ComponentName = "HFWA";
                if (this.selectCurrentFile(ComponentName) < 1)
                {
                    ComponentName = "HFWC";
                    if (this.selectCurrentFile(ComponentName) < 1)
                        return false;
                }
                ComponentName = "DFWA";
                if (this.selectCurrentFile(ComponentName) < 1)
                {
                    ComponentName = "DFWC";
                    if (this.selectCurrentFile(ComponentName) < 1)
                        return false;
                }
            }
            else
            {
                ComponentName = "DFWD";
                if (this.selectCurrentFile(ComponentName) < 1)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// This method counts the file items in the file package content whose file name
        /// matches the given component name.
        /// </summary>
        /// <param name="ComponentName"></param>
        /// <returns>count of matching file components</returns>
        internal int selectCurrentFile(string ComponentName)
        {
            int cnt = 0;
            using (System.IO.StringReader sr = new System.IO.StringReader(this.fileContent))
            {
                using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(sr))
                {
                    xr.MoveToContent();
                    // After MoveToContent the first Read moves past the root element, so the root
                    // itself is never tested.
                    while (xr.Read())
                    {
                        if ((xr.Name == FlashportUpgradeFile.fileItem) && (xr.MoveToFirstAttribute()))
                        {
                            if (xr.MoveToAttribute(FlashportUpgradeFile.fileName) && xr.HasValue)
                            {
                                if ((xr.Value == ComponentName))
                                {
                                    //found another match
                                    cnt++;
                                }
                            }

                        }
                    }
                }
            }
        
            
            return cnt;
        }

        /// <summary>
        /// This method gets the file package destination attribute in the the verify file
        /// the attribute holds the list of models that the file package is ment to be used to upgrade.
        /// this value will be returned as is as it is already a comma separated list of models.
        /// </summary>
        /// <returns>string containing comma separated list of models</returns>
        internal string getFilePackageDestinationInfo()
        {
            string filePackageDestInfo = string.Empty;
            using (System.IO.StringReader sr = new System.IO.StringReader(this.fileContent))
            {
                using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(sr))
                {
                    while (xr.Read())
                    {
                        if (xr.MoveToFirstAttribute() && xr.MoveToAttribute(FlashportUpgradeFile.filePackageDestinationInfo))
                        {

                            if (xr.HasValue)
                            {
                                filePackageDestInfo = xr.Value;
                                break;
                            }
                        }
                    }
                }

            }

            return filePackageDestInfo;
        }

        /// <summary>
        /// This method gets the version of the given component, with trailing characters removed
        /// and, if requested, without periods.
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        private string GetFileComponentVersion(string componentName, bool noPeriods = true)
        {
            // very important to have our trailing characters cleaned up
            string retVersion = string.Empty;

            // attempt to set the version string and have the count set
            if (this.selectCurrentFile(componentName) > 0)
            {
                retVersion = getCurrentFileVersion(componentName);
                
                // remove any end characters such as \0 and \r \n
                if (!string.IsNullOrEmpty(retVersion))
                {
                    retVersion = retVersion.TrimEnd();

                    char[] charArr = { '\0', ' ', '\r', '\n' };
                    retVersion = retVersion.TrimEnd(charArr);
                    if (noPeriods)
                    {
                        retVersion = retVersion.Replace(".", "");
                    }
                }
            }

            return retVersion;
        }

        /// <summary>
        /// Returns the fileVersion of the first fileItem with this name that has one, or an empty
        /// string when none matches.
        /// </summary>
        internal string getCurrentFileVersion(string ComponentName)
        {
            string fwVersion = string.Empty;
            using (System.IO.StringReader sr = new System.IO.StringReader(this.fileContent))
            {
                using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(sr))
                {
                    xr.MoveToContent();
                    while (xr.Read())
                    {
                        if ((xr.Name == FlashportUpgradeFile.fileItem) && (xr.MoveToFirstAttribute() &&
                            (xr.MoveToAttribute(FlashportUpgradeFile.fileName) && xr.HasValue)
                                && (xr.Value == ComponentName)))
                        {
                            if (xr.MoveToAttribute(FlashportUpgradeFile.fileComponentVersion) && xr.HasValue)
                            {
                                fwVersion = xr.Value;
                                break;
                            }
                        }
                    }
                }
            }
            return fwVersion;
        }

        /// <summary>
        /// data is empty when the component is absent; otherwise it is the trimmed text of the
        /// component's fileData element.
        /// </summary>
        public void GetComponentData(string componentName, out string data)
        {
            data = string.Empty;
            string ComponentName = string.Empty;
            string ModelNumber = string.Empty;
            if (this.selectCurrentFile(componentName) > 0)
            {
                data = getCurrentFileData(componentName);
            }
        }

        /// <summary>
        /// This method attempts to get the content of the data value
        /// from the verify file.  
        /// </summary>
        /// <param name="ComponentName"></param>
        /// <returns></returns>
        internal string getCurrentFileData(string ComponentName)
        {
            string fileDataString = string.Empty;
            System.Xml.XmlReaderSettings sett = new System.Xml.XmlReaderSettings();
            sett.IgnoreWhitespace = true;

            using (System.IO.StringReader sr = new System.IO.StringReader(this.fileContent))
            {
                using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(sr, sett))
                {
                    xr.MoveToContent();
                    while (xr.Read())
                    {
                        if ((xr.Name == FlashportUpgradeFile.fileItem) && (xr.MoveToFirstAttribute() && (xr.MoveToAttribute(FlashportUpgradeFile.fileName) && xr.HasValue) && (xr.Value == ComponentName)))
                        {
                            while (xr.Read())
                            {
                                // The matched item's own end tag has this name too, so the scan
                                // stops at the end of that item or at the next item.
                                if (xr.Name == FlashportUpgradeFile.fileItem)
                                {
                                    break;
                                }
                                if (xr.Name == FlashportUpgradeFile.fileData)
                                {
                                    // ReadFrom consumes the whole element, and Value joins all its
                                    // text before the trim.
                                    fileDataString = (XNode.ReadFrom(xr) as XElement).Value.Trim();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return fileDataString;
        }

        /// <summary>
        /// This method attempts to write the data value
        /// from the verify file.  
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool ExtractDataToFile(string componentName, string filePath)
        {
            bool bWriteSuccessful = true;
            string ComponentName = string.Empty;
            string ModelNumber = string.Empty;

            //file data portion
             if (this.selectCurrentFile(componentName) > 0)
            {
                this.encaten.extractCurrentFileToFile(filePath);
            }
            else
            {
                bWriteSuccessful = false;
            }
            return bWriteSuccessful;
        }

        /// <summary>
        ///  Checks whether a component is present within the upgrade file.
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        private bool ComponentPresent(string componentName)
        {
            bool bComponentIsPresent = false;
            string ComponentName = string.Empty;
            string ModelNumber = string.Empty;
            if (this.selectCurrentFile(componentName) > 0)
            {
                bComponentIsPresent = true;
            }
            return bComponentIsPresent;
        }

        /// <summary>
        /// Checks the bundle destination in the BBF header against the model number:
        /// a portable bundle is valid for 'H' models, a mobile bundle for 'M' or 'L' models.
        /// </summary>
        /// <param name="modelNumber"></param>
        /// <returns></returns>
        internal bool CheckFileDestinatioInfoValidForBBF(string modelNumber)
        {
            bool result = false;
            byte[] string_buffer = new byte[64];
            string dest = string.Empty;

            using (FileStream bbfFileStream = File.OpenRead(this.upgradeFilePath))
            {
                // sets the position to the dest string
                long adr = 24;
                bbfFileStream.Seek(adr, SeekOrigin.Begin);
                // Bytes not read, as in a file shorter than 88 bytes, stay zero and are trimmed
                // below.
                bbfFileStream.Read(string_buffer, 0, 64);
            }

            // trims the null padding and line endings from the string
            char[] charArr = { '\0', ' ', '\r', '\n' };
            dest = Encoding.UTF8.GetString(string_buffer, 0, string_buffer.Length).TrimEnd(charArr);
            
            // if it's a portable disc and a H model radio OR if it is a mobile disc and an M or L model radio
            if ( (dest == portableBBFBundleName && modelNumber[0] == 'H') ||
                 (dest == mobileBBFBundleName && (modelNumber[0] == 'M' || modelNumber[0] == 'L') ) )

            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// This method reads and returns the Suite Version stored in the BBF file header.
        /// </summary>
        /// <returns></returns>
        public string GetBBFSuiteVersion()
        {
            string result = string.Empty;
            byte[] string_buffer = new byte[16];
            string suiteVersion;

            using (FileStream bbfFileStream = File.OpenRead(this.upgradeFilePath))
            {
                // sets the position to the suite version string
                long adr = 88;
                bbfFileStream.Seek(adr, SeekOrigin.Begin);
                bbfFileStream.Read(string_buffer, 0, 16);
            }

            // trims the null padding and line endings from the string
            char[] charArr = { '\0', ' ', '\r', '\n' };
            suiteVersion = Encoding.UTF8.GetString(string_buffer, 0, string_buffer.Length).TrimEnd(charArr);

           
            return suiteVersion;
        }

        /// <summary>
        /// verifyBBFMagicNumber
        /// Checks that the BBF file starts with the expected magic number.
        /// </summary>
        /// <returns></returns>
        public bool verifyBBFMagicNumber() 
        {
            bool checkStatus = false;
          
            byte[] string_buffer = new byte[8];
            string magicNumber = string.Empty;

            using (FileStream bbfFileStream = File.OpenRead(this.upgradeFilePath))
            {
               
                bbfFileStream.Read(string_buffer, 0, 8);
            }

            magicNumber = Encoding.UTF8.GetString(string_buffer, 0, string_buffer.Length);
            if (bbfFileMagicNumber == magicNumber)
            {
                checkStatus = true;
            }

            return checkStatus;
        }

        /// <summary>
        /// verifyChecksum
        /// Method that checks the checksum value in the file 
        ///     and verifies the Crc32
        /// </summary>
        /// <returns>true if the checksum is valid</returns>
        public bool verifyChecksum()
        {
            bool checkStatus = false;

            byte[] bbffileChecksum = new byte[4];
            byte[] checksumBytes = new byte[4];


            using (FileStream bbfFileStream = File.OpenRead(this.upgradeFilePath))
            {
                // A file shorter than 4 bytes throws here when the buffer is allocated.
                byte[] wholeBbfImage = new byte[bbfFileStream.Length - 4];
                long checksumIndx = bbfFileStream.Length - 4;

                bbfFileStream.Read(wholeBbfImage, 0, (int)bbfFileStream.Length - 4);

                // The explicit seek keeps the trailer read correct even if the first Read returned
                // fewer bytes than asked.
                bbfFileStream.Seek(checksumIndx, SeekOrigin.Begin);
                bbfFileStream.Read(bbffileChecksum, 0, 4);


                using (Crc32 hashData = new Crc32())
                {
                    int count = 0;
                    // checksumBytes holds 4 bytes, so a longer hash would throw here.
                    foreach (byte item in hashData.ComputeHash(wholeBbfImage))
                    {
                        checksumBytes[count] = item;
                        count++;
                    }
                }

                checkStatus = bbffileChecksum.SequenceEqual(checksumBytes);
            }

            return checkStatus;
        }


        /// <summary>
        /// GetBBFFileData
        /// Return the bbf file data as a byte[] array
        /// This method is called by the firmware writer to write that data of the
        /// entire file to the radio including the magic number and the checksum bytes.
        /// no processing is needed to be performed on the bbf file prior to sending it 
        /// to the SM for radio updates, however always validate the file prior to this call.
        /// See the method verifyChecksum()
        /// </summary>
        /// <returns>the RAW binary BBF file as a byte array</returns>
        public byte[] GetBBFFileData()
        {
            byte[] bbfFileImage = File.ReadAllBytes(this.upgradeFilePath);
            return bbfFileImage;
        }

    }

}
