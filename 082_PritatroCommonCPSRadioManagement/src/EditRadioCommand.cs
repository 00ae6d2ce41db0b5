/*
 * Applies one column edit to a radio through LocalService.EditRadioColumn and writes the result
 * back into the caller's radio object.
 */
using System;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Common;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class EditRadioCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // paras holds the radio at index 0, the property name at 1 and the new value at 2.
            // ignoreLock defaults to true and is read from index 4 only when at least five
            // arguments are passed; a non-bool value there throws InvalidCastException.
            string propertyName = paras[1] as string;
            object val = paras[2];
            bool ignoreLock = true;
            if (paras.Length >= 5)
            {
                ignoreLock = (bool)paras[4];
            }
            RadioBase radio = paras[0] as RadioBase;

            if (radio == null || string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException();
            }

            RadioBase newOne = null;
            string errorMsg;

            newOne = LocalService.EditRadioColumn(radio, val, propertyName, ignoreLock, out errorMsg);

            if (null != newOne)
            {
                // The returned radio is copied into the existing instance, so references held
                // elsewhere see the change. This happens before the error check, so a result
                // returned together with an error message is still applied.
                radio.CopyFrom(newOne);
            }

            if (!string.IsNullOrEmpty(errorMsg))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.OperationUnsupported, errorMsg);
            }

            return radio;
        }
    }
}
