/*
 * Constrains the network settings ports. One port can be edited only while its enable flag is set,
 * and two groups of sibling port fields must each hold distinct values. Each group validator
 * passes its field names to a shared helper, which compares the edited field with the others in
 * the group. On a clash the validator sends an error specific to its group.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.MNISNetwork
{
	/// <summary>
	/// MNIS Network constraint
	/// </summary>
	[ConstraintSettingClass("MNISNetwork", ConstraintLevel.Internal)]
    public static class MnisNetworkInternal
    {
	    #region Constraint Editable

	    /// <summary>
	    /// The XCMP data server port can be edited only while the XCMP data enable flag is true.
	    /// </summary>
	    [HostNode("Editable", "MNISNW_XCMP_DATA_SERVER_PORT")]
	    public static bool MNISNW_XCMP_DATA_SERVER_PORT_Editable(INode self)
	    {
		    return self.GetSiblingNotNull<IBoolField>("MNISNW_XCMP_DATA_ENABLE_FLAG").Value;
	    }
	    #endregion

	    #region Constraint Valid

		/// <summary>
		/// The TMS port is registered both here and in the UDP group, so it must differ from every
		/// other port in both groups.
		/// </summary>
		[HostNode("Valid", "MNISNW_LRRP_SERVER_PORT")]
		[HostNode("Valid", "MNISNW_XCMP_DATA_SERVER_PORT")]
	    [HostNode("Valid", "MNISNW_TMS_UDP_PORT_ID")]
        public static bool MNISNW_LRRP_SERVER_PORT_Valid(INode self)
        {
			bool isValid = CheckIntFieldValueIsDifferent(self, "MNISNW_LRRP_SERVER_PORT", "MNISNW_XCMP_DATA_SERVER_PORT", "MNISNW_TMS_UDP_PORT_ID");
	        if (!isValid)
	        {
		        self.SendInvalidError(CPSErrorCodes.NetworkSettingsDuplicatePortAssignedError);
	        }
            return isValid;
        }

	    [HostNode("Valid", "MNISNW_TMS_UDP_PORT_ID")]
	    [HostNode("Valid", "MNISNW_BM_UDP_PORT_ID")]
	    [HostNode("Valid", "MNISNW_TELEMETRY_UDP_PORT_ID")]
	    public static bool MNISNW_TELEMETRY_UDP_PORT_ID_Valid(INode self)
        {
		    bool isValid = CheckIntFieldValueIsDifferent(self, "MNISNW_TELEMETRY_UDP_PORT_ID", "MNISNW_BM_UDP_PORT_ID", "MNISNW_TMS_UDP_PORT_ID");
		    if (!isValid)
	        {
		        self.SendInvalidError(CPSErrorCodes.NetworkSettingsDuplicateUdpPortAssignedError);
	        }
	        return isValid;
        }

	    #endregion

	    #region Private Methods
	   
	    /// <summary>
	    /// Returns false at the first sibling whose integer value equals the edited field's value,
	    /// and true otherwise.
	    /// </summary>
	    private static bool CheckIntFieldValueIsDifferent(INode self, params string[] fields)
	    {
			string selfName = self.Name;
		    int selfValue = self.Cast<IIntegerField>().Value;
		    
		    // The edited field is excluded by name. For example, with LRRP at 4001 and XCMP at
		    // 4001, validating either field returns false on that match, and the caller sends the
		    // error.
		    foreach (string fieldName in fields.Where(f => f != selfName))
		    {
			    int fieldValue = self.GetSiblingNotNull<IIntegerField>(fieldName).Value;
			    
			    if (selfValue == fieldValue)
			    {
				    return false;
			    }
		    }
		    return true;
	    }
	    #endregion
    }
}
