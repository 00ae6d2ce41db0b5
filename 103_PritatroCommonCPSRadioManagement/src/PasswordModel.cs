/*
 * A bindable password input whose error text is supplied from outside through
 * SetPasswordValueError. When a binding asks the indexer about PasswordValue, that text is passed
 * to the base Validate. ShouldBeValidated turns validation of this input on or off and re-runs
 * validation at once so the shown error follows. CleanErrors clears both the base errors and the
 * stored password error.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PasswordModel : UIModelBase
    {
        public PasswordModel()
            : base()
        {
        }

        public PasswordModel(IUIModelValidate validator, string passwordValue)
            : base()
        {
            this.Validator = validator;
            this.PasswordValue = passwordValue;
        }

        public PasswordModel(IUIModelValidate validator)
            : base()
        {
            this.Validator = validator;
            // With this constructor PasswordValue starts as an empty string, while the
            // parameterless one leaves it null.
            this.PasswordValue = string.Empty;
        }

        string _passwordValue;
        public string PasswordValue
        {
            get { return _passwordValue; }
            set
            {
                if (value != _passwordValue)
                {
                    _passwordValue = value;

                    RaisePropertyChanged("PasswordValue");
                }
            }
        }

        /// <summary>
        /// Starts as true, so a new model takes part in validation until it is told otherwise.
        /// </summary>
        bool _shouldBeValidated = true;
        public bool ShouldBeValidated
        {
            get { return _shouldBeValidated; }
            set
            {
                if (value != _shouldBeValidated)
                {
                    _shouldBeValidated = value;
                    RaisePropertyChanged("ShouldBeValidated");

                    //now find validate errors again..
                    base.Validate(this.PasswordValueError);

                    if (!String.IsNullOrEmpty(Error))
                    {
                        //Notify UI to show the error
                        RaisePropertyChanged("Error");
                    }   
                }
            }
        }

        public string PasswordValueError { get; private set; }
        /// <summary>
        /// Internal, so only this assembly can set the error. The notification makes bound views
        /// ask about the error again.
        /// </summary>
        internal void SetPasswordValueError(string error)
        {
            this.PasswordValueError = error;
            RaisePropertyChanged("PasswordValueError");
        }

        /// <summary>
        /// Only PasswordValue can report an error, and every other property name yields an empty
        /// string. When Validate returns false, the base Error text is returned.
        /// </summary>
        public override string this[string value]
        {
            get
            {
                if (value == "PasswordValue")
                {
                    if (!Validate(this.PasswordValueError))
                    {
                        return this.Error;
                    }
                    return string.Empty;
                }
                return string.Empty;
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            // Goes through SetPasswordValueError so bound views are notified of the cleared text
            // as well.
            this.SetPasswordValueError(string.Empty);
        }
    }
}
