using System;
using System.IO;
using System.IO.Ports;

namespace Pritatro.Common.Communication.CommunicationPipe
{
    /// <summary>
    /// The serial port to a TETRA radio that the SBEP, AT and RP messages talk through (8N1, no
    /// handshake). Reads wait at most ReadTimeout ms for the bytes asked for and return how many
    /// came (0 on a timeout, -1 on a port error); sends return the count sent or -1.
    /// </summary>
    public class TetraCommPipe : ICommunicationPipe
    {
        private readonly SerialPort _port;

        public TetraCommPipe(string portName, int baudRate)
        {
            _port = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One)
            {
                Handshake = Handshake.None,
                ReadTimeout = 1000,
                WriteTimeout = 1000,
            };
        }

        public string PortName
        {
            get { return _port.PortName; }
        }

        public int BaudRate
        {
            get { return _port.BaudRate; }
            set { _port.BaudRate = value; }
        }

        public int ReadTimeout
        {
            get { return _port.ReadTimeout; }
            set { _port.ReadTimeout = value; }
        }

        public int WriteTimeout
        {
            get { return _port.WriteTimeout; }
            set { _port.WriteTimeout = value; }
        }

        /// <summary>
        /// True when the link below acknowledges each frame itself, so SBEP sends a frame once
        /// without waiting for the radio's one-byte acknowledgement.
        /// </summary>
        public bool Reliable { get; set; }

        /// <summary>
        /// Set while a read must not trigger an attached USB analyzer (no analyzer is driven here).
        /// </summary>
        public bool SupressTriggerUSBAnalyzer { get; set; }

        public virtual bool IsOpen
        {
            get { return _port.IsOpen; }
        }

        /// <summary>
        /// The same value as ReadTimeout.
        /// </summary>
        public int ReceiveTimeout
        {
            get { return ReadTimeout; }
            set { ReadTimeout = value; }
        }

        /// <summary>
        /// A serial port opens at once: the timeout is not used.
        /// </summary>
        public bool OpenPort(int timeout)
        {
            return OpenPort();
        }

        /// <summary>
        /// Opens the port unless it is open; false when it cannot be opened.
        /// </summary>
        public virtual bool OpenPort()
        {
            try
            {
                if (!_port.IsOpen)
                {
                    _port.Open();
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is ArgumentException)
            {
                return false;
            }
        }

        public virtual void ClosePort()
        {
            if (_port.IsOpen)
            {
                _port.Close();
            }
        }

        public virtual void PurgeInputBuffer()
        {
            if (_port.IsOpen)
            {
                _port.DiscardInBuffer();
            }
        }

        public virtual void PurgeOutputBuffer()
        {
            if (_port.IsOpen)
            {
                _port.DiscardOutBuffer();
            }
        }

        public virtual int SendData(byte[] buffer, int offset, int count)
        {
            try
            {
                _port.Write(buffer, offset, count);
                return count;
            }
            catch (Exception e) when (e is IOException || e is TimeoutException || e is InvalidOperationException)
            {
                return -1;
            }
        }

        public virtual int ReceiveData(byte[] buffer, int offset, int count)
        {
            int received = 0;
            try
            {
                while (received < count)
                {
                    received += _port.Read(buffer, offset + received, count - received);
                }
            }
            catch (TimeoutException)
            {
            }
            catch (Exception e) when (e is IOException || e is InvalidOperationException)
            {
                return -1;
            }
            return received;
        }

        /// <summary>
        /// The bytes waiting on the port, after waiting at most ReadTimeout ms for the first one
        /// (empty when none came); null when the port is closed.
        /// </summary>
        public virtual byte[] ReceiveData()
        {
            if (!IsOpen)
            {
                return null;
            }

            byte[] first = new byte[1];
            if (ReceiveData(first, 0, 1) != 1)
            {
                return new byte[0];
            }

            int waiting = _port.BytesToRead;
            byte[] data = new byte[1 + waiting];
            data[0] = first[0];
            int read = waiting > 0 ? ReceiveData(data, 1, waiting) : 0;
            if (read < waiting)
            {
                Array.Resize(ref data, 1 + Math.Max(read, 0));
            }
            return data;
        }

        /// <summary>
        /// The open port's stream, else null.
        /// </summary>
        public virtual Stream GetStream()
        {
            return _port.IsOpen ? _port.BaseStream : null;
        }
    }
}
