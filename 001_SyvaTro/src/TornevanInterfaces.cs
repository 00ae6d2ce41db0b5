/*
 * Declares encryption contracts for three shapes of data: streams wrapped for encrypted writing or
 * decrypted reading, byte arrays, and XML files or documents written encrypted to a file and read
 * back decrypted.
 */
using System.IO;
using System.Xml;

namespace SyvaTro
{
    public interface ITornevanCryptoStream
    {
        Stream GetWriter(Stream stream);

        Stream GetReader(Stream stream);
    }

    public interface ITornevanEncryptDecrypt
    {
        byte[] Encrypt(byte[] plainData);

        byte[] Decrypt(byte[] encryptedData);
    }

    public interface ITornevanXMLEncryptDecrypt
    {
        void EncryptXMLFile(string inputFileName, string outputFileName);

        void EncryptXMLDoc(XmlDocument doc, string outputFileName);

        XmlDocument DecryptXMLFile(string inputFileName);

        XmlDocument DecryptXMLFile(Stream inputStream);
    }
}
