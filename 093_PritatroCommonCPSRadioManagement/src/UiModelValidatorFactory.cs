/*
 * Attaches a validator object to a UI model by assigning its Validator property, choosing the
 * validator class from the model's type. The UIModelBase overload tests the runtime type, while
 * the typed overloads are picked by the compiler from the variable's declared type. Each validator
 * later casts the model back to the type it was paired with here.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    internal static class UiModelValidatorFactory
    {
        public static void SetValidator(this UIModelBase item)
        {
            // RadioBase is tested first and returns at once; the other checks form one else-if
            // chain, so at most one assignment happens.
            if (item is RadioBase)
            {
                item.Validator = new RadioValidator();
                return;
            }
            // An item that matches none of the five type checks keeps whatever Validator it
            // already had.
            if (item is TemplateBase)
            {
                item.Validator = new TemplateValidator();
            }
            else if(item is PCRSystem)
            {
                item.Validator = new PcrSystemValidator();
            }
            else if (item is PCRManageSystemSACInfo)
            {
                item.Validator = new PcrsacRecordValidator();
            }
            else if (item is PCRManageSystemTGSAInfo)
            {
                item.Validator = new PcrtgsaRecordValidator();
            }

        }

        public static void SetValidator(this RadioBase item)
        {
            item.Validator = new RadioValidator();
        }
        /// <summary>
        /// The given container replaces ServiceContainer.Instance, which the parameterless
        /// RadioValidator constructor uses.
        /// </summary>
        public static void SetValidator(this RadioBase item, IServiceContainer serviceContainer)
        {
            item.Validator = new RadioValidator(serviceContainer);
        }

        public static void SetValidator(this KeyBase item)
        {
            item.Validator = new AddKeyContextValidator();
        }

        public static void SetValidator(this TemplateBase item)
        {
            item.Validator = new TemplateValidator();
        }

        public static void SetValidator(this PCRSystem item)
        {
            item.Validator = new PcrSystemValidator();
        }


        public static void SetValidator(this PCRManageSystemSACInfo item)
        {
            item.Validator = new PcrsacRecordValidator();
        }

        public static void SetValidator(this PCRManageSystemTGSAInfo item)
        {
            item.Validator = new PcrtgsaRecordValidator();
        }

        public static void SetValidator(this IPProgramSystem item)
        {
            item.Validator = new IpProgramSystemContextValidator();
        }
    }
}
