using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Reads and saves the IDs of the configurable buttons shown, in the user settings. Before a
    /// list was ever saved, every button of the catalogue is shown.
    /// </summary>
    public class ConfigurableButtonsSettingsAccessor
    {
        private static ConfigurableButtonsSettingsAccessor _instance;

        private ConfigurableButtonsSettingsAccessor() { }

        public static ConfigurableButtonsSettingsAccessor GetInstance()
        {
            return _instance ?? (_instance = new ConfigurableButtonsSettingsAccessor());
        }

        public List<int> GetConfigurableButtonsIDs()
        {
            var stored = UserConfig.Settings.ConfigurableButtonsIDs;
            if (stored == null)
            {
                return ConfigurableButtonsDataProvider.GetInstance().GetButtons().Select(x => x.Id).ToList();
            }
            return stored.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToList();
        }

        public void SaveConfigurableButtonsIDs(List<int> ids)
        {
            UserConfig.Settings.ConfigurableButtonsIDs = string.Join(",", ids.Select(x => x.ToString(CultureInfo.InvariantCulture)));
            UserConfig.Settings.Save();
        }
    }
}
