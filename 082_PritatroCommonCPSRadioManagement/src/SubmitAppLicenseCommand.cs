/*
 * Submits an application license either as quantities per EID or as a license file, depending on
 * the context's CurrentMode. CanExecute and ExecuteCmd both return early when there is no
 * parameter or it has another type. They then dispatch to a mode-specific helper, and any other
 * mode is disabled and does nothing. Work is handed to batch operations run through the inherited
 * ExecuteBatchOp, and file errors are raised as LegacyCommonException with resource messages.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SubmitAppLicenseCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }
            RegisterApplicationLicenseContext context = paras[0] as RegisterApplicationLicenseContext;
            if (context == null)
            {
                return false;
            }
            if (context.CurrentMode == RegisterMode.EID)
            {
                return EIDViewCanExecute(context);
            }
            if (context.CurrentMode == RegisterMode.File)
            {
                return FileViewCanExecute(context);
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }
            RegisterApplicationLicenseContext context = paras[0] as RegisterApplicationLicenseContext;
            if (context == null)
            {
                return null;
            }
            if (context.CurrentMode == RegisterMode.EID)
            {
                return EIDViewExecute(context);
            }
            else if (context.CurrentMode == RegisterMode.File)
            {
                return FileViewExecute(context);
            }
            return null;
        }

        private object EIDViewExecute(RegisterApplicationLicenseContext lisenceContext)
        {
            // Only entries with a positive requested count are sent; if none remain, no batch op
            // runs.
            List<EIDInfo> eidInfos = lisenceContext.EIDInfos.Where(eidInfor => eidInfor.RadioCountUpdates > 0).ToList();
            if (!eidInfos.Any())
            {
                return null;
            }
            SubmitAppLicenseBatchOp batchOp = new SubmitAppLicenseBatchOp(eidInfos);
            ExecuteBatchOp<EIDInfo>(batchOp);
            return null;
        }

        private object FileViewExecute(RegisterApplicationLicenseContext lisenceContext)
        {
            // Existence is checked here rather than in CanExecute, which only requires a non-empty
            // path.
            if (!File.Exists(lisenceContext.LicenseFile))
            {
                throw new LegacyCommonException(Resources.Licenses_FileOpenError);
            }
            string fileName = lisenceContext.LicenseFile;
            byte[] fileByte;
            try
            {
                fileByte = File.ReadAllBytes(fileName);
            }
            catch
            {
                // A file that exists but cannot be read is reported with the Licenses_FileNotFound
                // message.
                throw new LegacyCommonException(Resources.Licenses_FileNotFound);
            }

            SubmitAppLicenseFileOp batchOp = new SubmitAppLicenseFileOp(fileByte);
            this.ExecuteBatchOp<string>(batchOp);
            return null;
        }

        /// <summary>
        /// Disabled when any entry asks for more than its Available text, parsed as an integer in
        /// the current culture. Otherwise it is enabled only if at least one entry asks for more
        /// than zero. With Available "5", requests of 6 and 0 disable it, requests of 0 and 0
        /// disable it, and requests of 0 and 3 enable it.
        /// </summary>
        private bool EIDViewCanExecute(RegisterApplicationLicenseContext lisenceContext)
        {
            if (!lisenceContext.EIDInfos.Any())
            {
                return false;
            }
            foreach (EIDInfo item in lisenceContext.EIDInfos)
            {
                if (item.RadioCountUpdates > int.Parse(item.Available, CultureInfo.CurrentCulture))
                {
                    return false;
                }
            }
            foreach (EIDInfo item in lisenceContext.EIDInfos)
            {
                if (item.RadioCountUpdates > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private bool FileViewCanExecute(RegisterApplicationLicenseContext lisenceContext)
        {
            if (string.IsNullOrEmpty(lisenceContext.LicenseFile))
            {
                return false;
            }
            return true;
        }
    }
}
