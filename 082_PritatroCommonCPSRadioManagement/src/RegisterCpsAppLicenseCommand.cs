/*
 * Registers an application license from one of two inputs, chosen by the context's CurrentMode. In
 * EID mode, ExecuteCmd builds a fresh progress context and BackgroundWorker, starts the worker and
 * shows the progress dialog. On the worker, RegisterAppLicense runs PrecheckSubmitEidinfors
 * against the license service, then skips or submits the activation and records the outcome in
 * _status, which WorkCompleted turns into the final message. In File mode the command only checks
 * that the license file exists and can be read, throwing LegacyCommonException otherwise. Instance
 * fields carry the context, the progress state and the status between these steps.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Common.CommonUtility;
    using Res = Pritatro.CommonCPS.ResourceRepository.Resources;

    class RegisterCpsAppLicenseCommand: CpsCommandBase
    {
        /// <summary>
        /// Holds the context's EID entry, taken before the worker starts. The worker reads its
        /// Entitlement, ActivationID, ProductName and Available values.
        /// </summary>
        private EIDInfo _eidInfoitem;
        private CpsProgressContext  _cpsProgressContext;
        private BackgroundWorker _bgWorker;
        private RegisterApplicationLicenseContext _licenseContext;
        /// <summary>
        /// Written only on the worker path and read by WorkCompleted. Any value other than Success,
        /// AlreadyRegistered or Error ends in the generic completion text.
        /// </summary>
        private CpsRegistrationAppStatus _status;
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            // The cast result is stored in the shared field, so calling CanExecute also replaces
            // the context that later methods read.
            _licenseContext = paras[0] as RegisterApplicationLicenseContext;

            if (_licenseContext == null)
            {
                return false;
            }

            if (_licenseContext.CurrentMode == RegisterMode.EID)
            {
                return EidViewCanExecute();
            }

            if (_licenseContext.CurrentMode == RegisterMode.File)
            {
                return FileViewCanExecute();
            }

            return false;
        }

        private bool EidViewCanExecute()
        {
            if (_licenseContext.EidInfoItem == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only a non-empty path is required here; whether the file exists is checked when the
        /// command runs.
        /// </summary>
        private bool FileViewCanExecute()
        {
            if (string.IsNullOrEmpty(_licenseContext.LicenseFile))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every path returns null, so the EID outcome reaches the user only through the progress
        /// dialog.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            _licenseContext = paras[0] as RegisterApplicationLicenseContext;

            if (_licenseContext == null)
            {
                return null;
            }

            SetupCpsProgressContext();
            _bgWorker = new BackgroundWorker();
            if (_licenseContext.CurrentMode == RegisterMode.EID)
            {
                // The EID entry is checked again so that running the command does not depend on an
                // earlier CanExecute call.
                if (_licenseContext.EidInfoItem == null)
                {
                    return null;
                }

                _eidInfoitem = _licenseContext.EidInfoItem;
                return EidViewExecute();
            }
            else if (_licenseContext.CurrentMode == RegisterMode.File)
            {
                return FileViewExecute();
            }

            return null;
        }

        private object EidViewExecute()
        {
            _bgWorker.WorkerReportsProgress = true;
            _bgWorker.DoWork += DoWork;
            _bgWorker.ProgressChanged += ProgressChanged;
            _bgWorker.RunWorkerCompleted += WorkCompleted;
            _bgWorker.RunWorkerAsync();

            CpsInternalInstances.Interaction.ShowCpsProgressDialog(_cpsProgressContext);

            return null;
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each report raises the rate by 33, so starting from 0, three reports bring it to 99.
            _cpsProgressContext.Rate = _cpsProgressContext.Rate + 33;
        }

        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string completeString = Res.CPS2_Register_AppLic_Complete;
            // Success leaves the hide option as it was, while AlreadyRegistered and Error turn it
            // off before finishing.
            if ((CpsRegistrationAppStatus.Success == _status))
            {
                completeString = Res.CPS2_Register_AppLic_Success;
            }
            else if ((CpsRegistrationAppStatus.AlreadyRegistered == _status))
            {
                _cpsProgressContext.ShowHideOption = false;
                completeString = Res.CPS2_Register_AppLic_AlreadyRegistered;
            }
            else if ((CpsRegistrationAppStatus.Error == _status))
            {
                _cpsProgressContext.ShowHideOption = false;
                completeString = Res.CPS2_Register_AppLic_Fail;
            }

            _cpsProgressContext.CompleteAll(completeString);
        }

        /// <summary>
        /// Runs on the worker thread and logs any CommonException that leaves RegisterAppLicense.
        /// Other exception types go to the completed event's Error, while WorkCompleted builds its
        /// message from _status alone.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                RegisterAppLicense();
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                Logger.WriteEventEntry(ex, Pritatro.Common.LogUtility.LoggingLevel.Error);
            }
        }

        private void RegisterAppLicense()
        {
            try
            {
                // Submission happens only after the precheck. A CommonException from the precheck
                // sets Error and returns before any submit call.
                PrecheckSubmitEidinfors();
            }
            catch (Pritatro.Common.CustomException.CommonException e)
            {
                _status = CpsRegistrationAppStatus.Error;
                Logger.WriteEventEntry(e, Pritatro.Common.LogUtility.LoggingLevel.Error);
                return;
            }

            try
            {
                // Products that are not app licenses skip both the registered-name check and the
                // submission, leaving _status untouched.
                if (Utility.IsAppLicense(_eidInfoitem.ProductName))
                {
                    //Step 3: Submit license
                    _cpsProgressContext.Rate = 66;
                    _cpsProgressContext.ProgressDescription = Res.CPS2_Register_AppLic_Checking;
                    var licenseName = _eidInfoitem.ProductName;
                    // If the service already lists this name, the result is AlreadyRegistered and
                    // nothing is submitted.
                    if (IsFeatureRegistered(licenseName))
                    {
                        _status = CpsRegistrationAppStatus.AlreadyRegistered;
                    }
                    else
                    {
                        #region Submit

                        var submittedNumber = 1;

                        this.CpsInternalInstances.ServiceContainer.AppLicenseService.SubmitAppLicense(_eidInfoitem.ActivationID, submittedNumber);

                        _status = CpsRegistrationAppStatus.Success;
                        #endregion
                    }

                }
            }
            catch (Pritatro.Common.CustomException.CommonException ce)
            {
                _status = CpsRegistrationAppStatus.Error;
                Logger.WriteEventEntry(ce, Pritatro.Common.LogUtility.LoggingLevel.Error);
            }
            catch (Cps2Exception ex)
            {
                _status = CpsRegistrationAppStatus.Error;
                Logger.WriteEventEntry(ex, Pritatro.Common.LogUtility.LoggingLevel.Error);
            }
        }

        /// <summary>
        /// Validates the requested entry against the service before submission. It queries entries
        /// by Entitlement and fails if none come back. It then requires one entry that matches
        /// Entitlement, ActivationID and ProductName together, and that entry's Available count
        /// must be at least the requested count. Each failure throws LegacyCommonException.
        /// </summary>
        private void PrecheckSubmitEidinfors()
        {

            #region Check the EidInfo

            // check eidinfor
            System.Collections.Generic.List<EIDInfo> listEidInfo;
            try
            {
                string responseMessage;
                listEidInfo = CpsInternalInstances.ServiceContainer.AppLicenseService.QueryAppEIDInfo(_eidInfoitem.Entitlement, out responseMessage);

                _cpsProgressContext.Rate = 33;
                _cpsProgressContext.ProgressDescription = Res.CPS2_Register_AppLic_Validate;
            }
            catch (Pritatro.Common.CustomException.CommonException ce)
            {
                _status = CpsRegistrationAppStatus.Error;
                // The thrown exception wraps the service error, and its message is the
                // submit-error text, a space, and the resource text for the error's id.
                string errorMessage = Res.RMC_License_Submit_Error + " " + ResourcesWrapper.GetResourceValue(ce.ErrorId);
                throw new LegacyCommonException(ce, errorMessage);
            }


            if (!listEidInfo.Any())
            {

                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.Registration_Eidinfo_Invalid);
            }

            var ei = listEidInfo.FirstOrDefault(einfo => einfo.Entitlement == _eidInfoitem.Entitlement && 
                                                         einfo.ActivationID == _eidInfoitem.ActivationID &&
                                                            einfo.ProductName == _eidInfoitem.ProductName);
            if (ei == null)
            {
                _status = CpsRegistrationAppStatus.Error;
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.Registration_Eidinfo_Invalid);
            }


            // Both counts are parsed with the invariant culture. For example, a service count of 3
            // against a request of 5 throws the radio-count error, while 5 against 5 passes.
            if (Convert.ToInt32(ei.Available, NumberFormatInfo.InvariantInfo) < Convert.ToInt32(_eidInfoitem.Available, NumberFormatInfo.InvariantInfo))
            {
                _status = CpsRegistrationAppStatus.Error;
                throw new LegacyCommonException(Res.Licenses_RadioCountExceedsAvailable);
            }

            #endregion
        }

        /// <summary>
        /// True only when the service's name list holds a string equal to licenseName. An empty
        /// name never counts as registered, because the match found would itself be empty.
        /// </summary>
        private bool IsFeatureRegistered(string licenseName)
        {
            return !string.IsNullOrEmpty(this.CpsInternalInstances.ServiceContainer.AppLicenseService.GetAppLicenseNames()
                .FirstOrDefault(ls => ls == licenseName));
        }

        private void SetupCpsProgressContext()
        {
            // Progress starts at 0, running and without a cancel option, and shows the generic
            // progress text until the worker updates it.
            _cpsProgressContext = new CpsProgressContext(true)
            {
                Title = Res.CPS2_Register_AppLicTitle,
                IsSupportCancel = false,
                Rate = 0,
                IsProgressRunning = true,
                ProgressDescription = Res.CPS2_Register_AppLic_Progress,
            };
        }

        /// <summary>
        /// Confirms only that the file exists and can be read in full; the bytes are not used
        /// afterwards. Any read failure becomes the file-not-found error.
        /// </summary>
        private object FileViewExecute()
        {
            
            if (!File.Exists(_licenseContext.LicenseFile))
            {
                throw new LegacyCommonException(Res.Licenses_FileOpenError);
            }

            string licenseFile = _licenseContext.LicenseFile;
            try
            {
                File.ReadAllBytes(licenseFile);
            }
            catch
            {
                 throw new LegacyCommonException(Res.Licenses_FileNotFound);
            }

            return null;
           
        }
    }
}
