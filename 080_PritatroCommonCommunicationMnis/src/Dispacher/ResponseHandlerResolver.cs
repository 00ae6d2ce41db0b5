using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.ResponseHandlers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Pritatro.Common.Communication.Mnis.Dispacher
{
    /// <summary>
    /// Maps each opcode to the handler type that processes its reply; callers build the handler
    /// instance from the returned type.
    /// </summary>
    public static class ResponseHandlerResolver
    {
        private static ConcurrentDictionary<OpCodeEnum, Type> _responseHandlers;

        static ResponseHandlerResolver()
        {
            _responseHandlers = new ConcurrentDictionary<OpCodeEnum, Type>();
        }

        /// <summary>
        /// Registers all known handlers after clearing the existing handlers.
        /// </summary>
        public static void Initialize()
        {
            // Replacing the dictionary drops any handler added earlier through
            // TryRegisterResponseHandler, so custom registrations must come after Initialize.
            _responseHandlers = new ConcurrentDictionary<OpCodeEnum, Type>();
            RegisterResponseHandlers();
        }

        /// <summary>
        /// Registers a handler for a specific OpCode
        /// </summary>
        /// <param name="opCode"></param>
        /// <param name="handlerType"></param>
        public static bool TryRegisterResponseHandler(OpCodeEnum opCode, Type handlerType)
        {
            // Returns false and keeps the existing type if the opcode already has a handler.
            return _responseHandlers.TryAdd(opCode, handlerType);
        }

        /// <summary>
        /// Gets handler type based on opcode
        /// </summary>
        /// <param name="opCode"></param>
        /// <returns></returns>
        /// <exception cref="KeyNotFoundException"></exception>
        public static Type GetResponseHandler(OpCodeEnum opCode)
        {
            try
            {
                return _responseHandlers[opCode];
            }
            catch (KeyNotFoundException ex)
            {
                // Rethrown with the opcode in the message so the log shows which reply had no
                // handler.
                throw new KeyNotFoundException($"Response handler for OpCode {opCode} not found", ex);
            }
        }

        /// <summary>
        /// Manually register all required handlers for specific OpCodes.
        /// </summary>
        private static void RegisterResponseHandlers()
        {
            // Indexer assignment, unlike TryAdd, overwrites any existing entry for the opcode.
            _responseHandlers[OpCodeEnum.VersionQueryResponse] = typeof(VersionQueryResponseHandler);
            _responseHandlers[OpCodeEnum.DataTXResponse] = typeof(DataTXResponseHandler);
            _responseHandlers[OpCodeEnum.SetOptionsResponse] = typeof(SetOptionsResponseHandler);
            _responseHandlers[OpCodeEnum.DataRXNotification] = typeof(DataRXNotificationHandler);
        }
    }
}
