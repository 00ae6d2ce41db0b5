namespace Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity
{
    /// <summary>
    /// One radio identity field: the top set holding it, its CPS field id, the device (PBA) field
    /// id it is read from, and the feature that shows it.
    /// </summary>
    internal class RadioIdentity
    {
        public RadioIdentity(string set, string fieldId, string pbaFieldId, RadioIdentityFeatureType feature)
        {
            Set = set;
            FieldId = fieldId;
            PbaFieldId = pbaFieldId;
            Feature = feature;
        }

        public string Set { get; }

        public string FieldId { get; }

        public string PbaFieldId { get; }

        public RadioIdentityFeatureType Feature { get; }
    }
}
