/*
 * Encrypts and decrypts with Rc4 under a fixed key. The key is the first five bytes of the MD5
 * hash of byteStr, followed by the 11 bytes of salt, 16 bytes in all. The same input therefore
 * always produces the same output.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TornevanUtility;

namespace SyvaTro
{    
    public class TornevanIBtnEncyptDecrpt
    {
        static TornevanIBtnEncyptDecrpt()
        {
            AssemblyValidator.IsCallerAuthorized();
        }
        private readonly byte[] byteStr = Encoding.ASCII.GetBytes("KEY_SEED_PLACEHOLDER");
        private readonly byte[] salt = new byte[11];

        public TornevanIBtnEncyptDecrpt()
        {
        }

        private byte[] GetDeriveKey()
        {
            // The hash is recomputed on every call. Because byteStr and salt never change, the
            // derived key is identical each time.
            var hashData = MD5.Create().ComputeHash(byteStr); 
            var hash = hashData.Take(5).ToArray();
            var derive = hash.Concat(salt).ToArray();
            return derive;
        }

        public void Encrypt(byte[] pDecrypted, out byte[] pEncrypted)
        {            
            pEncrypted = null;
            // A null argument throws ArgumentNullException and an empty one throws
            // ArgumentException; in both cases the out parameter is left null.
            if (pDecrypted == null)
            {
                throw new ArgumentNullException("pDecrypted");
            }
            if(pDecrypted.Length == 0)
            {
                throw new ArgumentException("pDecrypted is empty", "pDecrypted");
            }

            var key = GetDeriveKey();
            pEncrypted = Rc4.Encrypt(key, pDecrypted);
        }

        public void Decrypt(byte[] pEncrypted, out byte[] pDecrypted)
        {
            pDecrypted = null;
            if (pEncrypted == null)
            {
                throw new ArgumentNullException("pEncrypted");
            }
            if(pEncrypted.Length == 0)
            {
                throw new ArgumentException("pEncrypted is empty", "pEncrypted");
            }

            var key = GetDeriveKey();
            // Passes the data through the same Rc4.Encrypt call used by Encrypt, with the same
            // key.
            pDecrypted = Rc4.Encrypt(key, pEncrypted);
        }
    }
}
