/*
 * Sizes the MNIS site list by the DMR3 system that the parent record references, and rejects the
 * none site choice. With no referenced system the set keeps its original maximum; otherwise the
 * maximum is the number of DMR3 sites under the chosen system record.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.MNISSites
{
    [ConstraintSettingClass("MNISSites", ConstraintLevel.External)]
    public static class MNISSites_External
    {
        [HostNode(NodeMission.MaxNum, "RecSet")]
        [ReferSet("DMR3Systems")]
        [ReferSet("DMR3Sites")]
        public static int MNISSites_MAXNUM(INode self)
        {
            var mNISSITELST_DMR3SYSTEM_Record = (self.Parent.GetField(Nodes.MNISSITELST_DMR3SYSTEM) as IRefField);

            // A missing selection and the none key both fall back to the set's original maximum.
            if(mNISSITELST_DMR3SYSTEM_Record.SelRecord == null || mNISSITELST_DMR3SYSTEM_Record == null 
                || mNISSITELST_DMR3SYSTEM_Record.Value == MNISSITELST_DMR3SYSTEM_Lov.NONE.Key )
            {
                return (self as IRecSet).MaxNumOriginal;
            }
            else
            {
                // For example, a system with three DMR3 sites allows three MNIS sites.
                var records = (mNISSITELST_DMR3SYSTEM_Record.SelRecord.GetChild("DMR3Sites") as IRecSet)?.ToList();
                return records.Count;
            }
        }
    }

    [ConstraintSettingClass("MNISSites", ConstraintLevel.Internal)]
    public static class MNISSites_Internal
    {
        [HostNode(NodeMission.Valid_PrependValue, Nodes.MNISSITE_SITE)]
        public static bool MNISSITE_SITE_validPrepend(INode self,string item)
        {
            if (item == MNISSITE_SITE_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.MNISSITE_SITE);
                return false;
            }

            return true;
        }
    }
}
