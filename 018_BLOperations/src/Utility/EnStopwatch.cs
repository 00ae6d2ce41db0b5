using System.Diagnostics;

namespace BL.Operations.Utility
{
    /// <summary>
    /// The stopwatch the BL operations time their steps with.
    /// </summary>
    public class EnStopwatch : Stopwatch
    {
    }
}
