/*
 * Creates response handlers by reflection, passing the factory's service and logger as constructor
 * arguments. The handler type needs a public constructor taking (IMnisService, ILog), or
 * (IMnisService, ILog, TaskStateInfo) for the second overload. Otherwise Activator.CreateInstance
 * throws MissingMethodException.
 */
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.LogUtility;
using System;

namespace Pritatro.Common.Communication.Mnis.Factory
{
    public class ResponseHandlerFactory : IResponseHandlerFactory
    {
        private readonly IMnisService _mnisService;
        private readonly ILog _logger;

        public ResponseHandlerFactory(IMnisService mnisService, ILog logger)
        {
            _logger = logger;
            _mnisService = mnisService;
        }

        public object CreateHandler(Type handlerType)
        {
            return Activator.CreateInstance(handlerType, _mnisService, _logger);
        }

        public object CreateHandler(Type handlerType, Internals.TaskStateInfo taskState)
        {
            return Activator.CreateInstance(handlerType, _mnisService, _logger, taskState);
        }
    }
}
