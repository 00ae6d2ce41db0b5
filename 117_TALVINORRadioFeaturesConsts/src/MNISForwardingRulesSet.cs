/*
 * String keys for MNIS forwarding rules; each value equals its member name.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISForwardingRulesSet
	{
		public const string MNISFWDR_PORT_TYPE = "MNISFWDR_PORT_TYPE";

		public const string MNISFWDR_UDP_PORT = "MNISFWDR_UDP_PORT";

		public const string MNISFWDR_HOST_IP = "MNISFWDR_HOST_IP";
	}
}
