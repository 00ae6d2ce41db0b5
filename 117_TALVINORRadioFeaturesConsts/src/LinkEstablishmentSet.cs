/*
 * String keys for link establishment settings, drawn from several key prefixes rather than one.
 * Most members give a readable name to a differently spelled key, while a few keep the raw key as
 * their name. Unit suffixes such as _sec and _ms exist only in the identifiers; the key strings
 * carry no unit.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class LinkEstablishmentSet
	{
		public const string LinkType = "MTST_REPEATERTYPE";

		public const string AuthenticationKey = "MTST_MTSTHMACAUTHKY";

		public const string MTST_MTSTHMACAUTHEN = "MTST_MTSTHMACAUTHEN";

		public const string DNS = "BMSB_INTERMEDIARYDNSADDRESSINGENABLE";

		public const string MasterIP = "MTST_MTSTITMDRYETHNTIP";

		public const string MasterDNSAddress = "BMSB_INTERMDIARYDNSISH";

		public const string MasterUDPPort = "MTST_MTSTITMDRYUDPPTNMBR";

		public const string UDPPort = "MTST_MTSTUDPPT";

		public const string PeerFirewallOpenTimer_sec = "MTST_MTSTPRKPALVINTVL";

		public const string BeaconDuration_ms = "RC_BEACONDUR";

		public const string BR_SFRECABEACONINTER = "BR_SFRECABEACONINTER";

		public const string BR_SFRECABEACONDUR = "BR_SFRECABEACONDUR";

		public const string BR_SFRECACRSSITHRSHD = "BR_SFRECACRSSITHRSHD";

		public const string BeaconInterval_sec = "RC_BEACONINT";

		/// <summary>
		/// The key text is appended to this name to keep it distinct from BeaconDuration_ms, which
		/// maps to a different key.
		/// </summary>
		public const string BeaconDuration_ms_BR_CAPPLUSBEACONDUR = "BR_CAPPLUSBEACONDUR";

		/// <summary>
		/// Shares a root name with BeaconInterval_sec but maps to a separate key with a different
		/// prefix.
		/// </summary>
		public const string BeaconInterval_ms = "BR_CYPHERCAPPLUSBEACONINTERVAL";

		public const string RestChannel_SiteIP = "BR_CAPPLUSRSTCHIP";

		public const string RestChannel_SiteUDPPort = "BR_CAPPLUSRSTCHUDPPT";

		public const string RestChannel_TOT = "RC_FORCEDRESTCHANNELROTATIONTIME";

		public const string SiteID = "BR_LCPRPTRSLFSTID";

		public const string SiteAlias = "BR_SITEALIAS";

		/// <summary>
		/// The value breaks the prefix-and-underscore pattern used by every other key in this
		/// class.
		/// </summary>
		public const string SINGLE_SITE = "SINGLESITE";
	}
}
