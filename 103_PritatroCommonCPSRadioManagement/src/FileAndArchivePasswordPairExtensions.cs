using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Fills the password list of a radio import: one pair per file, with no passwords yet.
    /// </summary>
    public static class FileAndArchivePasswordPairExtensions
    {
        public static ObservableCollection<FileAndArchivePasswordPair> InitializeFrom(this ObservableCollection<FileAndArchivePasswordPair> pairs, IEnumerable<string> fileNames)
        {
            foreach (string fileName in fileNames)
            {
                pairs.Add(new FileAndArchivePasswordPair { FileName = Path.GetFileNameWithoutExtension(fileName) });
            }

            return pairs;
        }
    }
}
