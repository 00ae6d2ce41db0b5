using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// 13280 [81105][support] [Wi-Fi Setup 3]Supporting EAP Methods
	/// Select device common certificate ID as the client certificate for IEEE802.1X authentication.Only certificate added to the managed certificate list is allowable to be selected.
	/// [Wi-Fi Setup]Supporting WFA Security
	/// Select the device common certificate id (calling the certificate; The number range of the certificate is from 0x0000 to 0xFFFF)
	/// </summary>
	[Serializable]
	public static class WIFILISTDLL_DEVICECOMMONCERTIFICATEID_Lov
	{
		/// <summary>
		/// NONE is 0. The summary gives certificate numbers from 0x0000 to 0xFFFF, so the value 0
		/// falls inside that range as well.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
