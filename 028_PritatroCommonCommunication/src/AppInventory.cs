using System.Collections.Generic;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Body of the device's "appInventory" reply: the apps installed on it.
    /// </summary>
    public class AppInventory
    {
        public List<App> appInventory { get; set; }
    }

    public class App
    {
        public string appName { get; set; }
        public string appLabel { get; set; }
        public string versionCode { get; set; }
        public string versionName { get; set; }
    }
}
