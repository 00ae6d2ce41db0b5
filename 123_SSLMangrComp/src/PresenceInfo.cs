/*   DESCRIPTION

	These functions are useful to get even notification in Watcher Mode

*/

/*   Required USINGs */

#region USINGS

using System;
using SSLMangrComp.Packets;
#endregion

namespace SSLMangrComp
{
    /// <summary>
    /// Class is intended to recive events from PN Watcher Mode
    /// </summary>
    public sealed class PresenceInfo
    {
        //Instantiate the Singleton class
        /// <summary>
        /// Presence Info singleton object
        /// </summary>
        public static PresenceInfo Instance { get; } = new PresenceInfo();

        /// <summary>
        /// Private event to register PN callbakc
        /// </summary>
        private PresenceInfo_CallBack PNcb;
        /// <summary>
        /// Call back event registration
        /// </summary>
        public event PresenceInfo_CallBack PresenceCallBack;

        /// <summary>
        /// No arg constructor for PresenceInfo class
        /// </summary>
        public PresenceInfo()
        {
            // Raising PresenceCallBack forwards to PNcb through this handler. Each instance, not
            // only Instance, holds its own PNcb.
            PresenceCallBack += CallPresenceInfoCallback;
        }
        /// <summary>
        /// Sends the presence notifier to caller (already subsribed with PN.cs). These are events recived from PN
        /// </summary>
        /// <param name="cb"></param>
        public void SendPresenceInfo(PresenceInfo_CallBack cb)
        {
            // Only one callback is held. A new one replaces the old, and null keeps the previous
            // one.
            if (cb != null)
                PNcb = cb;
        }
        /// <summary>
        /// Reset
        /// </summary>
        public void ResetPresenceNotification()
        {
            var value = new PresenceNotification
            {
                DeviceId = string.Empty,
                EntityType = string.Empty,
                EventValue = RequestEvent.Unknown,
                IPAddr = string.Empty,
                PresenceState = PresenceState.Unknown,
                SubscriptionState = string.Empty
            };
        }
        /// <summary>
        /// Function receives the cansparent packet and converts into understandable format for C# 
        /// components
        /// </summary>
        /// <param name="packet"></param>
        /// <returns></returns>
        public PresenceNotification SendPresenceNotification(PacketBase packet)
        {
            var pn = new PresenceNotification();

            if (packet != null)
            {
                var parameters = packet.GetAllParameters();
                // Length of a [n, 2] array is 2n, so halving gives the row count.
                for (var i = 0; i < parameters.Length / 2; i++) //divided by 2 because index 0 is param, and index 1 is value
                {
                    switch (parameters[i, 0])
                    {
                        // Labels must match the row names written by Notify.GetAllParameters. Rows
                        // with any other label are ignored.
                        case "Subscription State":
                            pn.SubscriptionState = parameters[i, 1];
                            break;
                        case "Entity Type":
                            pn.EntityType = parameters[i, 1];
                            break;
                        case "Entity":
                            pn.DeviceId = parameters[i, 1];
                            break;
                        case "Event":

                            // Any event text other than "Ack" or "Presence" becomes Absence.
                            if (parameters[i, 1] == "Ack")
                            {
                                pn.EventValue = RequestEvent.Ack;
                            }
                            else
                            {
                                pn.EventValue = parameters[i, 1] == "Presence" ? RequestEvent.Presence : RequestEvent.Absence;
                            }
                            break;
                        case "Attribute(IPv4)":
                            pn.IPAddr = parameters[i, 1];
                            break;
                        case "Attribute(Presence)":
                            // "0" is Unknown, "1" is Present, and any other value is Absent.
                            if (parameters[i, 1] == "0")
                                pn.PresenceState = PresenceState.Unknown;
                            else
                            {
                                pn.PresenceState = parameters[i, 1] == "1" ? PresenceState.Present : PresenceState.Absent;
                            }
                            break;
                    }
                }
            }
            return pn;
        }
        /// <summary>
        /// 1. Function is used to call PN existing sunscription callback function which will eventualy move notifications to Watcher
        /// </summary>
        /// <param name="pn"></param>
        public void CallPresenceInfoCallback(ref PresenceNotification pn)
        {
            // Does nothing until SendPresenceInfo has stored a callback.
            PNcb?.Invoke(ref pn);
        }
    }
}
