/*
 * Reads a DPAPI-protected XML store of server entries and turns it into PNServer objects or
 * per-server certificate data. It also maintains a PEM file of Diffie-Hellman parameters. Every
 * read goes through DecDPAPI, which unprotects the whole file with machine scope, and then
 * dataStoreDecryption parses those bytes as XML; XStoreRead, IsXStoreValid and GetRawCertData all
 * build on that document. The store path and the DH path are fixed at construction and default to
 * folders under CommonApplicationData. dhUpdateEventThread rewrites the DH file and resets its
 * creation time, and isDHkeyExpired compares that time against a 30-day limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Utilities.IO.Pem;


namespace SSLAdminTool
{
    public sealed class DataStoreDecryptHandler : IDataStoreDecryptHandler
    {
        /// <summary>
        /// Element names looked up in the decrypted XML; server entries are read from the children
        /// of a root element named Servers.
        /// </summary>
        const string sServers = "Servers";
        const string sSer = "Server";
        const string sSerIP = "ServerIP";
        const string sSerName = "ServerName";
        const string sCARaw = "CACertRawData";
        const string sCliRaw = "ClientCertRawData";
        const string sPassPhrase = "PassworPhrase";
        const string sCipher = "CipherSuite";
        const string sUDPConn = "ConnTypeUDP";
        const string sRelConn = "ConnectionTypeReliable";
        const string sSecConn = "ConnTypeSecure";
        const string sPNum = "PortNumber";
        const string sRType = "RecordType";
        const string sVersion = "Version";
        const string sHostname = "Hostname";       
        const string sImwHostname = "IMWHostname";
        const string sImwPort = "IMWPort";
        const string sImwmgmPort = "IMWMultiGroupPort";
        const string sImwoAuthHostname = "IMWOAuthHostname";
        const string sImwoAuthPort = "IMWOAuthPort";
        const string sImwoAuthCid = "IMWOAuthClientID";
        const string sImwoAuthCSec = "IMWOAuthClientSecret";

        /// <summary>
        /// Default store location under the machine-wide application data folder; the constructor
        /// can replace it.
        /// </summary>
        string mFileStoreName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                @"\Pritatro\ARSDataAdmin\Data store\ARSData.xml";
        /// <summary>
        /// Prime size in bits and primality-test certainty passed to the DH parameter generator.
        /// </summary>
        private readonly int _dhLength;
        private readonly int _dhCertainty;
        /// <summary>
        /// PEM file written by dhUpdateEventThread and aged by isDHkeyExpired.
        /// </summary>
        private string DHkeyPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                               @"\Pritatro\ARSDataAdmin\Pritatro Default Certificate\dhparam.pem";
        /// <summary>
        /// dhLength is the prime size in bits; dhCertainty sets how many rounds BouncyCastle uses
        /// when testing the prime. arsDataAdminFolder, when given, replaces the machine-wide
        /// ARSDataAdmin folder that holds the store and the DH parameters.
        /// </summary>
        public DataStoreDecryptHandler(int dhCertainty = 112, int dhLength = 2048, string arsDataAdminFolder = null)
        {
            this._dhLength = dhLength;
            this._dhCertainty = dhCertainty;
            if (arsDataAdminFolder != null)
            {
                // Both paths are rebuilt from the same folder, so the store and the DH file keep
                // their relative layout under it.
                mFileStoreName = Path.Combine(arsDataAdminFolder, "Data store", "ARSData.xml");
                DHkeyPath = Path.Combine(arsDataAdminFolder, "Pritatro Default Certificate", "dhparam.pem");
            }
        }
        /// <summary>
        ///  Returns status of XML Store
        /// </summary>
        public bool XStoreAvailable
        {
            // Only checks that the file exists; whether it decrypts and parses is tested by
            // IsXStoreValid.
            get { return File.Exists(mFileStoreName); }
        }

        /// <summary>
        /// Checks the xml file for corruption.
        /// return true if the file is intact or false if corrupted
        /// </summary>
        public bool IsXStoreValid()
        {
            bool status = true;
            try
            {
                // Runs the full read, so the store counts as invalid on any of these: a decryption
                // failure, malformed XML, or a server entry with a missing or unparsable IP, bool
                // or record type.
                XStoreRead();
            }
            catch
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// This method will read the server information from the
        /// XML file. Intended to be used when XStoreAvailable returns true.
        /// Returns a List of PNServer
        /// </summary>
        public List<PNServer> XStoreRead()
        {
            List<PNServer> sers = new List<PNServer>();
            XDocument xDoc = dataStoreDecryption();
            bool isUNS = false;
            // Version of the running executable, written into the in-memory document's Version
            // element below.
            string SwVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            if (xDoc != null)
            {
                // A document with no RecordType element anywhere is treated as predating record
                // types, so every entry in it is read as UNS.
                if (!xDoc.ToString().Contains("<" + sRType + ">"))
                {
                    isUNS = true;
                }
                if (!xDoc.ToString().Contains("<" + sVersion + ">"))
                {
                    // The Version element goes under the root, beside the server entries, which is
                    // why the loop below skips any child containing a Version tag.
                    xDoc.Root.Add(new XElement(sVersion, SwVersion));
                }
                else
                {
                    if (xDoc.Root.Element(sVersion)?.Value != SwVersion)
                    {
                        xDoc.Root.Element(sVersion).Value = SwVersion;
                    }
                }
                // Iterates the children of a root named Servers; if the root has another name, no
                // servers are returned.
                foreach (XElement xe in xDoc.Elements(sServers).Elements())
                {
                    if (!xe.ToString().Contains("<" + sVersion + ">"))
                    {
                        // IPAddress.Parse and bool.Parse throw on a missing element, so one
                        // incomplete entry aborts the whole read.
                        PNServer aSer = new PNServer
                        {
                            PNSName = xe.Element(sSerName)?.Value,
                            PNServerIP = IPAddress.Parse(xe.Element(sSerIP)?.Value),
                            PassWordPhrase = xe.Element(sPassPhrase)?.Value,
                            CipherSuite = xe.Element(sCipher)?.Value,
                            UDPConn = bool.Parse(xe.Element(sUDPConn)?.Value),
                            SecureConn = bool.Parse(xe.Element(sSecConn)?.Value)
                        };
                        ushort PortNum = 0;
                        // A missing, non-numeric or out-of-range port leaves 0; for example
                        // "70000" exceeds ushort and yields 0.
                        ushort.TryParse(xe.Element(sPNum)?.Value, out PortNum);
                        aSer.PortNum = PortNum;
                        aSer.CACert = xe.Element(sCARaw)?.Value;
                        aSer.ClientCert = xe.Element(sCliRaw)?.Value;
                        aSer.PNSIp1 = aSer.PNServerIP.GetAddressBytes().ElementAt(0).ToString();
                        aSer.PNSIp2 = aSer.PNServerIP.GetAddressBytes().ElementAt(1).ToString();
                        aSer.PNSIp3 = aSer.PNServerIP.GetAddressBytes().ElementAt(2).ToString();
                        aSer.PNSIp4 = aSer.PNServerIP.GetAddressBytes().ElementAt(3).ToString();
                        if (isUNS)
                        {
                            aSer.RecType = RecordType.UNS;
                        }
                        else
                        {
                            // Enum.Parse is case-sensitive here and throws on a missing or unknown
                            // name.
                            aSer.RecType = (RecordType)Enum.Parse(typeof(RecordType), xe.Element(sRType)?.Value);
                            if (aSer.RecType == RecordType.IMW)
                            {
                                // The combined Hostname joins both IMW host names with a comma; a
                                // missing element contributes an empty string, e.g. ", authhost".
                                aSer.Hostname = xe.Element(sImwHostname)?.Value + ", " + xe.Element(sImwoAuthHostname)?.Value;
                                aSer.IMWHostname = xe.Element(sImwHostname)?.Value;
                                aSer.IMWOAuthHostname = xe.Element(sImwoAuthHostname)?.Value;
                                aSer.IMWPort = xe.Element(sImwPort)?.Value;
                                aSer.IMWMGMPort = xe.Element(sImwmgmPort)?.Value;
                                aSer.IMWOAuthPort = xe.Element(sImwoAuthPort)?.Value;
                                aSer.IMWOAuthCID = xe.Element(sImwoAuthCid)?.Value;
                                aSer.IMWOAuthCSec = xe.Element(sImwoAuthCSec)?.Value;
                            }
                            else
                            {
                                aSer.Hostname = xe.Element(sHostname)?.Value;
                            }
                        }
                        sers.Add(aSer);
                    }
                }
            }
            return sers;
        }
        /// <summary>
        /// Returns the decrypted store as text without parsing it; ASCII decoding replaces any byte
        /// above 127 with '?'.
        /// </summary>
        public string PatDataStoreRead()
        {
            byte[] rawData = null;
            rawData = DecDPAPI();
            return Encoding.ASCII.GetString(rawData);
        }
        /// <summary>
        /// This method decrypts the data inside the File store.
        /// return a XML document or throws a runtime error.
        /// </summary>
        public XDocument dataStoreDecryption()
        {
            XDocument dataStore = new XDocument();
            try
            {
                // Decrypts the whole file into memory and parses it; errors from either step reach
                // the caller unchanged.
                MemoryStream dataLoad = new MemoryStream(DecDPAPI());
                dataStore = XDocument.Load(XmlReader.Create(dataLoad));
                dataLoad.Close();

            }
            catch (Exception)
            {
                throw;
            }
            return dataStore;
        }/// <summary>
         /// This method decrypts the data inside the File store.
         /// and return an array of bytes.
         /// </summary>
        private byte[] DecDPAPI()
        {
            byte[] dpapiKey = null;

            try
            {
                // Reads the entire encrypted file into one buffer sized from its length.
                FileStream fd = new FileStream(mFileStoreName, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[fd.Length];
                fd.Read(buffer, 0, (int)fd.Length);
                fd.Close();

                // Unprotect needs the same entropy bytes and data protected with machine scope on
                // this computer; data protected elsewhere or with other entropy fails with a
                // CryptographicException.
                dpapiKey = ProtectedData.Unprotect(buffer, Encoding.UTF8.GetBytes("ServersPortNumber"),
                                                   DataProtectionScope.LocalMachine);
            }
            catch (Exception)
            {
                throw;
            }
            return dpapiKey;
        }
        /// <summary>
        /// This method calls the File store to retrieve
        /// a Base64 encoded series of bytes containing the CA certificate, and Client Certificate.
        /// </summary>
        public RawData GetRawCertData(string SerName)
        {
            RawData rawData = new RawData();
            XDocument dataStore;
            dataStore = dataStoreDecryption();
            // Scans every entry without stopping, so with duplicate names the last match wins;
            // with no match all fields stay null.
            foreach (XElement x in dataStore.Elements(sServers).Elements())
            {
                if (x.Element(sSerName)?.Value == SerName)
                {
                    rawData.mRawCACert = x.Element(sCARaw)?.Value;
                    rawData.mRawCliCert = x.Element(sCliRaw)?.Value;
                    rawData.mPassPhrase = x.Element(sPassPhrase)?.Value;
                    rawData.mServerName = x.Element(sSerName)?.Value;
                }
            }
            return rawData;
        }
        /// <summary>
        /// Builds new DH parameters and writes them to DHkeyPath as a PEM block; generation time
        /// grows with _dhLength.
        /// </summary>
        public void dhUpdateEventThread()
        {
            DHParametersGenerator generator = new DHParametersGenerator();
            generator.Init(_dhLength, _dhCertainty, new SecureRandom());
            // Only the generated prime is kept; the generator is set to the fixed value 5 and
            // BouncyCastle's own generator is discarded.
            DHParameters dh = new DHParameters(generator.GenerateParameters().P, Org.BouncyCastle.Math.BigInteger.ValueOf(5), null);
            // Encodes SEQUENCE { INTEGER p, INTEGER g }, the PKCS#3 DHParameter layout that
            // OpenSSL reads from a "DH PARAMETERS" PEM block.
            Asn1EncodableVector v = new Asn1EncodableVector();
            v.Add(new DerInteger(dh.P));
            v.Add(new DerInteger(dh.G));
            byte[] data = new DerSequence(v).GetDerEncoded();

            FileInfo fileInfo = new FileInfo(DHkeyPath);
            // Clearing read-only lets the StreamWriter overwrite the file. Resetting the creation
            // time restarts the 30-day age that isDHkeyExpired checks, because overwriting an
            // existing file keeps its old creation time.
            fileInfo.IsReadOnly = false;
            fileInfo.CreationTime = DateTime.Now;

            using (StreamWriter writer = new StreamWriter(DHkeyPath))
            {
                var pw = new PemWriter(writer);
                PemObject pemObject = new PemObject("DH PARAMETERS", data);
                pw.WriteObject(pemObject);            
            }
        }
        public bool isDHkeyExpired()
        {
            bool verify = false;
            FileInfo fileInfo = new FileInfo(DHkeyPath);
            // A missing file is reported as not expired.
            if (File.Exists(fileInfo.FullName))
            {
                // Measures from today's midnight and counts only whole days: a file created 30
                // days and 20 hours earlier gives Days 30 and is not yet expired, while 31 days
                // gives true.
                if ((DateTime.Today - fileInfo.CreationTime).Days > 30)
                {
                    verify = true;
                }
            }
            return verify;
        }
    }
}
