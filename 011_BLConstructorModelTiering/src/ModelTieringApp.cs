/*
 * Holds one process-wide list of license strings, whose contents are replaced as a whole under a
 * lock.
 */
using System.Collections.Generic;

namespace BL.Constructor.ModelTiering
{
    public static class ModelTieringApp
    {
        private static readonly IList<string> curAppLicenses = new List<string>();
        private static readonly object sync = new object();

        public static IList<string> CurAppLicenses
        {
            // Returns the shared list instance itself, not a copy, so callers see later
            // replacements.
            get { lock (sync) return curAppLicenses; }
            
            set
            {
                lock (sync)
                {
                    // The setter copies entries into the same list, and assigning null just leaves
                    // it empty.
                    curAppLicenses.Clear();
                    if (value != null)
                    {
                        foreach (var license in value)
                            curAppLicenses.Add(license);
                    }
                };
            }
        }
    }
}
