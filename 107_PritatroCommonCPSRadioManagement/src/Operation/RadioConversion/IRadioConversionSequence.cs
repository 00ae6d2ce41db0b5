/*
 * Declares the single operation that converts one radio device and returns a
 * RadioConvertionResult.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion
{
    /// <summary>
    /// Converts one radio (see RadioConversionSequence).
    /// </summary>
    public interface IRadioConversionSequence
    {
        /// <summary>
        /// Both job container ids are nullable, and convertedRadio may be left out, in which case
        /// it is null.
        /// </summary>
        RadioConvertionResult ConvertRadio(RadioBase device, Guid? jobContainerGuid, Guid? rwJobContainerUuid, Radio convertedRadio = null);
    }
}
