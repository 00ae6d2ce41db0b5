/*
 * Keeps a process-wide map from a key to its chosen adjacent site names, and checks whether a
 * key's list has reached the cap of seven. All state is static, so the lazily created instance
 * holds none of it.
 */
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.Utility
{
    public class AdjacentSitesUtility
    {
        private static Dictionary<string, List<string>> _selectedAdjacentSites = new Dictionary<string, List<string>>();
        public const int MAX_ADJACENT_SITES = 7;
        public static Dictionary<string, List<string>> SelectedAdjacentSites
        {
            get
            {
                return _selectedAdjacentSites;
            }
            set
            {
                _selectedAdjacentSites = value;
            }
        }
        private static AdjacentSitesUtility _instance;
        private AdjacentSitesUtility()
        {
        }
        public static AdjacentSitesUtility GetInstance()
        {
            if (_instance == null)
            {
                _instance = new AdjacentSitesUtility();
            }
            return _instance;
        }
        public static bool IsMaxItemsInSelectedList(string UUID)
        {
            if (SelectedAdjacentSites.Count < 1) return false;
            // An absent key gives a default pair with a null Value, so the comparison is false; a
            // list of 7 or more returns true.
            return SelectedAdjacentSites.FirstOrDefault(x => x.Key.Equals(UUID)).Value?.Count >= MAX_ADJACENT_SITES;
        }
    }
}
