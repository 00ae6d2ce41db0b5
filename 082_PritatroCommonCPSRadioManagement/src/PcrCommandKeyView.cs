using System.Windows;
using System.Windows.Threading;
using EntityModel = Pritatro.CommonCPS.Server.EntityModel;
using iWin32 = Infragistics.Win32;
using iWinCtrls = Infragistics.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Application = System.Windows.Application;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using Autofac;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
}
