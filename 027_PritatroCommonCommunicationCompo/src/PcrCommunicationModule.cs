using Autofac;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// The device services of real PCR radios: no part holds their USB/serial transport, so it registers none.
    /// </summary>
    public class PcrCommunicationModule : Module
    {
    }
}
