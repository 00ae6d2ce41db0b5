namespace Pritatro.Common.Communication.TetraSecurity
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// Custom exception class - designed by core security.
    /// </summary>
    [Serializable]
    public class CSecureException : Exception
    {
        private const string CLASS_NAME = "Pritatro.Common.Communication.TetraSecurity.CSecureException";
        private uint errorID;
        private string message;
        private string stackTrace;
        private string source;
        private string serialNo;
        private uint pBarUpdates;
        private ArrayList alExceptions;

        #region Constructors
        /// <summary>
        /// Constructs a System.CSecureException instance.
        /// Initializes a new instance of the System.Exception class.
        /// </summary>
        public CSecureException()
            : base()
        {
            this.errorID = (uint)0;
            this.message = string.Empty;
            this.stackTrace = string.Empty;
            this.source = string.Empty;
            this.alExceptions = new ArrayList();
        }

        /// <summary>
        /// Constructs a System.CSecureException instance.
        /// Initializes a new instance of the System.Exception class.
        /// </summary>
        public CSecureException(string message)
            : base(message)
        {
            this.errorID = (uint)0;
            this.stackTrace = string.Empty;
            this.source = string.Empty;
            this.alExceptions = new ArrayList();

            this.message = message;
        }

        /// <summary>
        /// Constructs a System.CSecureException instance.
        /// Initializes a new instance of the System.Exception class with a 
        /// specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        public CSecureException(string message, Exception innerException)
            : base(message, innerException)
        {
            this.errorID = (uint)0;
            this.stackTrace = string.Empty;
            this.source = string.Empty;
            this.alExceptions = new ArrayList();

            this.message = message;
        }

        /// <summary>
        /// Initializes an instance of System.CSecureException class.
        /// </summary>
        public CSecureException(uint uErrorId, string _source, string _message, string trace)
        {
            this.errorID = uErrorId;
            this.source = _source;
            this.message = _message;
            this.stackTrace = trace;

            this.alExceptions = new ArrayList();
        }

        /// <summary>
        /// Constructs a System.CSecureException instance.
        /// Initializes a new instance of the System.Exception class with serialized data.
        /// </summary>
        protected CSecureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region public attributes
        /// <summary>
        /// Gets or sets the Error Id.
        /// </summary>
        [Bindable(true), Category("Customization"), DefaultValue(0),
        Description("Specifies the Error ID for the exception.")]
        public uint ErrorID { set { errorID = value; } get { return errorID; } }

        /// <summary>
        /// Gets or sets the ExceptionList.
        /// </summary>
        [Bindable(true), Category("Customization"), Description("Specifies the Exceptions.")]
        public ArrayList ExceptionList { set { alExceptions = value; } get { return alExceptions; } }

        /// <summary>
        /// Gets or sets the count of updates done before the exception.
        /// </summary>
        [Bindable(true), Category("Customization"), DefaultValue(0),
        Description("Specifies the count of updates done before the exception.")]
        public uint pBarCount { set { pBarUpdates = value; } get { return pBarUpdates; } }

        /// <summary>
        /// Gets or sets the serialNumber.
        /// </summary>
        [Bindable(true), Category("Customization"), DefaultValue(""),
        Description("Specifies the Message for the exception.")]
        public string serialNumber { set { serialNo = value; } get { return serialNo; } }

        /// <summary>
        /// Gets or sets the exMessage.
        /// </summary>
        [Bindable(true), Category("Customization"), DefaultValue(""),
        Description("Specifies the Message for the exception.")]
        public string exMessage { set { message = value; } get { return message; } }

        /// <summary>
        /// Gets or sets the exStackTrace.
        /// </summary>
        [Bindable(true), Category("Customization"), DefaultValue(""),
        Description("Specifies the StackTrace for the exception.")]
        public string exStackTrace { set { stackTrace = value; } get { return stackTrace; } }

        /// <summary>
        /// Gets or sets the exSource.
        /// </summary>
        [Bindable(true), Category("Customization"), DefaultValue(""),
        Description("Specifies the Source for the exception.")]
        public string exSource { set { source = value; } get { return source; } }
        #endregion

        #region public static methods
        /// <summary>
        /// Removes the error ID prefix from the exception source.
        /// </summary>
        /// <param name="ex">Exception whose source is processed.</param>
        /// <param name="s">Receives the error ID.</param>
        public static void RemoveErrorID(Exception ex, ref string s)
        {
            if (ex.Source != null)
            {
                string src = ex.Source;
                int iIndex = src.IndexOf("|", 0, StringComparison.Ordinal);
                if (iIndex != -1)
                {
                    s = src.Substring(0, iIndex);
                    src = src.Substring(iIndex + 1, src.Length - (iIndex + 1));
                    ex.Source = src;
                }
                else
                {
                    int eId = 2629;
                    s = eId.ToString();
                }
            }
        }

        public static bool CheckErrorIDExsists(Exception ex)
        {
            if (ex.Source != null && (ex.Source.IndexOf("|", 0, StringComparison.Ordinal)) != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Parses CSecureException into error Id, message and stackTrace.
        /// </summary>
        /// <param name="ex">CSecureException to be parsed.</param>
        /// <param name="uError">OriginalErrorId.</param>
        /// <param name="sMessage">Exception message.</param>
        /// <param name="sStackTrace"> Exception StackTrace.</param>
        public static void ParseException(Exception ex, ref uint uError, ref string sSource, ref string sMessage, ref string sStackTrace)
        {
            if (ex.GetType().FullName.Equals(CLASS_NAME))
            {
                string msg = ((CSecureException)ex).message;
                ArrayList msgList = new ArrayList();
                while (msg.Length > 0)
                {
                    int iIndex = msg.IndexOf("|", 0, StringComparison.Ordinal);
                    if (iIndex == -1)
                    {
                        break;
                    }
                    msgList.Add(msg.Substring(0, iIndex));
                    msg = msg.Substring(iIndex + 1, msg.Length - (iIndex + 1));
                }
                if (msgList.Count >= 4)
                {
                    uError = Convert.ToUInt32(msgList[0]);
                    sSource = msgList[1].ToString();
                    sMessage = msgList[2].ToString();
                    sStackTrace = msgList[3].ToString();
                }
            }
            else
            {
                // Get Error Code from Exception
                string sErrorNumber = string.Empty;
                RemoveErrorID(ex, ref sErrorNumber);
                uError = Convert.ToUInt32(sErrorNumber);
                sSource = ex.Source;
                sMessage = ex.Message;
                sStackTrace = string.Empty;
                ArrayList stackTraceList = new ArrayList();
                for (Exception e = ex; e != null; e = e.InnerException)
                {
                    string sTrace = e.StackTrace.ToString();
                    stackTraceList.Add(sTrace);
                }
                for (int i = stackTraceList.Count - 1; i >= 0; i--)
                {
                    sStackTrace = sStackTrace + System.Environment.NewLine;
                    sStackTrace = sStackTrace + (string)stackTraceList[i];
                }
                sStackTrace = sStackTrace + System.Environment.NewLine;
            }
        }
        /// <summary>
        /// Maps an error id to its HRESULT name.
        /// </summary>
        /// <param name="ErrorID">ErrorID that has to be mapped</param>
        /// <returns>returns the mapped error id.</returns>
        public static string MapErrorIdToString(Int32 ErrorID)
        {
            CSecureExceptionHRESULT eResult = (CSecureExceptionHRESULT)ErrorID;
            return eResult.ToString();
        }

        /// <summary>
        /// Retrieves only exception ID after parsing.
        /// </summary>
        /// <param name="ex">exception passed in to get its errorID.</param>
        /// <returns>returns errorID of the exception.</returns>
        public static uint GetErrorID(Exception ex)
        {
            if (ex.Source != null)
            {
                int iIndex = 0;
                string source = ex.Source;

                iIndex = source.IndexOf("|", 0, StringComparison.Ordinal);
                if (iIndex != -1)
                {
                    return (Convert.ToUInt32(source.Substring(0, iIndex)));
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Method used to rethrow exceptions and to add the exceptions Message, Source and 
        /// StackTrace handled.
        /// </summary>
        /// <param name="ex">Exception to be processed.</param>
        public static void Rethrow(Exception ex)
        {
            throw new CSecureException(ex.Message, ex) { Source = ex.Source };
        }

        /// <summary>
        /// Method used to check if the error ID is 
        /// from CPS internal error ranges.
        /// </summary>
        /// <param name="ErrorID">Error ID to be checked.</param>
        /// <returns>True/False</returns>
        public static bool IsInternalID(uint ErrorID)
        {
            if (ErrorID >= 0x1000)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region inherited methods
        /// <summary>
        /// Sets the serialization info with information about the exception.
        /// </summary>
        /// <param name="info">Serialized object data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion
    }

}
