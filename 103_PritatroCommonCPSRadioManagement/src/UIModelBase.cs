using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Base for editable grid records. Every property change runs the attached validator, and
    /// clones start with no outside listeners.
    /// </summary>
    public abstract class UIModelBase : NotificationObject, IDataErrorInfo, ICloneable, IUIModelBase, IDisposable
    {
        #region Constructor

        protected UIModelBase()
        {
            // Subscribes to its own notifications so every property change triggers validation.
            this.PropertyChanged += UIModelBase_PropertyChanged;
        }

        ~UIModelBase()
        {
            Dispose(false);
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            RemoveEventHandler();
            this.PropertyChanged -= UIModelBase_PropertyChanged;
        }

        #endregion

        private string comments;

        #region Public properties

        [CopyPasteIdentify(false)]
        public virtual string Comments
        {
            get
            {
                return comments;
            }
          // Null or empty input is stored as an empty string, and other text is trimmed, so "
          // note " is stored as "note". No change notification is raised here.
          set{
                if(String.IsNullOrEmpty(value))
                {
                    value=String.Empty;
                }

                // The comparison uses the untrimmed value, so " note" against a stored "note"
                // still reassigns the same trimmed text.
                if (value != comments)
                {
                    if(String.IsNullOrEmpty(value))
                    {
                        comments = String.Empty;  
                    }
                    else
                    {
                        comments = value.Trim();
                    }
                  
                }
            }
        }

        [CopyPasteIdentify(false)]
        public virtual Guid? ID
        {
            get;
            set;
        }

        private bool reserve;

        /// <summary>
        /// In DataGrid, CPS use this flag to mark whether the record has been coving by other actions, for example, "Set As" action.
        /// </summary>
        [CopyPasteIdentify(false)]
        public virtual bool Reserved
        {
            get
            {
                return reserve;
            }
            set
            {
                // Raises no notification. Validation skips a "Reserved" change only when some
                // other code raises it.
                if (value != reserve)
                {
                    reserve = value;
                }
            }
        }

        /// <summary>
        /// Record the index number of the record in data grid, but nothing to do with CPS logic.
        /// </summary>
        [CopyPasteIdentify(false)]
        public virtual int IndexInGrid
        {
            get;
            set;
        }

        private bool isValidating;
        private IUIModelValidate validator;

        [CopyPasteIdentify(false)]
        public IUIModelValidate Validator 
        {
            get
            {
                return validator;
            }
            set
            {
                if (validator != value)
                {
                    validator = value;
                    // Assigning a non-null validator validates the whole record at once. Clearing
                    // it to null runs nothing.
                    if (validator != null)
                    {
                        DoValidation(null);
                    }
                }
            }
        }

        [CopyPasteIdentify(false)]
        public bool IsLoading
        {
            get;
            set;
        }

        [CopyPasteIdentify(false)]
        public Boolean? SuppressNotification
        {
            get;
            set;
        }

        [CopyPasteIdentify(false)]
        public virtual bool NeedRefresh { get; protected set; }

        #endregion Public properties

        #region IDataErrorInfo

        [CopyPasteIdentify(false)]
        public string Error
        {
            get;
            private set;
        }
        
        public virtual string this[string propertyName] 
        {
            get 
            {
                return null;
            }
        }

        #endregion IDataErrorInfo

        #region Public functions

        /// <summary>
        /// Clean all errors from DataErrorInfoBase
        /// </summary>
        public virtual void CleanErrors()
        {

        }

        /// <summary>
        /// Return whether the record is a valid one.
        /// </summary>
        public virtual bool IsValidRecord()
        {
            return true;
        }

        public virtual Dictionary<string, string> InvalidFieldErrorInfo()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Compare source uimode with current object to realize the comparison of source uimode value is whether bigger than install uimode value.
        /// </summary>
        /// <param name="sourceUIMode"> source version UIMode </param>        
        /// <returns> the comparison of source uimode value is whether bigger than install version uimode value. </returns>
        public virtual bool IsNewVersion(UIModelBase sourceUIMode)
        {
            return true;
            
        }

        #endregion Public functions

        public void InvokeRaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        #region ICloneable Members

        /// <summary>
        /// Shallow Copy. any properties inside need to be copied here.
        /// </summary>
        public virtual object Clone()
        {
            var obj = (UIModelBase)base.MemberwiseClone();
            // MemberwiseClone copies the PropertyChanged delegate field, so the copy would
            // otherwise notify the source's subscribers. This clears them and re-attaches only the
            // copy's own validation handler.
            obj.CleanEventHandler();

            return obj;
        }

        #endregion

        #region Support functions for implementation

        /// <summary>
        /// A null or empty message counts as valid and resets Error to an empty string. Any other
        /// message is kept in Error.
        /// </summary>
        protected bool Validate(string error)
        {
            bool isValid = String.IsNullOrEmpty(error);
            Error = (isValid ? String.Empty : error);
            return isValid;
        }

        protected void CleanEventHandler()
        {
            RemoveEventHandler();
            // Re-adds the validation handler, because RemoveEventHandler also removed it.
            this.PropertyChanged += UIModelBase_PropertyChanged;
        }

        /// <summary>
        /// Reads the private backing field of NotificationObject's PropertyChanged event by
        /// reflection and unsubscribes every delegate in it, including this record's own handler.
        /// </summary>
        private void RemoveEventHandler()
        {
            //WorkWround: We need to clean the PropertyChanged event from copied object which copied from this. 
            Type t = typeof(NotificationObject);
            EventInfo eventInfo = t.GetEvent("PropertyChanged");
            FieldInfo fieldInfo = t.GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            object _objEventRef = fieldInfo.GetValue(this);

            var eventframework = _objEventRef as Delegate;
            if (eventframework != null)
            {
                Delegate[] dlgs = eventframework.GetInvocationList();
                foreach (Delegate d in dlgs)
                {
                    eventInfo.RemoveEventHandler(this, d);
                }
            }
        }

        #endregion

        #region Event Handler

        private void UIModelBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DoValidation(e);

            // A change to an error property also refreshes the matching value property, so
            // "NameError" raises "Name" and the bound cell re-reads its error state.
            if (e.PropertyName != null && e.PropertyName.EndsWith("Error", StringComparison.Ordinal))
            {
                this.RaisePropertyChanged(e.PropertyName.Substring(0, e.PropertyName.Length - "Error".Length));
            }
        }

        #endregion

        private void DoValidation(PropertyChangedEventArgs e)
        {
            // Guards against re-entry when the validator itself raises PropertyChanged, which
            // would otherwise recurse back into this method.
            if (!isValidating)
            {
                try
                {
                    isValidating = true;
                    // A null argument means whole-record validation, as requested by the Validator
                    // setter.
                    if (e != null &&
                       (e.PropertyName == "Reserved"))
                    {
                        //Reserved property will change when the record is handled by "Set As" action. 
                        //We don't need do any validation when Reserved property changed.
                        return ;
                    }
                    if (Validator != null)
                    {
                        Validator.Validate(this, e);
                    }
                }
                finally
                {
                    isValidating = false;
                }
            }
        }
}
}
