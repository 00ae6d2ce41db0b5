namespace Pritatro.CommonCPS.ResourceRepository.RadioCentral
{
    /// <summary>
    /// The resource set that Radio Central mode looks up ahead of the default one. Its texts are
    /// read by key through the resource manager; a key it lacks falls through to the default set.
    /// </summary>
    public class RadioCentralResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal RadioCentralResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Pritatro.CommonCPS.ResourceRepository.RadioCentral.RadioCentralResources", typeof(RadioCentralResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }
    }
}
