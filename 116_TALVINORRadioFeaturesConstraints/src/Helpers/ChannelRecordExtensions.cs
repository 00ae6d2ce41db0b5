using System.Linq;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Finds the zone of a conventional personality (channel) record for ConventionalPersonality's
    /// external rules.
    /// </summary>
    public static class ChannelRecordExtensions
    {
        /// <summary>
        /// The first Zone record one of whose zone items refers to the channel (ZP_PERSIT holds the
        /// channel's UUID); null when no zone holds it.
        /// </summary>
        public static IRecord GetZoneRecFromChannelRec(this IRecord channel)
        {
            IRecSet zones = channel.GetRecSetOfTopLevel("Zone");
            if (zones == null)
            {
                return null;
            }

            return zones.FirstOrDefault(zone => zone.GetChild("ZoneItems") is IRecSet items &&
                items.Any(item => item.GetChildNotNull<IRefField>("ZP_PERSIT").Value == channel.UUID));
        }
    }
}
