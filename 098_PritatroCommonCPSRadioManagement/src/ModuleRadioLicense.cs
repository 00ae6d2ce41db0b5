/*
 * Empty class with only a parameterless constructor and no members.
 */
namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public class ModuleRadioLicense
    {
        public ModuleRadioLicense()
        {

        }
    }
}
