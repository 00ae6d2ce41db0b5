/*
 * Read-only MNIS settings: whether it is enabled, plus its IP address and port.
 */
namespace Pritatro.Common.Communication.Component.Mnis
{
    public interface IMnisConfiguration
    {
        bool IsMnisEnabled { get; }

        string MnisIPAddress { get; }

        int MnisPort { get; }
    }
}
