using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Help
{
    /// <summary>
    /// Reads a help map file into its items by id.
    /// </summary>
    public interface IHelpMapParser
    {
        Dictionary<string, HelpMapData> ParseHelpMapFile(string filePath);
    }
}
