/*
 * Builds a handler of the given type, optionally bound to a request's TaskStateInfo, and returns
 * it as object.
 */
using System;
using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    public interface IResponseHandlerFactory
    {
        object CreateHandler(Type handlerType);

        object CreateHandler(Type handlerType, TaskStateInfo taskState);
    }
}
