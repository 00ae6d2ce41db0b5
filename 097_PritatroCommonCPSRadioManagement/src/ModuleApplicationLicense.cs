/*
 * Defines a class whose only member is a parameterless constructor with an empty body, so creating
 * an instance has no effect and it holds no state.
 */
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.ComponentModel.Composition;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Pritatro.CommonCPS.RadioManagement.ApplicationLicense
{
    public class ModuleApplicationLicense
    {
        public ModuleApplicationLicense()
        {
        }
    }
}
