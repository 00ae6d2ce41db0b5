/*
 * Exceptions for the failure cases of the MNIS connection. Only KeepAliveMissingException,
 * TcpConnectionDisconnectedException and MessageNotRecievedByRadioException accept a caller's
 * message; the others always use their built-in text. None of them carries an inner exception.
 */
using System;

namespace Pritatro.Common.Communication.Mnis.Exceptions
{
    /// <summary>
    /// The server speaks an older control interface version than MnisConstants.OldestSupportedVersion.
    /// </summary>
    public class MnisVersionNotSupportedException : Exception
    {
        public MnisVersionNotSupportedException() : base("The MNIS version is not supported")
        {
        }
    }

    public class NoResponseFromMnisException : Exception
    {
        public NoResponseFromMnisException() : base("No response from MNIS")
        {
        }
    }

    public class SetOptionsFailedException : Exception
    {
        public SetOptionsFailedException() : base("MNIS refused the connection options")
        {
        }
    }

    public class KeepAliveMissingException : Exception
    {
        /// <summary>
        /// A null message falls back to the keep-alive text, while an empty string is kept as
        /// given.
        /// </summary>
        public KeepAliveMissingException(string message) : base(message ?? "MNIS keep-alive is not running")
        {
        }
    }

    public class TcpConnectionDisconnectedException : Exception
    {
        /// <summary>
        /// There is no fallback here: a null message leaves Exception to supply its own default
        /// text.
        /// </summary>
        public TcpConnectionDisconnectedException(string message) : base(message)
        {
        }
    }

    public class RepeaterNetworkUnreachableException : Exception
    {
        public RepeaterNetworkUnreachableException() : base("The repeater network is unreachable")
        {
        }
    }

    public class TargetDeviceUnreachableException : Exception
    {
        public TargetDeviceUnreachableException() : base("The target device is unreachable")
        {
        }
    }

    public class SystemOverloadException : Exception
    {
        public SystemOverloadException() : base("The system is overloaded")
        {
        }
    }

    public class MessageNotRecievedByRadioException : Exception
    {
        /// <summary>
        /// The parameterless form chains to the message constructor, so both forms end in the same
        /// base call.
        /// </summary>
        public MessageNotRecievedByRadioException() : this("The message was not received by the radio")
        {
        }

        public MessageNotRecievedByRadioException(string message) : base(message)
        {
        }
    }
}
