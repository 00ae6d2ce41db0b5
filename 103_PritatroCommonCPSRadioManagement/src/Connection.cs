/*
 * A network endpoint model holding an address and a port, plus an error text for each, which the
 * validation indexer checks. The setters notify only on a real change outside loading. The error
 * texts are plain properties that other code sets and CleanErrors empties.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class Connection : UIModelBase
    {
        #region Members

        private string address;
        private int port;

        #endregion

        #region Properties
        public string Address
        {
            get { return address; }
            set
            {
                if (value != address)
                {
                    address = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => Address);
                }
            }
        }
        /// <summary>
        /// Error message for Address
        /// </summary>
        public string AddressError { get; set; }

        public int Port
        {
            get { return port; }
            set
            {
                if (value != port)
                {
                    port = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => Port);
                }
            }
        }
        /// <summary>
        /// Error message for Port
        /// </summary>
        public string PortError { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Implements IDataErrorInfo
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                // For Address and Port, returns the base Error text when Validate returns false
                // for the stored per-field error. Otherwise it returns an empty string.
                switch (propertyName)
                {
                    case "Address":
                        if (!Validate(AddressError)) return Error;
                        break;
                    case "Port":
                        if (!Validate(PortError)) return Error;
                        break;
                    default:
                        // Unknown property names return here at once; the final return covers the
                        // two known names when validation passes.
                        return string.Empty;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Calls the base first so its own error state is reset, then sets both per-field texts to
        /// empty strings.
        /// </summary>
        public override void CleanErrors()
        {
            base.CleanErrors();
            AddressError = string.Empty;
            PortError = string.Empty;
        }
        #endregion
    }
}
