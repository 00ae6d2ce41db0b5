namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Base of a message that an executor sends and whose reply it hands back
    /// (DecodeReplyMessage). ReadTimeout 0 leaves the executor's default.
    /// </summary>
    public abstract class BaseMessage : IMessage
    {
        /// <summary>
        /// The buffer of the last reply, as DecodeReplyMessage got it (offset and length still
        /// apply).
        /// </summary>
        protected byte[] _myReplyBuffer;

        protected BaseMessage()
        {
            hasReply = true;
        }

        public int ReadTimeout { get; set; }

        public bool hasReply { get; set; }

        /// <summary>
        /// The message is sent by its executor; it does nothing by itself.
        /// </summary>
        public virtual void ExecuteMessage()
        {
        }

        /// <summary>
        /// Returns the length of the command; a message with no command returns 0.
        /// </summary>
        public virtual int BuildCommandMessage(byte[] sendBuffer)
        {
            return 0;
        }

        public virtual void DecodeReplyMessage(byte[] replyBuffer, int offset, int length)
        {
            _myReplyBuffer = replyBuffer;
        }
    }
}
