/*
 * String keys for indoor location settings. Each is a const, so its literal is copied into every
 * calling assembly at build time, and changing a value means rebuilding those callers.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class IndoorLocationsSet
	{
		public const string INDOORLOCATIONDLH_INDOORLOCATIONSTATE = "INDOORLOCATIONDLH_INDOORLOCATIONSTATE";

		public const string INDOORLOCATIONDLH_INDOORLOCATIONENABLE = "INDOORLOCATIONDLH_INDOORLOCATIONENABLE";

		public const string INDOORLOCATIONDLH_SCANINTERVALOFFTIME = "INDOORLOCATIONDLH_SCANINTERVALOFFTIME";

		public const string INDOORLOCATIONDLH_SCANINTERVALONTIME = "INDOORLOCATIONDLH_SCANINTERVALONTIME";

		public const string INDOORLOCATIONDLH_BTLEAGGRESSIVESCAN = "INDOORLOCATIONDLH_BTLEAGGRESSIVESCAN";

		/// <summary>
		/// Unlike the other keys here, this one is mixed case and has no shared prefix.
		/// </summary>
		public const string IndoorLocationsListItems = "IndoorLocationsListItems";
	}
}
