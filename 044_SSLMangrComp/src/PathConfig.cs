/*
 * One shared holder for the TLS file settings that LinkManager reads through mPathConfig: the CA
 * certificate path, the client certificate path, the key passphrase and the DH parameter file
 * path. Each setter stores its value without checking it.
 */
using System;
using SSLMangrComp.Packets;

namespace SSLMangrComp
{
    public sealed class PathConfig
    {
        public static PathConfig Instance
        {
            get
            {
                return PCInstance;
            }
        }
        /// <summary>
        /// Both certificate paths stay null until their setters run, while the passphrase starts
        /// empty.
        /// </summary>
        private string mCACertFile;

        /// <summary>
        /// Built for each instance from the machine-wide common application data folder plus a
        /// fixed subfolder and file name. The field is public, so callers may replace it.
        /// </summary>
        public string DHkeyPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Pritatro\ARSDataAdmin\Pritatro Default Certificate\dhparam.pem";

        private string mClientCertFile;
        private string mPasswordPhrase = string.Empty;

        public string PathCfgCACertFile
        {
            get
            {
                return mCACertFile;
            }
        }

        public string PathCgClientCertFile
        {
            get
            {
                return mClientCertFile;
            }
        } 

        public string PathCfgPasswordPhrase
        {
            get
            {
                return mPasswordPhrase;
            }
        }

        public PathConfig()
        {
            
        }
        private static readonly PathConfig PCInstance = new PathConfig();
        public void SetCACertPath(string CACertFile)
        {
            mCACertFile = CACertFile;
        }

        public void SetClientCertPath(string ClientCertFile)
        {
            mClientCertFile = ClientCertFile;
        }

        public void SetPhrase(string PasswordPhrase)
        {
            mPasswordPhrase = PasswordPhrase;
        }


    }
}
