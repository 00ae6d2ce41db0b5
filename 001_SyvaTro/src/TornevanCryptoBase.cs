/*
 * Shared base for the stream and byte-array ciphers. Its static constructor runs
 * AssemblyValidator.IsCallerAuthorized once, before the type is first used, and that includes
 * constructing any derived class. It also supplies the two readers that take the encoded header
 * and the length-tagged salt off the front of a stream.
 */
using System;
using System.IO;
using TornevanUtility;

namespace SyvaTro
{
    public class TornevanCryptoBase
    {
        static TornevanCryptoBase() 
        {
            AssemblyValidator.IsCallerAuthorized();  
        }

        public TornevanCryptoBase()
        {
        }

        internal byte[] ExtractHeader(Stream stream)
        {
            int headerLen = 0;
            byte[] header;

            if (stream.CanSeek){
                // The header's total length is kept in its byte at offset 7, where
                // TornevanSmartNetAlgorithm.Encrypt writes it. Reading 10 bytes is enough to reach
                // it; the stream is then rewound so the full header is read from its start. Since
                // the length is a single byte, a header can be at most 255 bytes long.
                byte[] headerBuf = new byte[10];
                stream.Read(headerBuf,0,headerBuf.Length);
                headerLen = headerBuf[TornevanCryptoDefs.TORNEVAN_HDR_LEN_ADDR];
                stream.Seek(-headerBuf.Length, SeekOrigin.Current);
            }
            else{
                throw new Exception("Seek Operation is not supported for this stream");
            }

            header = new byte[headerLen];
            stream.Read(header, 0, header.Length);
            return header;
        }

        internal byte[] ExtractSalt(Stream stream)
        {
            // The first four salt bytes encode the salt's full length. For example, with a 40-byte
            // salt the code reads 4 bytes, decodes 40, and then reads the remaining 36. Callers
            // discard the result; the call only moves the stream past the salt.
            int saltLen = TornevanRNGenerator.GetSaltLength(stream.ReadRequestedBytes(TornevanCryptoDefs.TORNEVAN_MIN_SALT_LEN)) - TornevanCryptoDefs.TORNEVAN_MIN_SALT_LEN;
            return stream.ReadRequestedBytes(saltLen);
        }
    }
}
