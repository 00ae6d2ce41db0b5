using System;
using System.Runtime.Serialization;

namespace BL.Compile.Core.Ish.Exceptions
{
    /// <summary>
    /// Exception for pack and unpack operation.
    /// </summary>
    [Serializable]
    public class PackUnpackException
        : SystemException
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public PackUnpackException()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="message"></param>
        public PackUnpackException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected PackUnpackException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public PackUnpackException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
