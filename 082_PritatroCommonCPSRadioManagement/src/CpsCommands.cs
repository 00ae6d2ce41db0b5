using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
}
