/*
 * Archive password model that adds only constructors to PasswordModel, supplying a default
 * PasswordModelValidator whenever no validator is passed in.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ArchivePasswordModel : PasswordModel
    {
        public ArchivePasswordModel() : base(new UIValidators.PasswordModelValidator())
        {
        }

        public ArchivePasswordModel(IUIModelValidate validator) : base(validator)
        {
        }
        public ArchivePasswordModel(IUIModelValidate validator, string passwordValue)
           : base(validator, passwordValue)
        {
        }

        /// <summary>
        /// This overload calls no argument-taking base constructor; it assigns the password and a
        /// default validator through properties after the base object is built.
        /// </summary>
        public ArchivePasswordModel(string passwordValue)
        {
            this.PasswordValue = passwordValue;
            this.Validator = new UIValidators.PasswordModelValidator();
        }
    }
}
