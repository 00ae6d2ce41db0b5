/*
 * An archive password model that always uses the password model validator. The string constructor
 * sets the password first and only then attaches that validator, instead of passing it to the base
 * constructor.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CurrentArchivePasswordModel : ArchivePasswordModel
    {
        public CurrentArchivePasswordModel()
            : base(new UIValidators.PasswordModelValidator())
        {
        }

        public CurrentArchivePasswordModel(string passwordValue)
        {
            this.PasswordValue = passwordValue;
            this.Validator = new Pritatro.CommonCPS.RadioManagement.UIModels.UIValidators.PasswordModelValidator();
        }
    }
}
