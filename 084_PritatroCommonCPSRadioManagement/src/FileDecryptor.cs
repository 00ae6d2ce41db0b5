using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.FileCryptography.Strategies;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement;

internal class FileDecryptor : IFileDecryptor
{
    private readonly IDecryptionStrategy _xctbDecryptionStrategy;
    private readonly IDecryptionStrategy _binaryFileDecryptionStrategy;

    public FileDecryptor(IDecryptionStrategy xctbDecryptionStrategy, IDecryptionStrategy binaryFileDecryptionStrategy)
    {
        _xctbDecryptionStrategy = xctbDecryptionStrategy;
        _binaryFileDecryptionStrategy = binaryFileDecryptionStrategy;
    }

    public FileDecryptor()
    {
        try
        {
            _xctbDecryptionStrategy = new XctbDecryptionStrategy();
            _binaryFileDecryptionStrategy = new BinaryFileDecryptionStrategy();
        }
        catch (Exception)
        {
            throw;
        }
    }

    public DecryptResult DecryptBinaryFile(string filePathName, byte[] archivePasswordBytes = null)
    {
        byte[] fileContentBytes = System.IO.File.ReadAllBytes(filePathName);
        // Remove copyright for COW v178 and higher versions
        byte[] resultBytes = CopyrightHandler.RemoveCopyRightHeader(fileContentBytes);
        if(IsXctbFile(filePathName))
        {
            // A null password leaves any hash the strategy already holds unchanged, because the
            // strategy instance is shared across calls.
            if(archivePasswordBytes!=null)
            {
                if (_xctbDecryptionStrategy is IArchivePasswordHash xctbDecryptionStrategy)
                {
                    xctbDecryptionStrategy.ArchivePasswordHash = archivePasswordBytes;
                }
            }
            return _xctbDecryptionStrategy.Decrypt(resultBytes,filePathName);
        }
        return _binaryFileDecryptionStrategy.Decrypt(resultBytes, filePathName);
    }

    /// <summary>
    /// The comparison ignores case, so "a.XCTB" matches. A path with no extension yields an empty
    /// string and is not treated as .xctb.
    /// </summary>
    public bool IsXctbFile(string filePath) => System.IO.Path.GetExtension(filePath).Equals(".xctb", StringComparison.OrdinalIgnoreCase);
}
