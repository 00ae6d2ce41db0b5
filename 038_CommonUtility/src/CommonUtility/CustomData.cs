namespace CommonUtility
{
    /// <summary>
    /// States of a radio feature request, stored as numbers in RadioFeature's status fields.
    /// </summary>
    public static class CustomData
    {
        public enum FeatureState
        {
            Deactivated
        }
    }

    /// <summary>
    /// The kind of a radio feature, stored as RadioFeature.FeatureType; Base is 0, the kind a
    /// feature has when none is given.
    /// </summary>
    public enum FeatureType
    {
        Base
    }
}
