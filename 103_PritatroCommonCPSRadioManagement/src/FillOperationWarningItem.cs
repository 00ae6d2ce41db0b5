using BL.Core.Interface;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Class that will hold the individual items for each warning message caused due to Fill operation.
    /// Each item will also have a path on the GUI that will focus on the location of case where the warning
    /// was generaetd.
    /// </summary>
    public class FillOperationWarningItem : UIModelBase
    {
        #region private members
        private string _GUIPath = null;
        private string _message = null;  //message will not be localized as this will be used only in VML   
        #endregion

        #region Public Properties
        /// <summary>
        ///  Constructor for the fill opration warning item.
        /// </summary>
        /// <param name="guiPath">GUI path for the warning message.</param>
        /// <param name="message">Message for the warning</param>
        public FillOperationWarningItem(string guiPath, string message)
        {
            // The fields are set directly, so construction raises no property change.
            _GUIPath = guiPath;
            _message = message;     //message will not be localized as this will be used only in VML
        }

        /// <summary>
        /// Property to get and set the GUIPath
        /// </summary>
        public string GUIPath
        {
            get
            {
                return _GUIPath;
            }
            set
            {
                // Assigning an equal string raises nothing. These setters notify regardless of any
                // loading state.
                if (value != _GUIPath)
                {
                    _GUIPath = value;
                    RaisePropertyChanged("GUIPath");
                }
            }
        }

        /// <summary>
        /// Property to get and Set the Message property.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                // Message keeps the raw text it is given; no translation happens in this class.
                if (value != _message)
                {
                    _message = value;
                    RaisePropertyChanged("Message");
                }
            }
        }
        #endregion
    }
}
