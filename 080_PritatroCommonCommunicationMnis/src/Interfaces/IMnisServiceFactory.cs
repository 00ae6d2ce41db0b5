/*
 * Produces an IMnisService on each Create call.
 */
namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    public interface IMnisServiceFactory
    {
        IMnisService Create();
    }
}
