// Stand-in for the Encaten package library: the wrapper and its factory that 030 and 019 call.
// There is no decryption engine here, so a package never opens: openAndGetFilePackage returns a
// negative result with no content, and the package reports itself as not encrypted.
using System;

namespace Encaten
{
    public interface IEncateWrapper
    {
        /// <summary>
        /// Opens the package at path with the given UUID and gives its XML content; a negative
        /// result means it could not be opened.
        /// </summary>
        int openAndGetFilePackage(string path, string encUuid, out string content);

        void getFilePackageEncryptionStatus(out bool encrypted);

        /// <summary>
        /// Writes the package's current file item to filePath.
        /// </summary>
        void extractCurrentFileToFile(string filePath);
    }

    public static class EncatenWrapperFactory
    {
        public static IEncateWrapper CreateEncatenWrapper()
        {
            return new EncatenWrapper();
        }
    }

    internal sealed class EncatenWrapper : IEncateWrapper
    {
        private const int PackageNotOpened = -1;

        public int openAndGetFilePackage(string path, string encUuid, out string content)
        {
            content = string.Empty;
            return PackageNotOpened;
        }

        public void getFilePackageEncryptionStatus(out bool encrypted)
        {
            encrypted = false;
        }

        public void extractCurrentFileToFile(string filePath)
        {
            throw new InvalidOperationException("No file package is open.");
        }
    }
}
