using System;
using System.Windows;
using System.Windows.Threading;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;
using System.Resources;
using Microsoft.Win32;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using System.Windows.Controls;
using Exception = System.Exception;
using Microsoft.Practices.Prism.Events;
using Autofac;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
}
