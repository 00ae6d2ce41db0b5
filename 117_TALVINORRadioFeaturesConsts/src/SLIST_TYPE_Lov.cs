/*
 * Holds two name/code pairs as static readonly KeyValuePair fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Site List Type, STLST_DTSITE</description>
	[Serializable]
	public static class SLIST_TYPE_Lov
	{
		/// <summary>
		/// RFSITE is 0 and GWSITE is 1, so a zero code selects RFSITE.
		/// </summary>
		public static readonly KeyValuePair<string, int?> RFSITE = new KeyValuePair<string, int?>("RFSITE", 0);
		public static readonly KeyValuePair<string, int?> GWSITE = new KeyValuePair<string, int?>("GWSITE", 1);
	}
}
