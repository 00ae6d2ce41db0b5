/*
 * Keeps one transporter per PAC type in a static, thread-safe map shared by every caller.
 * CreateInstance hands back the registered object itself rather than a new one, so Register must
 * run before any lookup for that type.
 */
using System;
using System.Collections.Concurrent;
using BL.RadioDataTranporter.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.RadioDataOperation
{
    /// <summary>
    /// Hands out the radio data transporter registered for each PAC type; a PAC's start-up
    /// registers its own.
    /// </summary>
    public static class RadioDataTransporter
    {
        private static readonly ConcurrentDictionary<PACType, IRadioDataTransporter> transporters = new ConcurrentDictionary<PACType, IRadioDataTransporter>();

        public static void Register(PACType pacType, IRadioDataTransporter transporter)
        {
            // The indexer adds or overwrites, so registering a type twice keeps the later
            // transporter without an error.
            transporters[pacType] = transporter;
        }

        public static IRadioDataTransporter CreateInstance(PACType pacType)
        {
            if (!transporters.TryGetValue(pacType, out IRadioDataTransporter transporter))
            {
                // An unregistered type fails here instead of returning null.
                throw new InvalidOperationException("No radio data transporter is registered for " + pacType);
            }

            return transporter;
        }
    }
}
