using System;
using System.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Provides <see cref="RadioConversionBatchOp"/> to convert radios based on their associated templates.
    /// </summary>
    public class ConvertRadioInBackgroundCommand : BatchJobCommandBase
    {
        private readonly IValidationUiServiceBase _validationUiServiceBase;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertRadioInBackgroundCommand"/> class.
        /// </summary>
        /// <param name="batchOpManager">The batch manager.</param>
        /// <param name="validationUiServiceBase">The validate job interface.</param>
        public ConvertRadioInBackgroundCommand(BatchOp.IBatchOpManager batchOpManager, IValidationUiServiceBase validationUiServiceBase)
            : base(batchOpManager)
        {
            _validationUiServiceBase = validationUiServiceBase;
        }

        #endregion

        /// <summary>
        /// Determines whether this instance can execute the conversion command.
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>True if parameter is valid.</returns>
        public override bool CanExecute(params object[] paras)
        {
            if ((paras == null) || !paras.Any())
            {
                return false;
            }

            //0.The first parameter is list of radio need conversion
            var targetRadios = paras[0] as IEnumerable<RadioBase>;
            if (targetRadios == null || !targetRadios.Any())
            {
                return false;
            }

            // One radio that fails either check disables conversion of the whole selection.
            foreach (RadioBase radio in  targetRadios)
            {
                //1.A radio with an assigned configuration needs an assigned template to be converted.
                if (!IsTemplateAssignedToRadio(radio) && IsConfigurationAssignedToRadio(radio))
                {
                    return false;
                }

                //2.Not enable convert a JobStatus=Busy device
                if (!_validationUiServiceBase.CanCreateJob(radio.JobStatus))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Performs the logic of the command.
        /// </summary>
        /// <param name="paras">The command parameters.</param>
        /// <returns>True if success.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // The parameter is cast directly here and not with as. A different type throws instead
            // of giving null, so CanExecute must have passed first.
            var batchExec = new RadioConversionBatchOp((IEnumerable<RadioBase>)paras[0]);
            ExecuteBatchOp(batchExec);
            return true;
        }

        private bool IsTemplateAssignedToRadio(RadioBase radio)
        {
            // Both null and Guid.Empty count as not assigned.
            return (radio.WorkingTemplateUuid != null) && (radio.WorkingTemplateUuid != Guid.Empty);
        }

        private bool IsConfigurationAssignedToRadio(RadioBase radio)
        {
            return (radio.WorkingConfigurationUuid != null) && (radio.WorkingConfigurationUuid != Guid.Empty);
        }
    }
}
