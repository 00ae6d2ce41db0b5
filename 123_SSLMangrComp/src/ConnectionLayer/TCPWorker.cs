/*
 * Reads one accepted TCP connection until the peer closes, a read fails or Close asks it to stop.
 * It feeds the bytes into a MessageBuffer and raises ReadPacketReceived for each message the
 * buffer yields. Read runs on its own thread, while Close is called from the thread running
 * ShutdownServer; the two share only _signalClose and the client. Both the normal end and the
 * caught failures close the stream and the client.
 */
using System;
using System.Net.Sockets;
using SSLManagerError;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    public class TCPWorker : IServerWorker
    {
        public TcpClient TcpClient;
        private bool _signalClose;

        public event PacketRecivedHandle ReadPacketReceived;
        public event ErrorReceivedHandle ErrorReceived;

        public TCPWorker(TcpClient client)
        {
            TcpClient = client;
        }

        public void Read()
        {
            ErrorReport errRpt = new ErrorReport();
            int bytesRead;
            byte[] readBuf = new byte[1024];
            MessageBuffer mb = new MessageBuffer(2048);

            NetworkStream workStream = TcpClient.GetStream();
            try
            {
                // Any positive seed enters the loop; after that, bytesRead holds the count from
                // the last read.
                bytesRead = 10000; // Temporary value to start while
                while ((bytesRead > 0) && (!_signalClose))
                {
                    try
                    {
                        // A failed read ends the loop the same way as end of stream, with no error
                        // report, for example after Close closes the stream under a blocked read.
                        bytesRead = workStream.Read(readBuf, 0, readBuf.Length);
                    }
                    catch(Exception ex)
                    {
                        break;
                    }
                    
                    if (bytesRead <= 0)
                    {
                        break;
                    }

                    mb.Add(readBuf, bytesRead);

                    byte[] msg;
                    // Drains every message the buffer returns, until it returns null; with no
                    // subscriber, the messages are taken out and discarded.
                    while ((msg = mb.GetReliableNotifyMessage()) != null)
                    {
                        if (ReadPacketReceived != null)
                        {
                            PacketBase packet = PacketFactory.GetPacket(msg, 2);
                            packet.IsPacketRecived = true;
                            ReadPacketReceived(packet);
                        }
                    }
                }

                workStream.Close();
                TcpClient.Close();
            }
            catch (SSLManagerException sex)
            {
                errRpt.ErrCat = (uint)ErrorCategory.ProtocolError;
                errRpt.ErrorID = SSLManagerError.SSLManagerErrorCode.SSLDebug_TCPWkr_ProtocolError;
                ErrorReceived?.Invoke(errRpt);
                workStream.Close();
                TcpClient.Close();
            }
            catch (Exception ex)
            {
                errRpt.ErrCat = (uint)ErrorCategory.ProtocolError;
                errRpt.ErrorID = SSLManagerError.SSLManagerErrorCode.SSLDebug_TCPWkr_ProtocolError;
                ErrorReceived?.Invoke(errRpt);
                workStream.Close();
                TcpClient.Close();
            }
        }

        public void Close()
        {
            if (TcpClient != null)
            {
                // With unread data waiting, only the flag is set, so the loop stops after it
                // handles its current read; otherwise, closing the stream makes a blocked Read
                // fail.
                if (TcpClient.Connected && (TcpClient.Available > 0))
                {
                    _signalClose = true;
                }
                else
                {
                    if (TcpClient.Connected)
                    {
                        TcpClient.GetStream().Close();
                    }
                }
            }
        }
    }
}
