/*
 * One warning row tied to a GUI path, carrying a message type, an error code and a description.
 * The constructor copies the four path properties from the given path when it is not null and
 * stores the rest as passed. Only Description raises a change, and only outside loading;
 * MessageType and ErrorCode store silently.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class WarningResultItem : RfGuiPath
    {
        #region Members
        private MessageType _msgType;
        private string _errorCode;
        private string _description;

        /// <summary>
        /// Initializes a new instance of the <see cref="WarningResultItem" /> class.
        /// </summary>
        /// <param name="guiPath"></param>
        /// <param name="msgType"> message type</param>
        /// <param name="errorCode">code err of each type</param>
        /// <param name="description"></param>
        public WarningResultItem(
          RfGuiPath guiPath,
          MessageType msgType,
          string errorCode,
          string description)
        {
            // With a null guiPath the path properties keep their default values, but the message
            // fields are still stored.
            if (guiPath != null)
            {
                this.ArrayFieldPath = guiPath.ArrayFieldPath;
                this.OriginalBLFullPath = guiPath.OriginalBLFullPath;
                this.Type = guiPath.Type;
                this.Path = guiPath.Path;
            }

            // Assigned straight to the fields, so no change events fire during construction.
            _msgType = msgType;
            _errorCode = errorCode;
            _description = description;
        }

        #endregion Members

        /// <summary>
        /// Gets or sets the type of the message.
        /// </summary>
        /// <value>
        /// The type of the message.
        /// </value>
        public MessageType MessageType
        {
            get
            {
                return _msgType;
            }
            // Stores without notifying, so listeners are not told about a changed message type.
            set
            {
                if (value != _msgType)
                {
                    _msgType = value;
                }
            }
        }


        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value != _description)
                {
                    _description = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(() => Description);
                    }
                }
            }
        }


        public string ErrorCode
        {
            get
            {
                return _errorCode;
            }
            // As with MessageType, a change here is not announced.
            set
            {
                if (value != _errorCode)
                {
                    _errorCode = value;
                }
            }
        }
    }
}
