/*
 * Reads and writes a dashboard layout as an XML file: SimpleTouchSerializer turns a Dashboard into
 * XML and back using XmlSerializer. A Dashboard holds one panel, which holds arrays of widgets and
 * shortcut groups. The attributes on each property set the XML element and attribute names.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TELTERA.Utility {
    public class SimpleTouchSerializer {
        public void Serialize(Dashboard dashbord, string path) {
            var ns = new XmlSerializerNamespaces();
            // The empty prefix makes this the default namespace, so the written elements carry no
            // prefix.
            ns.Add("", "http://schemas.android.com/apk/res/com.ralromex.simpletouch");
            XmlSerializer serializer = new XmlSerializer(typeof(Dashboard));

            // Passing false overwrites any existing file, and UTF8Encoding(false) writes no
            // byte-order mark.
            using (TextWriter writer = new StreamWriter(path, false, new UTF8Encoding(false))) {
                serializer.Serialize(writer, dashbord, ns);
            }
        }

        public Dashboard Deserialize(string path) {
            Dashboard dashbord = null;
            XmlSerializer serializer = new XmlSerializer(typeof(Dashboard));
            using (TextReader reader = new StreamReader(path)) {
                dashbord = (Dashboard)serializer.Deserialize(reader);
            }
            return dashbord;
        }
    }

    [Serializable]
    [XmlRoot("dashboard", Namespace = "http://schemas.android.com/apk/res/com.ralromex.simpletouch", IsNullable = false)]
    public class Dashboard {
        [XmlElement("dashboardpanel")]
        public DashboardPanel dashboardpanel { get; set; }
    }
    
    [Serializable]
    public class DashboardPanel {
        /// <summary>
        /// Because the array is marked XmlElement, its items appear as repeated sibling elements
        /// with no wrapper element.
        /// </summary>
        [XmlElement("appwidget")]
        public Appwidget[] appwidget { get; set; }

        [XmlElement("shortcutsIO")]
        public ShortcutsIO[] shortcutsIO { get; set; }
    }

    [Serializable]
    public class Appwidget {
        [XmlAttribute("packageName")]
        public string packageName { get; set; }

        [XmlAttribute("className")]
        public string className { get; set; }

        /// <summary>
        /// spanY stays a string, so reading the file does not check that it is numeric.
        /// </summary>
        [XmlAttribute("spanY")]
        public string spanY { get; set; }
    }
    
    public class ShortcutsIO {
        /// <summary>
        /// Each applink element nested inside a shortcutsIO element becomes one item of this array.
        /// </summary>
        [XmlElement("applink")]
        public Applink[] Applinks { get; set; }
    }

    [Serializable]
    public class Applink {
        [XmlAttribute("packageName")]
        public string packageName { get; set; }

        [XmlAttribute("className")]
        public string className { get; set; }
    }
}
