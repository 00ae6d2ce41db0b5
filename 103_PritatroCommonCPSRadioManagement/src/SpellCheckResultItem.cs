/*
 * One row of a spell-check result list, tied to a GUI path, a radio and its configuration. The
 * constructor copies the path details when one is given and fixes whether the set is shareable,
 * which cannot change afterwards. Most flags and the description notify only when their value
 * changes outside loading. Radio, NavigateMode and the plain auto-properties never notify. Copy
 * transfers the path details and result fields from another item.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SpellCheckResultItem : GuiResultItem
    {
        #region Members

        /// <summary>
        /// Backs IsOutOfDate.
        /// </summary>
        private bool _isOutOfData;
        /// <summary>
        /// Starts empty rather than null, so Description is not null unless a caller assigns null.
        /// </summary>
        private string _description = string.Empty;

        private RadioBase _radio;
        private bool _isRadioSpecified;

        private bool _isComplementSet;

        private bool _canResetValue;
        private NavigateModeType _navigateModeType;

        /// <summary>
        /// With a null guiPath the path properties keep their defaults. The radio may also be null,
        /// in which case SerialNumber reads as empty.
        /// </summary>
        public SpellCheckResultItem(
          RfGuiPath guiPath,
          RadioBase radio,
          bool IsShareableSet)
        {
            if (guiPath != null)
            {
                // Uses a base-class Copy that accepts an RfGuiPath; the overload in this class
                // needs a SpellCheckResultItem and cannot take this argument.
                Copy(guiPath);
            }
            _radio = radio;
            this.IsShareableSet = IsShareableSet;
        }


        public RadioBase Radio
        {
            get { return _radio; }
            // Stores without notifying, so this setter does not refresh a view bound to Radio or
            // SerialNumber.
            set
            {
                if (_radio != value)
                {
                    _radio = value;
                }
            }
        }

        /// <summary>
        /// Example: a null radio gives an empty string instead of a member access on null.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (this._radio != null)
                    return this._radio.SerialNumber;

                return string.Empty;
            }
        }
        public string ConfigUuid { get; set; }

        public string Configuration { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        public ResultType CheckResult { get; set; }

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

        public bool IsOutOfDate
        {
            get
            {
                return _isOutOfData;
            }
            set
            {
                if (value != _isOutOfData)
                {
                    _isOutOfData = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(() => IsOutOfDate);
                    }
                }
            }
        }

        public bool IsRadioSpecific
        {
            get
            {
                return _isRadioSpecified;
            }
            set
            {
                if (value != _isRadioSpecified)
                {
                    _isRadioSpecified = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(() => IsRadioSpecific);
                    }
                }
            }
        }
        public bool IsComplementSet
        {
            get
            {
                return _isComplementSet;
            }
            set
            {
                if (value != _isComplementSet)
                {
                    _isComplementSet = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(() => IsComplementSet);
                    }
                }
            }
        }

        /// <summary>
        /// Get-only auto-property: it can be assigned only in the constructor, so it keeps its
        /// value from creation.
        /// </summary>
        public bool IsShareableSet
        {
            get;
        }

        public bool CanResetValue
        {
            get
            {
                return _canResetValue;
            }
            set
            {
                if (value != _canResetValue)
                {
                    _canResetValue = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(() => CanResetValue);
                    }
                }
            }
        }

        public object DefaultValue { get; set; }
        public NavigateModeType NavigateMode
        {
            get
            {
                return _navigateModeType;
            }
            // Stores the value with no change event.
            set
            {
                if (value != _navigateModeType)
                {
                    _navigateModeType = value;
                }
            }
        }
        #endregion Members

        /// <summary>
        /// Copies the path, radio, configuration text, description, result and out-of-date flag.
        /// The other flags, ConfigUuid, DefaultValue and NavigateMode keep their current values.
        /// Description and IsOutOfDate go through their setters and may raise changes.
        /// </summary>
        public void Copy(SpellCheckResultItem newItem)
        {
            // newItem must not be null, since every line reads from it.
            this.ArrayFieldPath = newItem.ArrayFieldPath;
            this.OriginalBLFullPath = newItem.OriginalBLFullPath;
            this.Type = newItem.Type;
            this.Path = newItem.Path;
            this.Radio = newItem.Radio;
            this.Configuration = newItem.Configuration;
            this.Description = newItem.Description;
            this.CheckResult = newItem.CheckResult;
            this.IsOutOfDate = newItem.IsOutOfDate;
        }
    }
}
