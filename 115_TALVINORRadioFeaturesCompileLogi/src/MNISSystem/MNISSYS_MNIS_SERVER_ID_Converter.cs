using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    /// <summary>
    /// Read/Pack BLValueConverter for MNIS Server ID
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_MNIS_SERVER_ID", (ProductFamily)3584, "")]
    public class MNISSYS_MNIS_SERVER_ID_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the Controller Radio ID of the single DMR3System as the MNIS Server ID
        /// </summary>
        public override void Pack(IField dlField)
        {
            var dmr3Systems = (dlField as INodePath).GetRecSetOfTopLevel("DMR3Systems");

            // A null or empty record set fails the compile here, not later with a null reference.
            if (dmr3Systems == null || !dmr3Systems.Any())
            {
                throw new System.Exception("there must be one DMR3System for MNIS");
            }

            // Only the first DMR3System is used, so any further records are ignored.
            var controllerID = dmr3Systems[0].GetChild("DMR3SYS_CONTROLLERRDEVICEID") as IIntegerField;
            dlField.CPValue = controllerID.Value;
        }
    }
}
