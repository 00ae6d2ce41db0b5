namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints read.
    /// </summary>
    internal static class DataSetName
    {
        public const string MENU = "Menu";
    }
}
