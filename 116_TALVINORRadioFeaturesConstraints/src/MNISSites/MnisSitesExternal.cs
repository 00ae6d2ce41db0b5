/*
 * Sets the maximum number of site rows from the sites of the system selected in the parent record.
 * Without such a selection it falls back to the record set's own original maximum.
 */
using System;
using System.Linq;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using SharedUtility;



namespace TALVINOR.RadioFeatures.Constraints.MNISSites
{
    [ConstraintSettingClass("MNISSites", ConstraintLevel.External)]
    public static class MnisSitesExternal
    {
       #region MNIS_SITE_TABLE

        [HostNode("MaxNum","RecSet")]
        [ReferSet("DMR3Systems")]
        [ReferSet("DMR3Sites")]
        public static int MNISSites_MAXNUM(INode self)
        {
            IRefField dmr3SytemFl = self.Parent.GetFieldNotNull<IRefField>("MNISSITELST_DMR3SYSTEM");
            // Follows the selected system only when a record is selected and the value is not
            // NONE. A system with 4 DMR3Sites children caps this table at 4 rows.
            if(dmr3SytemFl!=null&&dmr3SytemFl.SelRecord!=null&&
                dmr3SytemFl.Value!=MNISSITELST_DMR3SYSTEM_Lov.NONE.Key)
            {
                return dmr3SytemFl.SelRecord.GetChildNotNull<IRecSet>("DMR3Sites").Count();
            }
            return self.Cast<IRecSet>().MaxNumOriginal;
        }

        #endregion
    }
}
