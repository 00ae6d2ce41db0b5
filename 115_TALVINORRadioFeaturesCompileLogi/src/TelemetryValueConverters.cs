using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.Error;
using DBRecNames = Pritatro.CommonCPS.Server.CommonDBConstants.RecordNames;
using NotImpliedLov = Pritatro.CommonCPS.Server.CommonDBConstants.NotImpliedLov;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
}
