/*
 * Turns a received packet's parameter table into a PresenceNotification and hands it to one
 * registered callback. SendPresenceNotification matches rows by name and maps the state, entity,
 * IP, event and presence text into the struct's fields. SendPresenceInfo stores the callback, and
 * CallPresenceInfoCallback passes the struct to it by ref. The struct is marked COM-visible, and
 * two of its strings marshal as LPStr.
 */
using System;
using SSLMangrComp.Packets;
using System.Runtime.InteropServices;

namespace SSLMangrComp
{
    [ComVisible(true)]
    public struct PresenceNotification
    {
        public string SubscriptionState; // Active, Pending, Termination, TimedOut. 
        public string EntityType; // LogicalId, DeviceId, DialogInfo, Directory
        [MarshalAs(UnmanagedType.LPStr)]
        public string DeviceId; //  ID
        [MarshalAs(UnmanagedType.LPStr)]
        public string IPAddr; //  IP Address
        public UInt32 EventValue;
        public UInt32 PresenceState; // 0 for UNKNOWN, 1 for Present & 2 for Absent.

        /// <summary>
        /// Shared default instance of the structure
        /// </summary>
        public static PresenceNotification Instance
        {
            get
            {
                // PresenceNotification is a struct, so each read returns a copy of a default value
                // with null strings and zero numbers. Changing that copy leaves the stored value
                // unchanged.
                return PNNData;
            }
        }
        static PresenceNotification()
        {
        }

		private static readonly PresenceNotification PNNData = new PresenceNotification();
    }

    public sealed class PresenceInfo
    {
        public static PresenceInfo Instance
        {
            get
            {
                return PIInstance;
            }
        }
        private static readonly PresenceInfo PIInstance = new PresenceInfo();

        public event PresenceInfo_CallBack PresenceCallBack;
        private PresenceInfo_CallBack PNcb = null;

        public PresenceInfo()
        {
            // With this handler, raising PresenceCallBack forwards to whichever callback
            // SendPresenceInfo stored.
            this.PresenceCallBack += new PresenceInfo_CallBack(this.CallPresenceInfoCallback);
        }

        /// <summary>
        /// This funtion allows the application to register itself to be called back upon
        /// link/connection events.
        /// </summary>
        /// <param name="Cb"></param>
        public void SendPresenceInfo(PresenceInfo_CallBack Cb)
        {

            // A null argument keeps the earlier callback, and a new one replaces it, so only one
            // callback is held at a time.
            if (Cb != null)
            {
                PNcb = Cb;
            }
        }

        /// <summary>
        /// This is to reset the class members in PresenceNotification struct whenever new Subscription is triggered
        /// </summary>
        public void ResetPresenceNotification()
        {
          
            PresenceNotification Pn = PresenceNotification.Instance;
            Pn.DeviceId = string.Empty;
            Pn.EntityType = string.Empty;
            Pn.EventValue = 3;
            Pn.IPAddr = string.Empty;
            Pn.PresenceState = 0; // 0 for UNKNOWN, 1 for Present & 2 for Absent.
            Pn.SubscriptionState = string.Empty;
           
        }

        public PresenceNotification SendPresenceNotification(PacketBase packet)
        {
            // The result starts from the default copy. Fields whose names do not appear stay null
            // or 0, and a null packet returns all defaults. EventValue 0 is also the code for
            // "Ack".
            PresenceNotification Pn = PresenceNotification.Instance;
            if (packet != null)
            {
                string[,] ret = packet.GetAllParameters();

                // Length counts every cell, so halving it gives the row count of the two-column
                // table: a 3 by 2 table has Length 6 and 3 rows. None of KeepAlive's names match
                // below.
                for (int i = 0; i < ret.Length / 2; i++)
                {
                    // Unlisted names are skipped, and when a name repeats, the last row wins.
                    switch (ret[i, 0])
                    {

                        case "Subscription State":
                            Pn.SubscriptionState = ret[i, 1];
                            break;
                        case "Entity Type":
                            Pn.EntityType = ret[i, 1];
                            break;
                        case "Entity":
                            Pn.DeviceId = ret[i, 1];
                            break;
                        case "Attribute(IPv4)":
                            Pn.IPAddr = ret[i, 1];
                            break;
                       
                        case "Event":
                            {
                                if (ret[i, 1] == "Ack")
                                {
                                    Pn.EventValue = 0;
                                }
                                else if (ret[i, 1] == "Presence")
                                {
                                    Pn.EventValue = 1;
                                }
                                else
                                {
                                    // Any event text other than "Ack" or "Presence" maps to 2.
                                    Pn.EventValue = 2;
                                }
                                
                            }
                            break;
                        case "Attribute(Presence)":
                            // 0 for UNKNOWN, 1 for Present & 2 for Absent.
                            if (ret[i, 1] == "0")
                            {
                                Pn.PresenceState = (uint)PresenceState_en.UNKNOWN_EN;
                            }
                            else if (ret[i, 1] == "1")
                            {
                                Pn.PresenceState = (uint)PresenceState_en.PRESENT_EN;
                            }
                            else
                            {
                                // Any text other than "0" or "1" maps to absent.
                                Pn.PresenceState = (uint)PresenceState_en.ABSENT_EN;
                            }
                            break;

                            
                    }

                }
            }
            return Pn;
        }

        public void CallPresenceInfoCallback(ref PresenceNotification Pn)
        {
            if(PNcb != null)
            {
                // Passed by ref, so the callback can change the caller's struct. Nothing happens
                // when no callback is registered.
                PNcb(ref Pn);
            }
        }
    }
}
