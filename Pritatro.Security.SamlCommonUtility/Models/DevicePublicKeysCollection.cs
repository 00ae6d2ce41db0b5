namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// The device public keys the device management service returns for the radios' serial
    /// numbers (DmServiceAccessor.GetDevicePublicKeysForSelectedRadios). No caller reads a member of it.
    /// </summary>
    public class DevicePublicKeysCollection
    {
    }
}
