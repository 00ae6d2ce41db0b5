/*
 * Lists three filter choices: All, Features and Radios, with All as zero.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public enum FilterOption
    {
        All,
        Features,
        Radios
    }
}
