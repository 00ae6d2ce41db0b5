using System.Windows;
using EntityModel = Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using iWin32 = Infragistics.Win32;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.SamlCommonUtility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModelDTO;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Microsoft.Practices.Prism.Events;
using System.Windows.Controls;
using Allocate = Pritatro.CommonCPS.Server.EntityModel.Allocate;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.BatchOp.Report;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
}
