/*
 * Defines three fixed name/code pairs as static readonly KeyValuePair fields. Each Key repeats its
 * field name, and each Value is a nullable int code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>12085-1.0-QMD. Authenticated Radio Inhibit/Uninhibit</description>
	[Serializable]
	public static class DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT_Lov
	{
		/// <summary>
		/// A Value of 0 matches DISABLED. A null Value, the default for int?, matches no entry
		/// here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string, int?> DEVICE = new KeyValuePair<string, int?>("DEVICE", 1);
		public static readonly KeyValuePair<string, int?> USER = new KeyValuePair<string, int?>("USER", 2);
	}
}
