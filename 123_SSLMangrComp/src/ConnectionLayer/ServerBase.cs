/*
 * Shared state and stop logic for the TCP and TLS listeners. A listener thread accepts clients and
 * adds one worker per client to readWorkers, and ShutdownServer closes those workers and then the
 * listening socket. m_stop drives both the accept loop and IsServerRunning, so a server counts as
 * running from the moment its Listen thread clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    public class ServerBase
    {
        protected object m_shutdownLock = new object();
        protected object m_listenLock = new object();
        protected object packetLock = new object();
        protected object errorLock = new object();

        // Per-server state
        protected bool m_stop = true;
        protected TcpListener m_listener = null;
        protected IPAddress m_pnIPAddress;
        protected SubscriptionType m_LMode;
        protected PNConnectionInfo serverInfo;

        protected bool _signalCloseStream;
        protected List<IServerWorker> readWorkers = new List<IServerWorker>(); // list of TCP connected clients
        protected Thread _lsnrThread;

        /// <summary>
        /// Throws for every caller; derived listeners start from connection info instead.
        /// </summary>
        public void StartListener(int port)
        {
            throw new NotSupportedException();
        }

        public bool IsServerRunning()
        {
            return (!m_stop);
        }

        public void SignalCloseStream()
        {
            lock (m_shutdownLock)
            {
                _signalCloseStream = true;
            }
        }

        public int getPortNumber()
        {
            if (!IsServerRunning())
                return 0;

            // The listener is bound to port 0, so the system picks the port and this reads back
            // the one in use; 0 means not running.
            if (!(m_listener.LocalEndpoint is IPEndPoint))
                return 0;

            return (((IPEndPoint)m_listener.LocalEndpoint).Port);
        }

        public void ShutdownServer()
        {
            lock (m_shutdownLock)
            {
                if (IsServerRunning())
                {
                    m_stop = true;

                    foreach (var worker in readWorkers)
                    {
                        if (worker != null)
                            worker.Close();
                    }
                    // Waits after closing the workers, then stops the listener, which makes a
                    // blocked AcceptTcpClient in Listen throw and end that loop.
                    Thread.Sleep(500);
                    if (m_listener != null)
                    {
                        m_listener.Stop();
                    }
                    _lsnrThread = null;
                }
            }
        }
    }
}
