using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.PackageProcessor
{
    /// <summary>
    /// Analyses a package file of one type and gives the package it holds.
    /// </summary>
    public interface IPkgProcessor
    {
        Package ParsePackageFile(PackageFileInfo packageFile);
    }

    /// <summary>
    /// Voice announcement files.
    /// </summary>
    public interface IVAPkgProcessor : IPkgProcessor
    {
        VAInformation ParseVAFile(string filePath);

        Package ConvertVA2Package(VAInformation vaInfo);
    }

    /// <summary>
    /// Text to speech files.
    /// </summary>
    public interface ITTSPkgProcessor : IPkgProcessor
    {
        TTSInformation ParseTTSFile(string filePath);

        Package ConvertTTS2Package(TTSInformation ttsInfo);
    }

    /// <summary>
    /// Firmware and codeplug pair packages.
    /// </summary>
    public interface IFWPkgProcessor : IPkgProcessor
    {
    }
}
