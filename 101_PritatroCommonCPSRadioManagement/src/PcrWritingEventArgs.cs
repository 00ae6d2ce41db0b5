/*
 * Event data wrapping the Radio given to the constructor; the public surface offers no way to
 * replace it afterwards.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// PcrWritingEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PcrWritingEventArgs : EventArgs
    {
        /// <summary>
        /// Init Instance.
        /// </summary>
        public PcrWritingEventArgs(Radio d)
        {
            // Stored as passed, with no null check, so Device is null when null is passed.
            Device = d;
        }
        /// <summary>
        /// Get device
        /// </summary>
        [DataMember]
        public Radio Device { get; private set; }
    }
}
