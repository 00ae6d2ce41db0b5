/*
 * Prepares a TGSA record's talk group ID field for display: its input mask, its range tooltip and
 * its current error text. TgsaRecordValidatorFactory always returns this same validator, and
 * Validate writes the results onto the record passed to the constructor.
 */
using System;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    internal class TgsaRecordValidator : ITgsaRecordModelValidator
    {
        protected const string formatIDStr = "{{number:{0}-{1}}}";

        protected PCRManageSystemTGSAInfo _tgsaRecord;

        public TgsaRecordValidator(PCRManageSystemTGSAInfo sacRecord)
        {
            _tgsaRecord = sacRecord;
        }

        #region Methods for Children class
        /// <summary>
        /// To validate DeviceID
        /// </summary>
        public virtual void Validate()
        {
            // The talk group ID is shown and checked through the DeviceID-named properties, with
            // bounds 1..16777215 in all three places; the mask reads {number:1-16777215}.
            _tgsaRecord.DeviceIDMask = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, formatIDStr, 1, 16777215);
            _tgsaRecord.DeviceIDRangeToolTip = GenerateDeviceIDRangeToolTip(1, 16777215);

            //Check DeviceID error.
            var validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            try
            {
                string error;
                // A CommonException from the service becomes a message looked up in resources by
                // its error ID instead of escaping.
                validator.ValidateID(_tgsaRecord.TalkGroupID.ToString(System.Threading.Thread.CurrentThread.CurrentCulture), 1, 16777215, out error);
                _tgsaRecord.DeviceIDError = error;
            }
            catch (CommonException e)
            {
                _tgsaRecord.DeviceIDError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(e.ErrorId);
            }
        }

        protected String GenerateDeviceIDRangeToolTip(int minId, int maxId)
        {
            StringBuilder sb = new StringBuilder(Resources.RMC_Tip_Ranges);
            sb.AppendLine();
            sb.Append(string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "{0} ~ {1}", minId, maxId));

            sb.AppendLine();
            sb.AppendLine(Resources.RMC_Tip_Step);

            // The step text is fixed at 1, unlike the SAC tooltip, which takes the step as a
            // parameter.
            sb.Append("1");
            return sb.ToString();
        }
        #endregion Methods for Children class
    }

    #region Factory

    internal static class TgsaRecordValidatorFactory
    {
        public static ITgsaRecordModelValidator CreateValidator(PCRManageSystemTGSAInfo tgsaRecord)
        {
            return new TgsaRecordValidator(tgsaRecord);
        }
    }

    #endregion
}
