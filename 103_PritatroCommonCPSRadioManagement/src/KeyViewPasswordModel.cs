/*
 * A password model for the key-view password. One constructor takes any validator; the other sets
 * a password value and then attaches the password model validator.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class KeyViewPasswordModel : PasswordModel
    {
        public KeyViewPasswordModel(IUIModelValidate validator)
            : base(validator)
        {
        }

        public KeyViewPasswordModel(string passwordValue)
        {
            this.PasswordValue = passwordValue;
            this.Validator = new Pritatro.CommonCPS.RadioManagement.UIModels.UIValidators.PasswordModelValidator();
        }
    }
}
