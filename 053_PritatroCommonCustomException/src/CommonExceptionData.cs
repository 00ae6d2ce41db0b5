namespace Pritatro.Common.CustomException
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for CommonExceptionData
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommonExceptionData
    {
        #region constructors

        /// <summary>
        /// Common err code and err name
        /// </summary>
        /// <param name="errorCode">err code</param>
        /// <param name="errorId">err name</param>
        public CommonExceptionData(int errorCode, string errorId)
        {
            // Paramters is left null here, so readers must handle a missing array.
            this.ErrorCode = errorCode;
            this.ErrorId = errorId;
        }

        /// <summary>
        /// Common err code, name and params
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorId"></param>
        /// <param name="Paramters"></param>
        public CommonExceptionData(int errorCode, string errorId, params string[] Paramters)
        {
            this.ErrorCode = errorCode;
            this.ErrorId = errorId;
            // The array is kept by reference, not copied, so later changes by the caller show
            // through this property and its serialized form.
            this.Paramters = Paramters;
        }

        #endregion

        #region properties

        /// <summary>
        /// ErrorCode
        /// </summary>
        [DataMember]
        public int ErrorCode { get; set; }

        /// <summary>
        /// ErrorId
        /// </summary>
        [DataMember]
        public string ErrorId { get; set; }

        /// <summary>
        /// Paramters
        /// </summary>
        [DataMember]
        public string[] Paramters { get; set; }

        #endregion
    }
}
