/*
 * Holds one server entry's connection settings, certificates and hostnames, built either by the
 * store reader or by the full constructor. The address is kept both as an IPAddress and as four
 * decimal octet strings. The constructors fill both forms together, but setting PNServerIP alone
 * leaves the octet strings unchanged. Defaults describe a loopback server with empty certificates
 * and an OpenSSL-style cipher list.
 */
using System;
using System.Net;
using System.Linq;

namespace SSLAdminTool
{
    public sealed class PNServer
    {
        public PNServer()
        {

        }
        /// <summary>
        /// PNServerIP must be non-null, because its bytes are read to fill the octet strings.
        /// </summary>
        public PNServer(string Name, string PWPhrase, string CipherSuite, IPAddress PNServerIP, bool UdpConn, bool SecConn, Enum RType, ushort PNum, string CACert, string ClientCert
            ,string Hostname,string imwHostname,string imwPort, string imwMgmPort, string imwOAuthHostname, string imwOAuthPort, string imwOAuthCid, string imwOAuthCSec)
        {
            this.PNSName = Name;
            this.PassWordPhrase = PWPhrase;
            this.CipherSuite = CipherSuite;
            this.PNServerIP = PNServerIP;            
            this.UDPConn = UdpConn;
            this.SecureConn = SecConn;
            this.RecType = (RecordType)RType;
            this.PortNum = PNum;
            this.PNSIp1 = this.PNServerIP.GetAddressBytes().ElementAt(0).ToString();
            this.PNSIp2 = this.PNServerIP.GetAddressBytes().ElementAt(1).ToString();
            this.PNSIp3 = this.PNServerIP.GetAddressBytes().ElementAt(2).ToString();
            this.PNSIp4 = this.PNServerIP.GetAddressBytes().ElementAt(3).ToString();
            this.CACert = CACert;
            this.ClientCert = ClientCert;
            this.Hostname = Hostname;
            this.IMWHostname = imwHostname;
            this.IMWPort = imwPort;          
            this.IMWMGMPort = imwMgmPort;
            this.IMWOAuthHostname = imwOAuthHostname;
            this.IMWOAuthPort = imwOAuthPort;
            this.IMWOAuthCID = imwOAuthCid;
            this.IMWOAuthCSec = imwOAuthCSec;
        }
        public string PNSName { get; set; } = "PN Server 1";
        public bool UDPConn { get; set; }
        public bool SecureConn { get; set; }
        public string PassWordPhrase { get; set; } = string.Empty;
        public string CipherSuite { get; set; } = "AES:3DES:!DSS:SHA:!aNULL:!eNULL:!DES:!MD5:!IDEA:!RC2:!RC4:@STRENGTH";
        public IPAddress PNServerIP { get; set; } = new IPAddress(new byte[] { 127, 0, 0, 1 });
        public string PNSIp1 { get; set; } = "127";
        public string PNSIp2 { get; set; } = "0";
        public string PNSIp3 { get; set; } = "0";
        public string PNSIp4 { get; set; } = "1";
        /// <summary>
        /// Stays 0 unless set; the store reader also uses 0 for an unparsable port.
        /// </summary>
        public ushort PortNum { get; set; }
        public RecordType RecType { get; set; } = RecordType.UNS;
        public string CACert { get; set; } = string.Empty;
        public string ClientCert { get; set; } = string.Empty;
        public string Hostname { get; set; } = string.Empty;
        public string IMWHostname { get; set; } = string.Empty;
        public string IMWPort { get; set; } = string.Empty;        
        public string IMWMGMPort { get; set; } = string.Empty;
        public string IMWOAuthHostname { get; set; } = string.Empty;
        public string IMWOAuthPort { get; set; } = string.Empty;
        public string IMWOAuthCID { get; set; } = string.Empty;
        public string IMWOAuthCSec { get; set; } = string.Empty;
        /// <summary>
        /// The string form is the name alone, with no address or port.
        /// </summary>
        public override string ToString()
        {
            return PNSName;
        }
    }
}
