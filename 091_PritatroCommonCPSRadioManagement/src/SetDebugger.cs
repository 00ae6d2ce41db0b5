/*
 * Reads one boolean once, in the static constructor, from SetDebug.xml in the executing assembly's
 * directory, and exposes it through IsShowAllSetsInSetMode. A missing file, malformed XML or
 * absent node leaves the flag false, because all exceptions are swallowed.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public static class SetDebugger
    {
        private static readonly bool isShowSet;

        static SetDebugger()
        {
            XmlDocument xmlDocument = null;
            try
            {
                xmlDocument = new XmlDocument();
                xmlDocument.Load(ConfigFilePath);
                if (xmlDocument != null && xmlDocument.DocumentElement != null)
                {
                    // Only a text node that is the last child of the root's last child yields a
                    // value. If that node is an element, Value is null, and TryParse fails and
                    // sets false.
                    bool.TryParse(xmlDocument.DocumentElement.LastChild.LastChild.Value, out isShowSet);
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                if (xmlDocument != null)
                {
                    xmlDocument.RemoveAll();
                    xmlDocument = null;
                }
            }
        }

        public static bool IsShowAllSetsInSetMode
        {
            get
            {
                return isShowSet;
            }
        }

        private static string ConfigFilePath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/SetDebug.xml";
            }
        }
    }
}
