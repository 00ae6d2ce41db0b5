/*
 * Shared base for response handlers, holding the service and logger they act through. A null
 * logger is replaced by the one named by MnisConfig.MnisServiceNameLoggerName ("MnisService"), so
 * a handler built without a logger still logs under that name.
 */
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.ResponseHandlers
{
    public abstract class ResponseHandlerBase
    {
        private readonly ILog _logger;
        private readonly IMnisService _mnisService;

        protected ResponseHandlerBase(IMnisService mnisService, ILog logger = null)
        {
            if (logger == null)
            {
                _logger = LogManager.GetLogger(MnisConfig.MnisServiceNameLoggerName); 
            }
            else
            {
                _logger = logger;
            }

            _mnisService = mnisService;
        }

        protected ILog Log => _logger;

        protected IMnisService MnisService => _mnisService;
    }
}
