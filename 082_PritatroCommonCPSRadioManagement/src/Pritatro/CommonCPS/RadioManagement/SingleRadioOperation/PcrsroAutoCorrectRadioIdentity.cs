/*
 * Implements ISroAutoCorrectRadioIdentity for the PCR runtime with a method that leaves the target
 * radio unchanged; SroAutoCorrectRadioIdentityFactory returns it.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using ResourcesRepository = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.SingleRadioOperation
{
    public class PcrsroAutoCorrectRadioIdentity : ISroAutoCorrectRadioIdentity
    {
        #region interface implement
        public void AutoCorrectRadioIdentity(RadioBase targetRadio)
        {
        }
        #endregion
    }

}
