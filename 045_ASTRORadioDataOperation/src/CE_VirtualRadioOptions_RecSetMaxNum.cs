/*
 * Builds a RecSetMaxLimitation of allowed record counts and returns it as XML, one way only. Each
 * of four top-level recsets gets its own entry holding that recset's MaxNum, and the two trunking
 * systems then get a shared pooled entry. The single node serves only to reach the document root.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;

namespace ASTRO.RadioDataOperation
{
    public class CE_VirtualRadioOptions_RecSetMaxNum : CE_Base_OneWay
    {
        public CE_VirtualRadioOptions_RecSetMaxNum(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            INode radioOptionNode = blNodes[0];

            // Entries follow the HashSet's enumeration order, which HashSet does not promise to be
            // insertion order.
            HashSet<string> SingleTickPoolRecSetNames = new HashSet<string>(); ;
            SingleTickPoolRecSetNames.Add("ASTRO25TrunkingSystem");
            SingleTickPoolRecSetNames.Add("CommonTypeIITrunkingSystem");
            SingleTickPoolRecSetNames.Add("ConventionalSystem");
            SingleTickPoolRecSetNames.Add("DataProfiles");

            List<HashSet<string>> MultipleTickPoolRecSetNamesList = new List<HashSet<string>>();
            MultipleTickPoolRecSetNamesList.Add(new HashSet<string> { "ASTRO25TrunkingSystem", "CommonTypeIITrunkingSystem" });

            RecSetMaxLimitation returnObject = new RecSetMaxLimitation();

            foreach (string target in SingleTickPoolRecSetNames)
            {
                // Every name must exist at the top level; one missing recset throws
                // GeneralException and the partly filled result is dropped.
                IRecSet recset = radioOptionNode.Document.Root.GetRecSetOfTopLevel(target); //"ASTRO25TrunkingSystem", "CommonTypeIITrunkingSystem","ConventionalSystem","DataProfiles"
                if (recset != null)
                {
                    RecSetMaxDefItem newitem = new RecSetMaxDefItem();
                    // A one-name set lets single and pooled limits share the RecSetMaxDefItem
                    // shape.
                    newitem.MultipleRecSetNames = new HashSet<string> { target };
                    newitem.MaxNum = recset.MaxNum;
                    returnObject.RecSetMaxDef.Add(newitem);
                }
                else
                {
                    throw new CommonException(CommonErrorCode.GeneralException);
                }

            }

            foreach (HashSet<string> target in MultipleTickPoolRecSetNamesList)
            {
                RecSetMaxDefItem newitem = new RecSetMaxDefItem();
                newitem.MultipleRecSetNames = target;
                // The pooled limit is the fixed 10000 from GetRecSetPoolMaxNum, not a value read
                // from the document.
                newitem.MaxNum = GetRecSetPoolMaxNum(target);
                returnObject.RecSetMaxDef.Add(newitem);
            }

            return returnObject.SerializeToXML();
        }

        private int GetRecSetPoolMaxNum(HashSet<string> RecSetPool)
        {
            return 10000;
        }
    }
}
