/*
 * Declares the network values the constraints read: an integer network value, the radio, Ethernet
 * and gateway addresses, the gateway netmask, and two switches.
 */
namespace TALVINOR.RadioFeatures.Constraints.Network.Assist
{
    /// <summary>
    /// What the constraints read through NetworkFields.
    /// </summary>
    internal interface INetworkFields
    {
        int CAINetworkValue { get; }
        bool PermanentDiscoverable { get; }
        string RadioIP { get; }
        string EthernetIP { get; }
        string GatewayIP { get; }
        string GatewayNetmask { get; }
        bool DHCP { get; }
    }
}
