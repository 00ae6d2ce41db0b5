/*
 * Holds one validation message for a configuration node as a bindable item: an error code, a
 * description, format parameters, a severity and a visibility flag, together with the INode it was
 * raised for. Values arrive either through the full constructor, which writes the fields directly,
 * or later through Copy, which goes through the property setters. Each setter except DesParameter
 * raises a change notification only while IsLoading is false, so bulk loading stays silent.
 * CanResetValue combines the severity with the node's own reset ability to decide whether a reset
 * is offered.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;
    using BL.Core.Interface;

    /// <summary>
    /// Class InvalidResultItem.
    /// </summary>
    public class InvalidResultItem : GuiResultItem
    {
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // Strings compare by value here, so assigning an equal text raises nothing.
                if (value != _description)
                {
                    _description = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Description");
                    }
                }
            }
        }


        /// <summary>
        /// The array is compared by reference and no notification is raised, so views showing it
        /// are not told when it is replaced.
        /// </summary>
        public string[] DesParameter
        {
            get
            {
                return _desParameter;
            }

            set
            {
                if (value != _desParameter)
                {
                    _desParameter = value;
                }
            }
        }

        public string ErrorCode
        {
            get
            {
                return _errorCode;
            }

            set
            {
                if (value != _errorCode)
                {
                    _errorCode = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ErrorCode");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible
        {
            get
            {
                return _isVisible;
            }

            // Unlike the other setters there is no equality check, so every assignment outside
            // loading raises a notification, even with the same value.
            set
            {
                _isVisible = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("Visible");
                }
            }
        }

        public MessageLevel MessageLevel
        {
            get
            {
                return _messageLevel;
            }
            set
            {
                if (_messageLevel != value)
                {
                    _messageLevel = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("MessageLevel");
                    }
                }
            }
        }

        public INode BLNode { get; }
        private bool _isVisible;
        private bool _isRadioSpecified;
        private string[] _desParameter;
        private string _errorCode = string.Empty;
        private string _description = string.Empty;
        private MessageLevel _messageLevel = MessageLevel.Information;

        /// <summary>
        /// node must not be null because UIVisible is read from it; the fields are written directly
        /// instead of through the properties, so construction raises no PropertyChanged events.
        /// </summary>
        public InvalidResultItem(INode node, RfGuiPath guiPath, string errorCode, string description, MessageLevel messageLevel, string[] DesParameter)
        {
            if (guiPath != null)
            {
                this.Copy(guiPath);
            }


            this.BLNode = node;
            this._isVisible = node.UIVisible;


            this._errorCode = errorCode;
            this._description = description;
            this._messageLevel = messageLevel;
            this._desParameter = DesParameter;
        }

        /// <summary>
        /// Leaves ErrorCode and Description empty and MessageLevel at Information, and marks the
        /// item with IsUnloadedSet.
        /// </summary>
        public InvalidResultItem(INode node)
        {
            this.IsUnloadedSet = true;

            this.BLNode = node;
            this._isVisible = node.UIVisible;
        }

        public bool IsRadioSpecific
        {
            get
            {
                return this._isRadioSpecified;
            }

            set
            {
                if (value != this._isRadioSpecified)
                {
                    this._isRadioSpecified = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("IsRadioSpecific");
                    }
                }
            }
        }

        public bool CanResetValue
        {
            get
            {
                // Example: an Error item for a Field node whose IField.CanReset() is true, with
                // IsSupportResetField false, yields true; the same item at Information level
                // yields false.
                if ((this.MessageLevel == MessageLevel.Warning || this.MessageLevel == MessageLevel.Error))
                {
                    if ((this.Type == RfNodeType.Field && this.BLNode is IField && (this.BLNode as IField).CanReset() && !this.IsSupportResetField))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Copies the data of the selected another invaliditem.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        public void Copy(InvalidResultItem newItem)
        {
            // Goes through the setters, so ErrorCode, Description, Visible and MessageLevel notify
            // unless loading; BLNode and IsRadioSpecific are not taken from newItem, and newItem
            // must not be null.
            this.ErrorCode = newItem.ErrorCode;
            this.Description = newItem.Description;
            this.DesParameter = newItem.DesParameter;
            this.Comments = newItem.Comments;
            this.ArrayFieldPath = newItem.ArrayFieldPath;
            this.Path = newItem.Path;
            this.OriginalBLFullPath = newItem.OriginalBLFullPath;

            this.Visible = newItem.Visible;
            this.MessageLevel = newItem.MessageLevel;
        }
    }
}
