namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// ARS mode of an APX radio or data profile (ArsMode, stored as int). Callers name only
    /// Disable; no caller shows its number, so it is numbered first.
    /// </summary>
    public enum APXARSMode
    {
        Disable,
    }
}
