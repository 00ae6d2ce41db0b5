using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Parameters;
using Pritatro.Common.SROContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Client access SRO Service
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SroAccessor<T> : IDisposable where T : ISROContract
    {
        /// <summary>
        /// The sro accessor instance
        /// </summary>
        private static SroAccessor<T> sroAccessor;

        /// <summary>
        /// SRO Client for WCF
        /// </summary>
        private T sroWcfClient;

        /// <summary>
        /// The signal that wakes the reconnect thread
        /// </summary>
        private readonly AutoResetEvent ReConnectToSROWCFChecker = new AutoResetEvent(false);

        /// <summary>
        /// The reconnect server thread
        /// </summary>
        private Thread ReConnectingSROWCFThread;

        /// <summary>
        /// The time limit of the reconnection
        /// </summary>
        private readonly TimeSpan TimeOutMilliSeconds = new TimeSpan(0, 10, 0);

        /// <summary>
        /// The flag of indicating whether the client is connected to SRO
        /// </summary>
        private bool isConnected;

        /// <summary>
        /// The connected state changed event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public delegate void ConnectedStateChangedEventHandler(object sender, BoolEventArgs e);

        /// <summary>
        /// The flag of indicating whether the client is connecting to SRO
        /// </summary>
        private bool isConnecting;

        /// <summary>
        /// The object lock for SRO client
        /// </summary>
        private readonly object sroWcfClient_lock = new object();

        /// <summary>
        /// This event will be raised when the connection between DP and SRO changed.
        /// </summary>
        public event ConnectedStateChangedEventHandler DPConnectedStateChange;

        /// <summary>
        /// Gets the new channel factory.
        /// </summary>
        /// <value>
        /// The new channel factory.
        /// </value>
        private ChannelFactory<T> ChannelFactory { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        private bool IsConnected
        {
            // The event is raised only on a real change, so setting the same value again notifies
            // no one.
            get { return this.isConnected; }
            set
            {
                if (this.isConnected != value)
                {
                    this.isConnected = value;

                    if (this.DPConnectedStateChange != null)
                    {
                        // Handlers run on whichever thread changed the state: a caller, the
                        // reconnect thread or a WCF channel callback.
                        this.DPConnectedStateChange(this, new BoolEventArgs(value));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static SroAccessor<T> Instance
        {
            get
            {
                // First access creates the accessor, which starts the reconnect thread, and then
                // tries to connect once.
                if (sroAccessor == null)
                {
                    sroAccessor = new SroAccessor<T>();
                    sroAccessor.ConnectSROWCF();
                }

                // Every access retries a lost connection, so a caller may pay for a connect
                // attempt; the instance is returned even if that attempt fails.
                if (!sroAccessor.IsConnected)
                {
                    sroAccessor.ConnectSROWCF();
                }

                return sroAccessor;
            }
        }

        /// <summary>
        /// Gets the SRO WCF client.
        /// </summary>
        /// <value>
        /// The SRO WCF client.
        /// </value>
        private ISROContract SROWcfClient
        {
            get { return this.GetSROWcfClient(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SroAccessor{T}"/> class.
        /// </summary>
        private SroAccessor()
        {
            this.ChannelFactory = this.CreateChannelFactory();
            this.StartReConnectingSROWCFThread();
        }

        /// <summary>
        /// Gets the SRO WCF client.
        /// </summary>
        /// <returns>The client of Server</returns>
        private T GetSROWcfClient()
        {
            // One reconnect attempt is made before giving up; the second check turns a failed
            // attempt into ConnectionError.
            if (!sroAccessor.IsConnected)
            {
                this.ConnectSROWCF();
            }

            if (!sroAccessor.IsConnected)
            {
                throw new LegacyCommonException(CommonErrorCode.ConnectionError);
            }

            return this.sroWcfClient;
        }

        /// <summary>
        /// Creates the channel factory.
        /// </summary>
        /// <returns></returns>
        private ChannelFactory<T> CreateChannelFactory()
        {
            // This name must match a client endpoint in the application configuration file.
            return new ChannelFactory<T>("NetPipeBinding_ProxySRO");
        }

        /// <summary>
        /// Starts the reconnect SRO WCF thread.
        /// </summary>
        private void StartReConnectingSROWCFThread()
        {
            if (this.ReConnectingSROWCFThread == null)
            {
                // Only one reconnect thread per accessor; as a background thread it does not keep
                // the process alive.
                this.ReConnectingSROWCFThread = new Thread(this.ReConnectingSROWCFThreadExecutor)
                    {
                        Name = "ReConnectingSROWCFThreadExecutor"
                    };
                this.ReConnectingSROWCFThread.IsBackground = true;
                this.ReConnectingSROWCFThread.Start();
            }
        }

        /// <summary>
        /// Reconnecting SRO WCF thread executor.
        /// </summary>
        private void ReConnectingSROWCFThreadExecutor()
        {
            while (true)
            {
                // While disconnected, retry once a second; once connected, sleep until a fault
                // handler signals or ten minutes pass, then check again.
                if (!this.IsConnected)
                {
                    this.ConnectSROWCF();
                    Thread.Sleep(1000);
                    continue;
                }

                this.ReConnectToSROWCFChecker.WaitOne(this.TimeOutMilliSeconds);
            }
        }

        /// <summary>
        /// Connects the SROWCF.
        /// </summary>
        /// <returns>Connect result</returns>
        private bool ConnectSROWCF()
        {
            try
            {
                lock (this.sroWcfClient_lock)
                {
                    // A non-null client counts as already connected, so this returns true without
                    // doing anything.
                    if (null == this.sroWcfClient)
                    {
                        GC.Collect();

                        // While another call is creating the channel, this call returns false
                        // instead of waiting.
                        if (this.isConnecting)
                        {
                            return false;
                        }

                        this.isConnecting = true;

                        try
                        {
                            this.sroWcfClient = this.ChannelFactory.CreateChannel();
                        }
                        catch
                        {
                            // After a failed CreateChannel the factory is rebuilt, so the next
                            // attempt starts from a fresh one.
                            this.ChannelFactory = this.CreateChannelFactory();
                        }

                        ((ICommunicationObject)this.sroWcfClient).Closed += this.CurrentChannel_Faulted;
                        ((ICommunicationObject)this.sroWcfClient).Faulted += this.CurrentChannel_Faulted;

                        // CreateChannel does not open the pipe, so an unreachable service shows up
                        // only on the first service call; Closed and Faulted both lead to
                        // CurrentChannel_Faulted.
                        this.IsConnected = true;
                    }
                }

                return true;
            }
            catch
            {
                // Any failure marks the link down and drops a partly made channel, so the next
                // attempt starts from null.
                this.IsConnected = false;

                if (this.sroWcfClient != null)
                {
                    this.DisposeWCFChannel();
                }

                return false;
            }
            finally
            {
                this.isConnecting = false;
            }
        }

        /// <summary>
        /// Currents the channel faulted.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CurrentChannel_Faulted(object sender, EventArgs e)
        {
            // Marked down first so the reconnect thread sees it when woken below.
            this.IsConnected = false;

            // Handlers are unhooked before Close, so closing here does not re-enter this method
            // through Closed.
            this.DisposeWCFChannel();

            this.ReConnectToSROWCFChecker.Set();
        }
        /// <summary>
        /// Gets the device info.
        /// </summary>
        /// <param name="connectionType">Type of the connection.</param>
        /// <returns>LIST of Device Summary.</returns>
        public List<DeviceInfoSummary> ListConnectedDevices(ConnectionType connectionType)
        {
            // Goes through SROWcfClient, which throws ConnectionError when a reconnect attempt
            // fails.
            return this.SROWcfClient.ListConnectedDevices(connectionType, Utility.GetBLL_PAC());
        }

        /// <summary>
        /// Reads the radio parameters.
        /// </summary>
        /// <param name="serialNumber">The serial number of the device.</param>
        /// <param name="connectionType">Type of the connection</param>
        /// <returns>
        /// result radio parameters pair
        /// </returns>
        public RadioParameterPairs ReadRadioParameters(ConnectionType connectionType, string serialNumber)
        {
            return this.SROWcfClient.ReadRadioParameters(connectionType, serialNumber);
        }

        /// <summary>
        /// Publics the dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // The bulk of the clean-up code is implemented in Dispose(bool)
        protected virtual void Dispose(bool disposing)
        {
            // Wakes the reconnect thread before stopping it and disposing the event it waits on.
            this.ReConnectToSROWCFChecker.Set();
            this.ReConnectingSROWCFThread.Abort();

            if (null != this.ReConnectToSROWCFChecker)
            {
                this.ReConnectToSROWCFChecker.Dispose();
            }

            this.DisposeWCFChannel();

            // Clearing the static makes the next Instance access build a new accessor.
            sroAccessor = null;
        }

        /// <summary>
        /// Disposes the WCF channel.
        /// </summary>
        private void DisposeWCFChannel()
        {
            lock (this.sroWcfClient_lock)
            {
                try
                {
                    // Unhooking comes before Close so the Closed event it raises does not call
                    // back into CurrentChannel_Faulted.
                    if (this.sroWcfClient != null)
                    {
                        ((ICommunicationObject)this.sroWcfClient).Faulted -= this.CurrentChannel_Faulted;
                        ((ICommunicationObject)this.sroWcfClient).Closed -= this.CurrentChannel_Faulted;

                        // Close can throw on a faulted channel; Abort then tears it down without
                        // waiting.
                        try
                        {
                            ((ICommunicationObject)this.sroWcfClient).Close();
                        }
                        catch
                        {
                            ((ICommunicationObject)this.sroWcfClient).Abort();
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Always cleared, even when closing failed, so ConnectSROWCF will create a new
                    // channel.
                    this.sroWcfClient = default(T);
                }
            }
        }
    }
}
