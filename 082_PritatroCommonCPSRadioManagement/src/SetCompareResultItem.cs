/*
 * Holds one set difference in which either side may be null; ToString shows the source's name,
 * else the target's, else an empty string.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class SetCompareResultItem
    {
        public Set Source { get; set; }

        public Set Target { get; set; }

        public override string ToString()
        {
            if (Source != null)
            {
                return Source.Name;
            }

            if (Target != null)
            {
                return Target.Name;
            }

            return string.Empty;
        }
    }
}
