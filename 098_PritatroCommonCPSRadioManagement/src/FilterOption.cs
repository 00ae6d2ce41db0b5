/*
 * Chooses whether MainViewModel navigates to the radios list or the features list.
 */
namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public enum FilterOption
    {
        Radios,
        Features,
    }
}
