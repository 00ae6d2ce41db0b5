using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Autofac;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using System.Resources;
using Microsoft.Win32;
using Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
}
