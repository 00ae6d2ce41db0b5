/*
 * Lists eight name/code pairs as static readonly KeyValuePair fields, each Key equal to its field
 * name and each Value a nullable int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>12306-1.0.  Extended Telemetry</description>
	[Serializable]
	public static class TEL_HEADER_Lov
	{
		/// <summary>
		/// Codes 0 to 7 run without gaps. The three buttons take 0 to 2 and the five VIO entries
		/// follow at 3 to 7.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TLMTRYBUTTON1 = new KeyValuePair<string, int?>("TLMTRYBUTTON1", 0);
		public static readonly KeyValuePair<string, int?> TLMTRYBUTTON2 = new KeyValuePair<string, int?>("TLMTRYBUTTON2", 1);
		public static readonly KeyValuePair<string, int?> TLMTRYBUTTON3 = new KeyValuePair<string, int?>("TLMTRYBUTTON3", 2);
		/// <summary>
		/// Here TLMTRYVIO1 is 3 and TLMTRYVIO5 is 7. TEL_TGTVIO_Lov gives its VIO entries
		/// power-of-two codes instead, so VIO codes from the two tables do not line up.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TLMTRYVIO1 = new KeyValuePair<string, int?>("TLMTRYVIO1", 3);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO2 = new KeyValuePair<string, int?>("TLMTRYVIO2", 4);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO3 = new KeyValuePair<string, int?>("TLMTRYVIO3", 5);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO4 = new KeyValuePair<string, int?>("TLMTRYVIO4", 6);
		public static readonly KeyValuePair<string, int?> TLMTRYVIO5 = new KeyValuePair<string, int?>("TLMTRYVIO5", 7);
	}
}
