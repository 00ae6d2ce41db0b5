using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// The catalogue of the navigation bar's configurable buttons. Every call builds new objects, so
    /// callers may change what they get. No file names the buttons of the catalogue, so it holds none
    /// (the edit panel adds the schedule-job entry itself).
    /// </summary>
    public class ConfigurableButtonsDataProvider
    {
        private static ConfigurableButtonsDataProvider _instance;

        private ConfigurableButtonsDataProvider() { }

        public static ConfigurableButtonsDataProvider GetInstance()
        {
            return _instance ?? (_instance = new ConfigurableButtonsDataProvider());
        }

        public ObservableCollection<ConfigurableButtonData> GetButtons()
        {
            return new ObservableCollection<ConfigurableButtonData>(CreateButtons());
        }

        /// <summary>One section a category, in the order the categories are declared.</summary>
        public ObservableCollection<ConfigurableButtonSectionData> GetSections()
        {
            return new ObservableCollection<ConfigurableButtonSectionData>(
                CreateButtons().GroupBy(x => x.Category).OrderBy(x => x.Key)
                    .Select(x => new ConfigurableButtonSectionData(x.Key, x)));
        }

        private static IEnumerable<ConfigurableButtonData> CreateButtons()
        {
            yield break;
        }
    }
}
