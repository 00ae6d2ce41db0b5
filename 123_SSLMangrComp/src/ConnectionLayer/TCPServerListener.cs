/*
 * Runs a plain TCP accept loop on its own thread, bound to any address on a system-chosen port,
 * and starts a TCPWorker thread for each accepted client. Each worker's packets pass through
 * OnWorkerPacket to the handlers registered here, under a lock so that handlers see one packet at
 * a time. StartListener stops any earlier server first, then waits half a second for the new
 * thread to begin.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    internal class TCPServerListener : ServerBase, IServerWatcher
    {
        public event PacketRecivedHandle PacketRecived;
        public event ErrorReceivedHandle ErrorReceived;

        public void StartListener(PNConnectionInfo connInfo)
        {
            serverInfo = connInfo;

            ShutdownServer();
            _lsnrThread = new Thread(Listen);
            _lsnrThread.Start();
            Thread.Sleep(500); // let thread start
        }

        private void Listen()
        {
            ErrorReport errRpt = new ErrorReport();
            try
            {
                // The whole accept loop holds m_listenLock, so a second Listen thread waits until
                // the first exits; ShutdownServer takes a different lock and can still run
                // meanwhile.
                lock (m_listenLock)
                {
                    m_stop = false;
                    // Start listening for connections
                    m_listener = new TcpListener(IPAddress.Any, 0);
                    // Caps the queue of pending, not yet accepted, connections at 20.
                    m_listener.Start(20);
                    while (!m_stop)
                    {
                        // Wait for an incoming TCP Connection
                        TcpClient tcpClient = m_listener.AcceptTcpClient();
                        Thread.Sleep(500);
                        // Spawn off worker thread to service that connected client
                        TCPWorker worker = new TCPWorker(tcpClient);
                        worker.ReadPacketReceived += OnWorkerPacket;
                        Thread wt = new Thread(new ThreadStart(worker.Read));
                        wt.Start();
                        readWorkers.Add(worker);
                    }
                    m_listener.Stop();
                }
            }
            catch (Exception ex)
            {
                var se = ex as SocketException;
                if (se != null)
                {
                    // Error code 10004 ends the thread with no report; any other failure is
                    // reported as LinkEstablishmentError and stops the server.
                    if (se.ErrorCode == 10004)
                    {
                        return;
                    }
                }
                errRpt.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
                ErrorReceived?.Invoke(errRpt);
                ShutdownServer();
            }
        }

        public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl)
        {
            PacketRecived += hdl;
        }

        public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl)
        {
            ErrorReceived += hdl;
        }

        protected void OnWorkerPacket(PacketBase packet)
        {
            lock(packetLock)
            {
                PacketRecived?.Invoke(packet);
            }
        }

        protected void OnErrorReceived(ErrorReport error)
        {
            lock (errorLock)
            {
                ErrorReceived?.Invoke(error);
            }
        }
    }
}
