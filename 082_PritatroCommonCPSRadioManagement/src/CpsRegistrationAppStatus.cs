/*
 * Reports the outcome of an application registration attempt as one of three values: already
 * registered, succeeded, or failed.
 */
using System.Windows;
using System.Windows.Threading;
using iWin32 = Infragistics.Win32;
using iWinCtrls = Infragistics.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Application = System.Windows.Application;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using System.Resources;
using Autofac;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Command.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The members take the implicit values 0, 1 and 2 in declaration order. The default value of
    /// this type is therefore AlreadyRegistered, not Error, and inserting or reordering members
    /// changes those numbers.
    /// </summary>
    public enum CpsRegistrationAppStatus
    {
        AlreadyRegistered,
        Success,
        Error,
    }
}
