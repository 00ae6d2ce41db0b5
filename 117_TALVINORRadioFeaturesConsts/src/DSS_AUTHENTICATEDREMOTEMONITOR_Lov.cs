/*
 * Holds three name/code pairs, codes 0 to 2, as static readonly KeyValuePair fields whose Key text
 * equals the field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>11311-1.0-QMD.  Authenticated Remote Monitor</description>
	[Serializable]
	public static class DSS_AUTHENTICATEDREMOTEMONITOR_Lov
	{
		/// <summary>
		/// These entries have the same keys and codes as
		/// DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov, but they are separate fields, so a change to
		/// one table does not reach the other.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string, int?> DEVICE = new KeyValuePair<string, int?>("DEVICE", 1);
		public static readonly KeyValuePair<string, int?> USER = new KeyValuePair<string, int?>("USER", 2);
	}
}
