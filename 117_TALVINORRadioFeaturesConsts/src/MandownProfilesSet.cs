/*
 * String keys for mandown profile settings, all sharing one prefix. Readable names carry units
 * such as _sec, _dB and _degree that the key strings lack. The angle, no-movement and movement
 * modes each have a pre-alarm and an alarm duration key. Names that would clash have their key
 * text appended.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MandownProfilesSet
	{
		public const string Type = "MDP_MANDOWNTYPE";

		public const string SensorSensitivity = "MDP_MANDOWNSENSORSENSITIVITY";

		public const string Volume_dB = "MDP_MANDOWNVOLUME";

		public const string AlertRepeatPeriod_sec = "MDP_MANDOWNALERTREPEATPERIOD";

		public const string DisabledAlertRepeatPeriod_sec = "MDP_MANDOWNDISABLEDALERTREPEATPERIOD";

		public const string ActivationAngle_degree = "MDP_MANDOWNACTIVATIONANGLE";

		public const string Pre_AlarmDuration_sec = "MDP_MANDOWNANGLEPREALARMDURATION";

		public const string AlarmDuration_sec = "MDP_MANDOWNANGLEALARMDURATION";

		/// <summary>
		/// The key text is appended to this name and the next one to keep them distinct from the
		/// angle-mode durations above.
		/// </summary>
		public const string Pre_AlarmDuration_sec_MDP_MANDOWNNOMOVEMENTPREALARMDURATION = "MDP_MANDOWNNOMOVEMENTPREALARMDURATION";

		public const string AlarmDuration_sec_MDP_MANDOWNNOMOVEMENTALARMDURATION = "MDP_MANDOWNNOMOVEMENTALARMDURATION";

		public const string AlertTone = "MDP_MANDOWNMOVEMENTALERTTONEENABLE";

		public const string Pre_AlarmDuration_sec_MDP_MANDOWNMOVEMENTPREALARMDURATION = "MDP_MANDOWNMOVEMENTPREALARMDURATION";

		public const string AlarmDuration_sec_MDP_MANDOWNMOVEMENTALARMDURATION = "MDP_MANDOWNMOVEMENTALARMDURATION";

		/// <summary>
		/// The profile's name maps to an alias key, not a name key.
		/// </summary>
		public const string Name = "MDP_PROFILEALIAS";
	}
}
