/*
 * Deployment locations; each member name matches a key in Consts.LocationToCodes.
 */
namespace Bootstrapper.Shared.Models
{
    public enum Location
    {
        USDevWest,
        USDev,
        Global,
        Australia
    }
}
