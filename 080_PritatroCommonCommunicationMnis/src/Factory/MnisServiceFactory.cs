/*
 * Builds MnisService<T> instances. Each Create call makes a new connection manager (given two null
 * arguments) and a new CustomMnisLogger on CustomMnisLogger.LogPath, while every service from one
 * factory shares the configuration passed to the constructor.
 */
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Services;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.Factory
{
    public class MnisServiceFactory<T> : IMnisServiceFactory
    {
        private readonly IInternalMnisConfiguration _internalMnisConfiguration;

        public MnisServiceFactory(IInternalMnisConfiguration internalMnisConfiguration)
        {
            _internalMnisConfiguration = internalMnisConfiguration;
        }

        public IMnisService Create()
        {
            var mnisConnectionManager = new MnisConnectionManager(null, null);
            var customLogger = new CustomMnisLogger(false, CustomMnisLogger.LogPath, true, false);
            return new MnisService<T>(mnisConnectionManager, _internalMnisConfiguration, customLogger);
        }
    }
}
