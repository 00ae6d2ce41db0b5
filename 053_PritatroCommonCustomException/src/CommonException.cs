namespace Pritatro.Common.CustomException
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for CommonException
    /// </summary>
    [Serializable]    
    public abstract class CommonException : Exception,ISerializable
    {
		
		// Serialization constructor
		protected CommonException(SerializationInfo info, StreamingContext context) : base(info, context) {			
			this.ErrorCode = info.GetInt32("errorEnum1");
			this.ErrorId = info.GetString("errorEnum2");
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{						
			// ErrorCode and ErrorId are written under the keys "errorEnum1" and "errorEnum2". A
			// reader on the other side must use the same key names, so keep them unchanged.
			info.AddValue("errorEnum1", this.ErrorCode);
			info.AddValue("errorEnum2", this.ErrorId);
			// The base call adds the message, the inner exception and the stack data after the two
			// custom values.
			base.GetObjectData(info, context);
		}
		
        #region Costructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Exception"/> class.
        /// </summary>
        public CommonException()
           : base()
        {
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">The message associated with the error.</param>
        /// <param name="ex">The exception thrown.</param>
        public CommonException(string message, Exception ex)
            : base(message, ex)
        {
            
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorId"></param>
        public CommonException(int errorCode, string errorId) : base(errorId)
        {
            // The errorId is also passed to the base as the message, so Message equals ErrorId
            // here.
            this.ErrorCode = errorCode;
            this.ErrorId = errorId;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorId"></param>
        public CommonException(int errorCode, string errorId,Exception systemException)
            : base(systemException.Message, systemException)
        {
            // The message is taken from systemException, so that argument must not be null. A null
            // value throws before this body runs.
            this.ErrorCode = errorCode;
            this.ErrorId = errorId;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorId"></param>
        /// <param name="message"></param>
        public CommonException(int errorCode, string errorId, string message) : base(message)
        {
            this.ErrorCode = errorCode;
            this.ErrorId = errorId;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorId"></param>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public CommonException(int errorCode, string errorId, string message, Exception ex) : base(message,ex)
        {
            this.ErrorCode = errorCode;
            this.ErrorId = errorId;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commonExceptionData">The common exception data.</param>
        public CommonException(CommonExceptionData commonExceptionData):base(commonExceptionData.ErrorId)
        {
            // The message is the data's ErrorId, and the argument must not be null.
            this.ErrorCode = commonExceptionData.ErrorCode;
            this.ErrorId = commonExceptionData.ErrorId;
            // The original data object is kept, so its Paramters stay reachable from the
            // exception.
            this.CommonExceptionData = commonExceptionData;
        }
        #endregion

        #region Properties

        /// <summary>
        /// This is set only in constructors. It stays 0 when the parameterless or message-only
        /// constructors are used.
        /// </summary>
        public int ErrorCode
        {
            get;
        }

        public string ErrorId
        {
            get;
        }

        /// <summary>
        /// This is null unless the exception was built from a CommonExceptionData.
        /// </summary>
        public CommonExceptionData CommonExceptionData
        {
            get;
        }

        #endregion
    }
}
