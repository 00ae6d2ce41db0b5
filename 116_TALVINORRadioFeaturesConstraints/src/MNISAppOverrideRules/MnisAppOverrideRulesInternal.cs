/*
 * Validates application override rule records so that no two records in the same set share the
 * same pair of port type and UDP port. Both validators collect the type-and-port keys of every
 * other record in the parent record set. They then test the key that the edited record would have.
 * The port validator reads the record's current type, while the type validator pairs the proposed
 * list item with the record's current port. A match sends the port-in-use error and returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.MNISAppOverrideRules
{
	/// <summary>
	/// MNIS Application Override Rules constraint
	/// </summary>
	[ConstraintSettingClass("MNISAppOverrideRules", ConstraintLevel.Internal)]
    public static class MnisAppOverrideRulesInternal
    {
	    #region Constraint Valid

	    [HostNode("Valid", "MNISAOR_UDP_PORT")]
        public static bool MNISAOR_UDP_PORT_Valid(INode self)
        {
		    // The field's parent is its record and the record's parent is the rule set, so
		    // Parent.Parent reaches every rule.
		    IRecSet mnisAppOverrideRulesSet = self.Parent.Parent.Cast<IRecSet>();

            List<string> appOverrideRulesPortCollect = new List<string>();
	        string type = string.Empty;
	        string port = string.Empty;

			foreach (IRecord record in mnisAppOverrideRulesSet)
            {
	            // The record that owns self is skipped by matching its port field against self, so
	            // a record is never compared with its own values.
	            if (!record.GetField("MNISAOR_UDP_PORT").Equals(self))
	            {
					type = record.GetFieldNotNull<IListField>("MNISAOR_PORT_TYPE").Value;
		            port = record.GetFieldNotNull<IIntegerField>("MNISAOR_UDP_PORT").Value.ToString(CultureInfo.InvariantCulture.NumberFormat);
		            // Keys are plain text joins, so type X with port 5000 gives "X5000". The
		            // Contains check keeps each key in the list once.
		            if (!appOverrideRulesPortCollect.Contains(type+port))
		            {
			            appOverrideRulesPortCollect.Add(type+port);
		            }
	            }
            }

            type = self.GetSiblingNotNull<IListField>("MNISAOR_PORT_TYPE").Value;
            port = self.Cast<IIntegerField>().Value.ToString(CultureInfo.InvariantCulture.NumberFormat);
            if (appOverrideRulesPortCollect.Contains(type+port))
            {
                self.SendInvalidError(CPSErrorCodes.PortIsCurrentlyInUsePriorToChangeError);
	            return false;
            }
            return true;
        }

	    /// <summary>
	    /// Here itemValue is the type being chosen, not yet stored in the field. It is paired with
	    /// the record's current port so that a change is rejected before it creates a duplicate.
	    /// </summary>
	    [HostNode("Valid_ItemValue", "MNISAOR_PORT_TYPE")]
	    public static bool MNISAOR_PORT_TYPE_Valid(INode self,string itemValue)
	    {
			IRecSet mnisAppOverrideRulesSet = self.Parent.Parent.Cast<IRecSet>();

		    List<string> appOverrideRulesPortCollect = new List<string>();
		    string type = string.Empty;
		    string port = string.Empty;

		    foreach (IRecord record in mnisAppOverrideRulesSet)
		    {
			    // The record under edit is found by matching its type field against self and is
			    // left out of the collected keys.
			    if (!record.GetField("MNISAOR_PORT_TYPE").Equals(self))
			    {
				    type = record.GetFieldNotNull<IListField>("MNISAOR_PORT_TYPE").Value;
				    port = record.GetFieldNotNull<IIntegerField>("MNISAOR_UDP_PORT").Value.ToString(CultureInfo.InvariantCulture.NumberFormat);
				    if (!appOverrideRulesPortCollect.Contains(type + port))
				    {
					    appOverrideRulesPortCollect.Add(type + port);
				    }
			    }
		    }

		    type = itemValue;
		    port = self.GetSiblingNotNull<IIntegerField>("MNISAOR_UDP_PORT").Value.ToString(CultureInfo.InvariantCulture.NumberFormat);
		    if (appOverrideRulesPortCollect.Contains(type + port))
		    {
			    self.SendInvalidError(CPSErrorCodes.PortIsCurrentlyInUsePriorToChangeError);
			    return false;
		    }
		    return true;
	    }
	    #endregion
    }
}
