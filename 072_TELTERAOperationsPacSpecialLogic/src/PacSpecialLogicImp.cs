/*
 * Supplies the PacSpecialLogic handler for these interfaces with default behaviour. It reports a
 * fixed name, returns a new empty BLVersion or null, and leaves its inputs untouched, so the class
 * holds no state and needs no call order.
 */
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Operations.PacSpecialLogic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TELTERA.Operations.PacSpecialLogic
{
    public partial class PacSpecialLogicImp : IPacSpecialLogic, IRFHandler
    {
        public string Name
        {
            get
            {
                return "PacSpecialLogic";
            }
        }

        /// <summary>
        /// The body is empty, so mvoEntry gets no options appended and appOptions is ignored.
        /// </summary>
        public void AppendAppOptionsToMVOEntry(MVOEntry mvoEntry, IList<string> appOptions)
        {


        }

        public BLVersion GetVersionForQueryFPSFields(KeyValuePair<Radio, Codeplug> radioPair)
        {
            // A fresh default BLVersion is built on each call, whatever radioPair holds.
            return new BLVersion();
        }

        public string Fill_CFSFeatureExchangeData(PbaObject TargetPba, ProductFamily productFamily, CruncherData _CruncherData, DeviceInfo devInfo)
        {
            // Null is returned in place of exchange data.
            return null;
        }

        public FeaturesExchangeData CPSFill_CFSFeatureExchangeData(PbaObject targetPba, ProductFamily productFamily, Radio radioData, DeviceInfo devInfo, List<CpsFeatureItem> featureNames)
        {
            return null;
        }

        /// <summary>
        /// Nothing is changed on targetPba or cruncherData during import.
        /// </summary>
        public void FixupCFSValidationFieldsWhenImport(PbaObject targetPba, ProductFamily productFamily, CruncherData cruncherData, DeviceInfo devInfo)
        {    
        }
    }
}
