using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// A set type and the alias that is shown for it.
    /// </summary>
    public class SetInfo
    {
        public string SetType { get; set; }

        public string SetAlias { get; set; }
    }

    /// <summary>
    /// Maps set types to the aliases shown for them. No mapping is shipped with the project, so
    /// a set type without one is shown by its own name.
    /// </summary>
    public class NameMappingManager
    {
        private readonly Dictionary<string, SetInfo> setInfos = new Dictionary<string, SetInfo>();

        public static NameMappingManager Instance { get; } = new NameMappingManager();

        public SetInfo GetSetInfo(string setType)
        {
            SetInfo info;
            return setType != null && this.setInfos.TryGetValue(setType, out info) ? info : null;
        }
    }
}
