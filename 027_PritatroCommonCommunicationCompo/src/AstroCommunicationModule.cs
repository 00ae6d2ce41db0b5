using Autofac;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// The device services of real ASTRO radios: no part holds their USB/serial transport, so it registers none.
    /// </summary>
    public class AstroCommunicationModule : Module
    {
    }
}
