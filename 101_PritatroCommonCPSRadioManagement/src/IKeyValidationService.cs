using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The key checks of a validation service: the single-field checks of IValidationServiceBase
    /// and the checks of whole key lists that a job runs before it writes the keys to a radio.
    /// </summary>
    public interface IKeyValidationService : IValidationServiceBase
    {
        bool ValidatePrivacyKeys(IList<MatrixPrivacyKey> keys, out string err, bool isBlankValueValid = false);
        bool ValidateRASKeys(IList<MatrixRASKey> keys, out string err);
        bool ValidateSymmetricKeys(IList<MatrixSymmetricKey> keys, out string err);
    }
}
