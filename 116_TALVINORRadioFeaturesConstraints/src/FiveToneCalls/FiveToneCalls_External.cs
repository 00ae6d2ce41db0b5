/*
 * Reports whether the five-tone calls record set is used for PBA. PackPBAUsed reads only the set's
 * TieredOut flag. It returns false when that flag is true and true otherwise.
 */
using BL.Core.Interface;

using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.FiveToneCalls
{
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
            if (self.TieredOut)
            {
                return false;
            }
            return true;
        }
    }
}
