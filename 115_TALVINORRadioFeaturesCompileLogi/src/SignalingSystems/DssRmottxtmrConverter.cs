/*
 * Packs DSS_RMOTTXTMR from the stored values of sibling fields DSS_RMOTDUR and DSS_RMOTMUL,
 * reversing the product that DssRmotdurConverter builds on unpack; UnPack leaves this field
 * untouched.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BLValueConverter("SignalingSystems", "DSS_RMOTTXTMR",
        ProductFamily.MOTOTRBO_WR220, "")]
    public class DssRmottxtmrConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField thisField = dlField.Cast<IIntegerField>();
            IIntegerField rmotdurField = dlField.GetSiblingNotNull<IIntegerField>("DSS_RMOTDUR");
            IIntegerField rmotmulField = dlField.GetSiblingNotNull<IIntegerField>("DSS_RMOTMUL");
            // Both divisions are integer: duration 100 and multiplier 2 give 100 / 2 / 10 - 1 = 4,
            // while a multiplier of 0 throws DivideByZeroException.
            thisField.CPValue = (Convert.ToInt32(rmotdurField.Value) / Convert.ToInt32(rmotmulField.Value) / 10) - 1;
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
