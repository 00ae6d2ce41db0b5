using BL.Core.Contexts;
using BL.Core.Interface;
using BL.Core.Utilities;
using BL.Utilities.Utility;
using CF.Base.ClassLibrary.Helper;
using EM.Base.WP;
using EM.Device.DataModel;
using Pritatro.Common.Utilities;
using RM.Base.ClassLibrary.Enum;
using RM.Base.ClassLibrary.Interfaces;
using RM.Base.WP;
using RM.Base.WP.Constraints;
using BASE.CPS.WP.Utility;
using CommonError;

using C3P.RF.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.FiveToneCalls
{
    /// <summary>
    /// Five-tone call rules applied from outside the call list.
    /// </summary>
    [ConstraintSettingClassAttribute(ClassName.FiveToneCalls, ConstraintLevel.External)]
    public static class FiveToneCalls_External
    {
        /// <summary>
        /// PackPBAUsed
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.PackPBAUsed, PortType.RecSet)]
        [ReferSetAttribute(EMDataModels.VirtualRadioModel)]
        
        public static bool PackPBAUsed(INode self)
        {
            // A set that is tiered out is not counted as used when packing; every other set is
            // counted.
            if (self.TieredOut)
            {
                return false;
            }
            return true;
        }
    }
}
