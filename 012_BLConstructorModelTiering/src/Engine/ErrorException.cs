/*
 * Exception that carries a numeric message id and message text in public fields. The expression
 * parser and evaluator throw it with text only, for misplaced parentheses and unknown operators.
 */
namespace BL.Constructor.ModelTiering.Engine
{

    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ErrorException : Exception
    {        
        /// <summary>
        /// The constructors fill only these fields and call the parameterless base constructor, so
        /// Exception.Message keeps its default text.
        /// </summary>
        public string _message;
        public long _messageId;

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        internal ErrorException(long MessageId, string Message)
        {
            _message = Message;
            _messageId = MessageId;
        }

        internal ErrorException(string Message)
        {
            _message = Message;
        }

        internal ErrorException(long MessageId)
        {
            _messageId = MessageId;
        }
    }
}
