/*
 * Resolves a help location for a UI field path. With no field path, it returns the home page in a
 * culture-specific help folder. Otherwise it turns the path into a map key, looks that key up in a
 * map parsed from ext\map.xml, and returns either a home-page URL with a fragment or the mapped
 * file path, depending on runtime mode. The help root and the map are each built lazily on first
 * use and then cached for this instance, so the culture is read only once. A missing home page,
 * map entry or target file yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Help
{
    public class HelpFilePathProvider
    {
        #region constants

        private const string HelpHomePage = "index.html";

        #endregion

        private readonly IFileService fileService;
        private readonly IHelpMapParser helpMapParser;
        private readonly Func<string> getCurrentCulture;

        private Dictionary<string, HelpMapData> helpMap;
        private string helpRootDirectory;


        public HelpFilePathProvider(IFileService fileService, IHelpMapParser helpMapParser,
            Func<string> getCurrentCulture)
        {
            this.fileService = fileService;
            this.helpMapParser = helpMapParser;
            this.getCurrentCulture = getCurrentCulture;
        }

        public string GetHelpFilePath(string fieldPath = null)
        {
            if (string.IsNullOrEmpty(fieldPath))
            {
                var filePath = Path.Combine(HelpRootDirectory, HelpHomePage);
                filePath = fileService.Exists(filePath) ? filePath : string.Empty;

                return filePath;
            }

            // An empty map, as when map.xml is absent, ends the lookup before any key is built.
            if (HelpMap.Count == 0)
            {
                return string.Empty;
            }

            var fieldPathInMap = BuildFieldPathInMap(fieldPath);
            var isSuccessFound = HelpMap.TryGetValue(fieldPathInMap, out var helpMapItem);
            if (!isSuccessFound)
            {
                return string.Empty;
            }

            var urlInMap = helpMapItem.Url;
            // In RM running outside single operation mode, or in CSS, help is opened through the
            // home page with the entry as a fragment instead of a direct file: url "topic.htm"
            // gives "<root>\index.html#topic". This branch does not check that the mapped file
            // itself exists.
            if ((RuntimeInfo.IsOperationModeSingle == false
                 && RuntimeInfo.PACIdentifier == PACIdentifier.RM)
                || (RuntimeInfo.PACIdentifier == PACIdentifier.CSS))
            {
                return BuildUrl(urlInMap);
            }

            var filePathInMap = Path.Combine(HelpRootDirectory, urlInMap);
            if (!fileService.Exists(filePathInMap))
            {
                return string.Empty;
            }

            return filePathInMap;
        }

        #region private methods

        /// <summary>
        /// "Set/Field" and "/Field" both become "Field", and "Set" becomes "Set_Set". A trailing
        /// slash, as in "Set/", leaves the field name empty and also falls back to "Set_Set". Only
        /// the first slash splits, so "A/B/C" yields "B/C".
        /// </summary>
        private static string BuildFieldPathInMap(string fieldPath)
        {
            var fieldSetName = string.Empty;
            var fieldName = string.Empty;

            var separatorIndex = fieldPath.IndexOf('/');
            if (separatorIndex >= 0)
            {
                if (separatorIndex != 0)
                {
                    fieldSetName = fieldPath.Substring(0, separatorIndex);
                }

                fieldName = fieldPath.Substring(separatorIndex + 1);
            }
            else
            {
                fieldSetName = fieldPath;
            }

            if (!string.IsNullOrEmpty(fieldName))
            {
                return fieldName;
            }

            return fieldSetName + "_Set";
        }

        /// <summary>
        /// Gives &lt;base dir&gt;\help or &lt;base dir&gt;\RMHelp, then the PAC display name, then
        /// the culture name, so each PAC and culture has its own help tree.
        /// </summary>
        private string BuildHelpRootDirectory()
        {
            var cultureName = getCurrentCulture.Invoke();
            var displayNameOfPAC = Utility.GetDisplayNameOfPAC(RuntimeInfo.PACIdentifier);
            var helpDirName = RuntimeInfo.IsOperationModeSingle ? "help" : "RMHelp";

            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, helpDirName, displayNameOfPAC, cultureName);
        }

        private Dictionary<string, HelpMapData> BuildHelpMap()
        {
            var filePath = Path.Combine(HelpRootDirectory, "ext\\map.xml");
            if (!fileService.Exists(filePath))
            {
                return new Dictionary<string, HelpMapData>();
            }

            return helpMapParser.ParseHelpMapFile(filePath);
        }

        private string BuildUrl(string helpFileName)
        {
            var homePagePath = Path.Combine(HelpRootDirectory, HelpHomePage);
            if (!fileService.Exists(homePagePath))
            {
                return string.Empty;
            }

            // The ".html" replacement must run before ".htm", or "a.html" would become "al". Both
            // replacements apply anywhere in the name, not only at its end.
            var helpKey = helpFileName.Replace(".html", "").Replace(".htm", "");

            return homePagePath + "#" + helpKey;
        }

        #endregion

        #region private properties

        private string HelpRootDirectory
        {
            get
            {
                if (helpRootDirectory == null)
                {
                    helpRootDirectory = BuildHelpRootDirectory();
                }

                return helpRootDirectory;
            }
        }

        private Dictionary<string, HelpMapData> HelpMap
        {
            get
            {
                if (helpMap == null)
                {
                    helpMap = BuildHelpMap();
                }

                return helpMap;
            }
        }

        #endregion
    }
}
