using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
    /// 21152 [support] Clear Emergency on 
	/// 22095 [public] Clear Emergency message
	/// Allows the user to select wether or not a Messaging Indication 
	/// should be sent to the radio when the dispatcher initiates the 
	/// DSS_ClearEmergency in EDACS Trunking systems.
    /// </summary>
	[Serializable]
	public static class DSS_CLEAREMERGENCY_Lov
	{
		/// <summary>
		/// WITHOUTMESSAGING is 0, so a zero or cleared field clears the emergency without sending a
		/// messaging indication.
		/// </summary>
		public static readonly KeyValuePair<string, int?> WITHOUTMESSAGING = new KeyValuePair<string, int?>("WITHOUTMESSAGING", 0);
		public static readonly KeyValuePair<string, int?> WITHMESSAGING = new KeyValuePair<string, int?>("WITHMESSAGING", 1);
	}
}
