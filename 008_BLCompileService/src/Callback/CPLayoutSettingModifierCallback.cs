/*
 * Binds GetCPLayoutModifier delegates to methods marked with CPLayoutSettingModifierAttribute,
 * using IdentifiedCallback's registration and lookup unchanged.
 */
using BL.Compile.Interface;

namespace BL.Compile.Service.Callback
{
    internal class CPLayoutSettingModifierCallback : IdentifiedCallback<GetCPLayoutModifier, CPLayoutSettingModifierAttribute>
    {
    }
}
