using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SingleRadioOperation
{
    /// <summary>
    /// Corrects the identity of a radio that a single-radio operation works on, per radio family.
    /// </summary>
    public interface ISroAutoCorrectRadioIdentity
    {
        void AutoCorrectRadioIdentity(RadioBase targetRadio);
    }
}
