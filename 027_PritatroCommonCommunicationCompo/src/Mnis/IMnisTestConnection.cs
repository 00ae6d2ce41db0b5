/*
 * Asynchronously tests a connection to a given IP address and port and returns a single
 * MnisTestConnectionResult; it also exposes the supported system release number.
 */
using Pritatro.Common.Communication.Component.Mnis.Enums;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Component.Mnis
{
    public interface IMnisTestConnection
    {
        Task<MnisTestConnectionResult> TestConnectionAsync(string ipAddress, int port);

        string SystemReleaseNumberOfCurrentSupportedMnis { get; }
    }
}
