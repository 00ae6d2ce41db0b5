namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The constraint kind PassiveValueSetter.
    /// </summary>
    internal static class PassiveValueSetterAction
    {
        public const string NAME = "PassiveValueSetter";
    }
}
