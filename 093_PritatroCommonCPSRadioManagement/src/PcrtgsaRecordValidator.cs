using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// validate TGSA record
    /// </summary>
    internal class PcrtgsaRecordValidator : IUIModelValidate
    {
        /// <summary>
        /// validate method
        /// </summary>
        /// <param name="tgsaRecord">tgsaRecord object</param>
        /// <param name="e">EventArgs</param>
        public void Validate(UIModelBase tgsaRecord, PropertyChangedEventArgs e)
        {
            // The cast throws InvalidCastException if the model is not a PCRManageSystemTGSAInfo.
            // The validation service is fetched from the shared container on every call, and e is
            // not used.
            PcruiValidaionService.GetInstance(RadioManagement.SharedServices.ServiceContainer.Instance).ValidateTGSARecordModel((PCRManageSystemTGSAInfo)tgsaRecord);
        }
    }
}
