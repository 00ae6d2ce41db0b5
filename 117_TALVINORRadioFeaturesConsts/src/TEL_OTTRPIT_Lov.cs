/*
 * Defines one entry, SELECTED, with code 0, as a static readonly KeyValuePair whose Key matches
 * the field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Telemetry choice selection, single or all option</description>
	[Serializable]
	public static class TEL_OTTRPIT_Lov
	{
		public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
	}
}
