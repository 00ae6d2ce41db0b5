/*
 * Decodes each firmware section of a firmware package XML document and records it in an FWPackage.
 * The public Analyze entry points parse the package file once into a cached root element and save
 * that element's inner XML. They restore it before every later run, because each pass rewrites
 * section text in place. For each section the code picks up the ENCODING and COMPRESS attributes,
 * decrypts and signature-checks the section, and adds the decrypted length to the package size. It
 * then replaces the section text with a fresh GUID and registers the sub-firmware under that GUID,
 * and the final document XML becomes the package description.
 */
using System;
using System.Text;
using System.Xml;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Core;
using Pritatro.Common.Extensions;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.PackageProcessor.FW
{
    /// <summary>
    /// Analyze Firmware to fetch firmware information
    /// </summary>
    internal class FirmwareAnalyzer
    {
        /// <summary>
        /// Supplies the package file to parse when no root node was given.
        /// </summary>
        private readonly PCRFirmwareFileInfo firmwareFileInfo;

        /// <summary>
        /// Root element of the package document; it is either passed in by the caller or parsed on
        /// the first Analyze call, then kept for reuse.
        /// </summary>
        private XmlNode _root;

        /// <summary>
        /// Inner XML of the root captured on the first run, before any section is replaced by a
        /// GUID; later runs copy it back so each run sees the untouched encrypted sections.
        /// </summary>
        private string _originalContent;

        /// <summary>
        /// Initialize a firmware analygzer with in a pkg file or a xml node is ok
        /// If you never provide a xmlnode, just provide a FirmwareFileInfo which contains pkgfile
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="root"></param>
        public FirmwareAnalyzer(PCRFirmwareFileInfo fileInfo, XmlNode root = null)
        {
            firmwareFileInfo = fileInfo;
            _root = root;
        }

        /// <summary>
        /// Skips the RM version check and stores no decoded sub-firmware bytes, but every section
        /// is still decrypted, verified, counted in Size and replaced by a GUID.
        /// </summary>
        public FWPackage AnalyzeWithoutSubData()
        {
            return Analyze(false);
        }

        /// <summary>
        /// Full analysis: enforces the RM version check and keeps each decoded section's bytes in
        /// the package.
        /// </summary>
        public FWPackage Analyze()
        {
            return Analyze(true);
        }

        private FWPackage Analyze(bool needOutputSubData)
        {
            var fwPkg = new FWPackage();
            // The root is cached after the first parse, so later calls reuse the same document,
            // with its original content restored before each run.
            if (_root == null)
            {
                var document = UpgradePackageExtentions.ParsePackageFile(firmwareFileInfo.pkgFile);
                _root = document.DocumentElement;
            }
            // Without the restore, a second run would try to decrypt the GUID text written by the
            // first run instead of the encrypted section data.
            if (_originalContent == null)
                _originalContent = _root.InnerXml;
            else
                _root.InnerXml = _originalContent;

            //enumerate firmware section
            FillFirmwareInfoFromLmxFile(fwPkg, _root, needOutputSubData);

            return fwPkg;
        }

        /// <summary>
        /// Returns true only when the first UUID element found anywhere in the document (XPath
        /// //UUID) has text exactly equal to the fixed identifier, compared case-sensitively; a
        /// missing node or empty text yields false.
        /// </summary>
        private bool IsMatrixRepeater(XmlNode firmwareRoot)
        {
            var matrix = false;
            if (firmwareRoot != null)
            {
                var node = firmwareRoot.SelectSingleNode("//UUID");
                if (node != null)
                {
                    var uuid = node.InnerXml;
                    if (!string.IsNullOrEmpty(uuid))
                        matrix = uuid.Equals("D105ADD323864E539B513A65076458D3");

                }
            }
            return matrix;
        }

        /// <summary>
        /// Reads the minimum RM version from the RM_BUILD child of the root and falls back to
        /// 2.1.17 when that element is absent. It compares the RMVersion of the passed file info,
        /// not of the field, and RM_BUILD text that is not a version makes the Version constructor
        /// throw.
        /// </summary>
        public bool ValidateRmVersion(PCRFirmwareFileInfo firmwareFileInfo, XmlNode firmwareRoot)
        {
            var minRmlog = new Version("2.1.17");
            var logRoot = firmwareRoot["RM_BUILD"];
            var pkgRmlog = firmwareFileInfo.RMVersion;
            if (logRoot != null)
            {
                minRmlog = new Version(logRoot.InnerText);
            }
            return ValidateRmVersion(pkgRmlog, minRmlog);
        }
        public static bool ValidateRmVersion(Version rmVersion, Version pakRmMinVersion)
        {
            // A null version always passes; otherwise 2.1.16 against a minimum of 2.1.17 fails,
            // while 2.1.17 or 2.2.0 passes.
            return rmVersion == null || rmVersion >= pakRmMinVersion;
        }

        private void FillFirmwareInfoFromLmxFile(FWPackage fwPkg, XmlNode firmwareRoot, bool needOutputSubData)
        {
            // Size is rebuilt from zero, and each decrypted section adds its length during the
            // walk.
            fwPkg.Size = 0;

            // The version check runs only for a full analysis; failing it throws before any
            // section is decrypted.
            if (needOutputSubData && !ValidateRmVersion(firmwareFileInfo, firmwareRoot))
            {
                throw new LegacyCommonException(CommonErrorCode.PackageProductNameConflict);
            }

            IterateFirmwareNodes(fwPkg, firmwareRoot, needOutputSubData);

            // Taken after the sections have been replaced with GUIDs and any PSDTFILE appended, so
            // the description carries the rewritten document rather than the encrypted content.
            fwPkg.PackageDescription = firmwareRoot.OwnerDocument.OuterXml;
        }

        private void IterateFirmwareNodes(FWPackage fwPkg, XmlNode firmwareRoot, bool needOutputSubData)
        {
            XmlNode psdtFile = GetPsdtFile(fwPkg, firmwareRoot, needOutputSubData);

            //Add PSDTFILE to firmware tag
            AppendPsdtFile(firmwareRoot, psdtFile);
        }

        /// <summary>
        /// Walks the root's direct children in document order. ENCODING and COMPRESS values carry
        /// over from one section to the next until another section sets them, so a section without
        /// these attributes uses the previous section's values. Sections with FILE children have
        /// each FILE decoded, the listed metadata sections are left alone, and PSDT and every other
        /// section are decoded as a whole.
        /// </summary>
        private XmlNode GetPsdtFile(FWPackage fwPkg, XmlNode firmwareRoot, bool needOutputSubData)
        {
            var compressed = false;
            string encoding = null;
            var matrix = IsMatrixRepeater(firmwareRoot);
            XmlNode psdtFile = null;
            foreach (XmlNode section in firmwareRoot)
            {
                //keep the processing of SUBFILE as much as possbile, do not check the old block "SUBFIRMWARE" any more.
                GetAttributes(ref compressed, ref encoding, section);
                if (section["FILE"] != null)
                {
                    //enumerate file list
                    XmlNodeList fileVersionNodes = section.SelectNodes("FILE");

                    IterateFileNodes(fwPkg, needOutputSubData, compressed, encoding, fileVersionNodes);
                }
                else
                {
                    switch (section.Name)
                    {
                        // Metadata sections hold plain values and are neither decoded nor replaced
                        // by a GUID.
                        case "UUID":
                        case "CPS_BUILD":
                        case "CREATION_TIME":
                        case "CREATOR_USERNAME":
                        case "RM_BUILD":
                            break;
                        case "RELEASE_QUARTER":
                            break;
                        case "PSDT":
                            string psdtHead = FillSubFirmwareInfo(fwPkg, section, encoding, compressed, needOutputSubData);
                            // The PSDT section is always decoded and replaced by a GUID. Only when
                            // the UUID matches is its decoded text also kept, as Base64 of its
                            // encoder bytes, in a new PSDTFILE node.
                            if (matrix)//Only do this for matrix.
                            {
                                // The node is created with the section's node type but is not
                                // attached here; AppendPsdtFile adds it only after the loop over
                                // the root's children has finished.
                                psdtFile = firmwareRoot.OwnerDocument.CreateNode(section.NodeType, "PSDTFILE", string.Empty);
                                byte[] bytes = UpgradePackageExtentions.DefaultEncoder.GetBytes(psdtHead);
                                psdtFile.InnerXml = Convert.ToBase64String(bytes);
                            }
                            break;
                        default:
                            string data = FillSubFirmwareInfo(fwPkg, section, encoding, compressed, needOutputSubData);
                            break;
                    }
                }
            }
            return psdtFile;
        }

        /// <summary>
        /// Changes the running values only when the attribute is present; COMPRESS counts as true
        /// only for the exact value Y, so y or Yes set it to false.
        /// </summary>
        private static void GetAttributes(ref bool compressed, ref string encoding, XmlNode section)
        {
            if (section.Attributes["ENCODING"] != null)
            {
                encoding = section.Attributes["ENCODING"].Value;
            }
            if (section.Attributes["COMPRESS"] != null)
            {
                compressed = section.Attributes["COMPRESS"].Value == "Y";
            }
        }

        private void IterateFileNodes(FWPackage fwPkg, bool needOutputSubData, bool compressed, string encoding, XmlNodeList fileNodes)
        {
            foreach (XmlNode fileVersionNode in fileNodes)
            {
                string data = FillSubFirmwareInfo(fwPkg, fileVersionNode, encoding, compressed, needOutputSubData);
            }
        }

        private static void AppendPsdtFile(XmlNode firmwareRoot, XmlNode psdtFile)
        {
            if (psdtFile != null)
                firmwareRoot.AppendChild(psdtFile);
        }

        /// <summary>
        /// Decrypts the node text and adds the decrypted string length to Size. It then replaces
        /// the text with a new GUID in D format (32 hex digits grouped 8-4-4-4-12) and registers
        /// the sub-firmware under that GUID. Bytes are attached only when needOutputSubData is set,
        /// and the method returns the decrypted text.
        /// </summary>
        private string FillSubFirmwareInfo(FWPackage fwPkg, XmlNode fileNode, string encoding, bool compressed, bool needOutputSubData)
        {
            var fileData = GetDecryptedSubFirmware(fileNode.InnerXml, encoding, compressed);
            fwPkg.Size += fileData.Length;

            //Update the section text to a new guid, it will be transferred to device.
            fileNode.InnerXml = Guid.NewGuid().ToString("D");
            byte[] bytes = needOutputSubData ? UpgradePackageExtentions.DefaultEncoder.GetBytes(fileData) : null;
            fwPkg.AddSubFirmware(fileNode.InnerXml, bytes);
            return fileData;
        }

        /// <summary>
        /// Converts the text according to its ENCODING value, then decrypts it as a device-update
        /// buffer, decompressing it when compressed. It then checks the predefined signature, which
        /// takes the data by ref, so the returned text is the data as the check left it. Any status
        /// other than PASSED throws InvalidSubFirmware.
        /// </summary>
        private string GetDecryptedSubFirmware(string fileData, string encoding, bool compressed)
        {
            var input = UpgradePackageExtentions.ConvertTextByEncoding(fileData, encoding);
            var secure = new CSecure();
            var decryptedData = secure.DecryptBuffer(input, compressed, CSecure.EncryptType.DEVICEUPDATE);
            if (CSecure.VerifySignature(CSecure.SignatureType.PREDEFINEDS, ref decryptedData) != CSecure.VerificationStatus.PASSED)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidSubFirmware);
            }
            return decryptedData;
        }
    }
}
