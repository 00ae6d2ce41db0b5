/*
 * Carries a radio's Uuid and timestamp together with editable radio ID, CAI, password and link
 * type values, each paired with an error string, for a data-bound form. Each editable value and
 * error string raises a change notification when it changes, unless IsLoading is true. The string
 * indexer maps a property name to its error string and returns the shared Error text when Validate
 * rejects it. HasError decides which errors count, based on RuntimeInfo.PACIdentifier and the
 * product family.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ResetIdentifiersContext : ContextBase
    {
        /// <summary>
        /// Uuid and timestamp are get-only, so they are fixed at construction.
        /// </summary>
        public ResetIdentifiersContext(Guid radioID, byte[] timestamp)
        {
            this.RadioUuid = radioID;
            this.RadioTimestamp = timestamp;
        }

        /// <summary>
        /// Every value and error starts as null. CleanErrors later resets the errors to empty
        /// strings, not null.
        /// </summary>
        private int? radioID = null;
        private string radioIDError = null;
        private int? cai = null;
        private string caiError = null;
        private LinkType? linkTypes = null;
        private string linkTypesError = null;
        private string password = null;
        private string passwordError = null;
        private ProductFamily? productFamily = null;


        public bool? RadioIdCAIEnable { get; set; }
        public string SerialNumber { get; set; }
        public Guid RadioUuid { get; }
        public byte[] RadioTimestamp { get; }

        public int? RadioID
        {
            get { return radioID; }
            set
            {
                if (value != radioID)
                {
                    radioID = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("RadioID");
                    }
                }
            }
        }

        public string RadioIDError
        {
            get { return radioIDError; }
            set
            {
                if (value != radioIDError)
                {
                    radioIDError = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("RadioIDError");
                    }
                }
            }
        }

        public int? CAI
        {
            get { return cai; }
            set
            {
                if (value != cai)
                {
                    cai = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("CAI");
                    }
                }
            }
        }

        public string CAIError
        {
            get { return caiError; }
            set
            {
                if (value != caiError)
                {
                    caiError = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("CAIError");
                    }
                }
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (value != password)
                {
                    password = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Password");
                    }
                }
            }
        }

        public string PasswordError
        {
            get { return passwordError; }
            set
            {
                if (value != passwordError)
                {
                    passwordError = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("PasswordError");
                    }
                }
            }
        }
        public LinkType? LinkTypes
        {
            get { return linkTypes; }
            set
            {
                if (value != linkTypes)
                {
                    linkTypes = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("LinkTypes");
                    }
                }
            }
        }

        public string LinkTypesError
        {
            get { return linkTypesError; }
            set
            {
                if (value != linkTypesError)
                {
                    linkTypesError = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("LinkTypesError");
                    }
                }
            }
        }

        public ProductFamily? ProductFamilyInfo
        {
            get { return productFamily; }
            // Changed without a notification; within this class it only feeds the link-type check
            // in HasError.
            set
            {
                if (value != productFamily)
                {
                    productFamily = value;
                }
            }
        }

        #region IDataError
        public override string this[string propertyName]
        {

            get
            {
                // Unknown property names fall through to an empty string, which reports no error
                // for that property.
                switch (propertyName)
                {
                    case "RadioID":// used to show the error on UI
                        if (!Validate(this.RadioIDError))
                        {
                            return Error;
                        }
                        break;
                    case "CAI":// used to show the error on UI
                        if (!Validate(this.CAIError))
                        {
                            return Error;
                        }
                        break;
                    case "Password":// used to show the error on UI
                        if (!Validate(this.PasswordError))
                        {
                            return Error;
                        }
                        break;
                    // Both LinkType and LinkTypes map to LinkTypesError, so a binding under either
                    // name shows the error.
                    case "LinkType":
                    case "LinkTypes":// used to show the error on UI
                        if (!Validate(this.LinkTypesError))
                        {
                            return Error;
                        }
                        break;

                }
                return string.Empty;
            }
        }


        public override void CleanErrors()
        {
            // Writes the backing fields directly, so clearing the errors raises no change
            // notifications.
            base.CleanErrors();
            this.radioIDError = string.Empty;
            this.caiError = string.Empty;
            this.passwordError = string.Empty;
            this.linkTypesError = string.Empty;
        }

        /// <summary>
        /// Only the errors relevant to the current PAC identifier count: the password for Vpa, and
        /// radio ID and CAI for PCR, plus link type for the DVRS and LTRFY families. Any
        /// other identifier reports no error.
        /// </summary>
        public bool HasError()
        {
            string error = string.Empty;

            // The Vpa and PCR checks are separate ifs, and the PCR block overwrites error, so only
            // the branch for the current identifier contributes.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Vpa)
            {
                error = this.PasswordError;
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                // String concatenation treats null as empty, so unset errors add nothing. Example:
                // RadioIDError "" and CAIError "bad" give "bad", and the result is true.
                error = this.radioIDError + this.CAIError;
                // A null ProductFamilyInfo equals neither family, so link type errors count only
                // once a family has been set.
                if (this.ProductFamilyInfo == ProductFamily.DVRS_FAMILY || this.ProductFamilyInfo == ProductFamily.LTRFY_FAMILY)
                {
                    error += this.LinkTypesError;
                }
            }

            if (string.IsNullOrEmpty(error))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
