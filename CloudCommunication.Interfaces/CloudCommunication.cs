// Stand-in for the client of the maker's cloud package service (firmware and codeplug files of a
// radio). The cloud service is not part of this build: every request is refused.
using System;
using CloudCommunication.Interfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace CloudCommunication.Interfaces
{
    public interface IFirmwareModule
    {
        string GetFirmwarePackageCodeplugVersion(string packageName);
    }

    public interface ICodeplugModule
    {
        byte[] GetPakFileBytes(ProductFamily productFamily, string codeplugVersion, string modelNumber, string tanapaNumber, RegionName region);
    }
}

namespace CloudCommunication
{
    public static class CloudCommunication
    {
        public static IFirmwareModule FirmwareModule() => new NoCloudService();

        public static ICodeplugModule CodeplugModule() => new NoCloudService();

        private sealed class NoCloudService : IFirmwareModule, ICodeplugModule
        {
            private const string NoService = "No cloud package service here: the request is refused.";

            public string GetFirmwarePackageCodeplugVersion(string packageName) => throw new InvalidOperationException(NoService);

            public byte[] GetPakFileBytes(ProductFamily productFamily, string codeplugVersion, string modelNumber, string tanapaNumber, RegionName region) => throw new InvalidOperationException(NoService);
        }
    }
}
