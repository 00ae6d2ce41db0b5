/*
 * Builds the list of selectable interface languages for one product line from application
 * settings, and recalls a saved language choice from a shared user.config XML file under the
 * common application data folder. It then applies that choice to thread cultures, resource classes
 * and WPF language metadata. GetInstance creates the single instance on its first call. The
 * constructor fixes the setting name, fills the display-name-to-culture-name dictionary, and then
 * reads the saved choice into DefaultRMCLanguage. SetAppLanguage turns that value into a
 * CultureInfo and pushes it everywhere, while SaveAppUserForUpgradeConfig writes a chosen culture
 * name back into the same XML file under the same setting name.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;

using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using RFResourceRepository;
using System.Configuration;
using RadioCommonCoreResource=Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase
{
    /// <summary>
    /// Enumerating the instance yields the dictionary's KeyValuePair entries, display name first
    /// and culture name second.
    /// </summary>
    public sealed class AppLanguage : IEnumerable 
    {
        #region Private Members
        /// <summary>
        /// Maps a native display name, possibly ending in an added direction mark, to the trimmed
        /// culture name as written in the settings list, such as "fr". It is filled only once, in
        /// the constructor.
        /// </summary>
        private readonly Dictionary<string, string> localizedLanguages;
        private readonly string AppRegistryKeyBaseLocation = "Software" + Path.DirectorySeparatorChar + "Pritatro" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Fixed in the constructor and used as the name attribute of the setting element, both
        /// when reading and when writing the XML file, so a saved value is read back only under the
        /// same mode.
        /// </summary>
        private readonly string _settingNodeName = string.Empty;
        /// <summary>
        /// These relative paths are combined with the common application data folder: the RMC file
        /// is used outside CPS mode, and in CPS mode the Lite file or the full one is picked by
        /// RuntimeInfo.CPSLite.
        /// </summary>
        private const string RMCProgramDataPath = (@"Pritatro\CommonCPS\Localization\user.config");
        private const string CPSProgramDataPath = (@"Pritatro\CPS 2.0\Localization\user.config");
        private const string CPSLiteProgramDataPath = (@"Pritatro\CPS 2.0 Lite\Localization\user.config");
        /// <summary>
        /// XPath to each product line's settings section; each must name the same element as the
        /// matching NodeName constant below, which is used when the section has to be created.
        /// </summary>
        private const string ASTROUserConfigNodePath = "/configuration/userSettings/Pritatro.Common.Astro.Properties.Settings";
        private const string PCRUserConfigNodePath = "/configuration/userSettings/Pritatro.Common.PCR.Properties.Settings";
        private const string TELTERAUserConfigNodePath = "/configuration/userSettings/Pritatro.Common.TELTERA.Properties.Settings";

        private const string ASTROUserConfigNodeName = "Pritatro.Common.Astro.Properties.Settings";
        private const string PCRUserConfigNodeName = "Pritatro.Common.PCR.Properties.Settings";
        private const string TELTERAUserConfigNodeName = "Pritatro.Common.TELTERA.Properties.Settings";
        private const string SettingNodeValueTag = "value";
        private const string SettingNodeNameTag = "name";
        private const string Configuration = "configuration";
        private const string UserSettings =  "userSettings";
        private const string Setting = "setting";
        private const string SerializeAs = "serializeAs";


        /// <summary>
        /// Invisible direction marks appended to display names that end in punctuation: the
        /// left-to-right mark for LTR cultures and the right-to-left mark for RTL ones.
        /// </summary>
        private const char LRM ='\u200E';
        private const char RLM ='\u200F';
       

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pac">The PAC that the AppLanguage object represents</param>
        private AppLanguage(PACIdentifier pac)
        {
            // Radio Central mode applies if either the "RadioCentral" app setting parses as true
            // or RuntimeInfo reports it.
            if (IsRadioCentral() || RuntimeInfo.RadioCentral )
            {
                _settingNodeName = "RadioCentralSelectedLang";
            }
            else
            {
                _settingNodeName = "SelectedLang";
            }

                // Must be set before the two Determine calls below, since both branch on it.
                PACForLanguage = pac;
            //By default, the defualt RMC Language should be the main assembly
            DefaultRMCLanguage = MainAssemblyCulture;
            // The dictionary has to exist before DetermineInstalledLanguages fills it, and
            // DefaultRMCLanguage has already been set to "en". That way
            // DetermineDefaultRMCLanguage only has to overwrite it when a valid saved culture is
            // found.
            localizedLanguages = new Dictionary<string, string>();
            DetermineInstalledLanguages();
            DetermineDefaultRMCLanguage();
        }

        #region Determine Install Languages
        /// <summary>
        /// Returns the raw comma-separated culture list from appSettings. The result is null for a
        /// PAC other than ASTRO, PCR or TELTERA, or when the key is missing. Only ASTRO has a
        /// separate Radio Central key, and that choice reads RuntimeInfo.RadioCentral alone.
        /// </summary>
        private string GetInstalledLanguage(PACIdentifier pac)
        {
            string languages = null;

            if (pac == PACIdentifier.ASTRO) 
            {
                if (RuntimeInfo.RadioCentral)
                {
                    languages = System.Configuration.ConfigurationManager.AppSettings.Get("RadioCentralSelectedLangList");
                }
                else
                {
                    languages = System.Configuration.ConfigurationManager.AppSettings.Get("ASTROSelectedLangList");
                }
            }
            else if (pac == PACIdentifier.PCR)
            {
                languages = System.Configuration.ConfigurationManager.AppSettings.Get("PCRSelectedLangList");
            }
            else if (pac == PACIdentifier.TELTERA)
            {
                languages = System.Configuration.ConfigurationManager.AppSettings.Get("TELTERASelectedLangList");
            }
            return languages;
        }


        /// <summary>
        /// Parses the configured list into localizedLanguages; a null or empty list leaves the
        /// dictionary empty, so Count is 0.
        /// </summary>
        private void DetermineInstalledLanguages()
        {
            // by default, assemblies are compiled in English
            string installedLanguages = string.Empty;
            
            // figure out in which languages this radio management supports executing
            installedLanguages = GetInstalledLanguage(PACForLanguage);
            if (!string.IsNullOrEmpty(installedLanguages))
            {
                // For example, "en, fr ,ar" splits into "en", " fr " and "ar", each of which is
                // trimmed before use.
                string[] languages = installedLanguages.Split(',');

                foreach (string language in languages)
                {
                    System.Globalization.CultureInfo ci = null;
                    try
                    {
                        string strCulInfo = language.Trim();
                        // An unknown culture name throws CultureNotFoundException, which the catch
                        // below swallows, so only that entry is skipped.
                        ci = new CultureInfo(strCulInfo);

                        string cultureDisplayName = LanguageAssist.GetCultureNativeName(ci);

                        // For some of the strings (esp. CPS menu names), .NET removes the '&' character that was part of the original English name
                        // For languages using a Left to Right alphabet, we add a LRM as a precaution
                        // For languages using a Right to Left alphabet, we add a RLM as a precaution
                        if (!string.IsNullOrEmpty(cultureDisplayName))
                        {
                            // Only a trailing punctuation character triggers the mark. A name
                            // ending in ")" gets LRM for an LTR culture and RLM when
                            // TextInfo.IsRightToLeft is true.
                            if (char.IsPunctuation(cultureDisplayName[cultureDisplayName.Length-1]))
                            {
                                char mark = ci.TextInfo.IsRightToLeft ? RLM : LRM;

                                cultureDisplayName = cultureDisplayName + mark;
                            }
                        }

                        // Indexer assignment rather than Add, so when two cultures give the same
                        // display name, the later one replaces the earlier instead of throwing.
                        localizedLanguages[cultureDisplayName] = strCulInfo;
                    }
                    catch (CultureNotFoundException )
                    {
                        //Consume this exception and move on. 
                    }
                }
            }     
        }
        #endregion
        #region Determine default Language
        /// <summary>
        /// Reads the saved language from the shared XML file and keeps it only if it names a real
        /// culture; otherwise DefaultRMCLanguage stays at the value set by the constructor.
        /// </summary>
        private void DetermineDefaultRMCLanguage()
        {
            #region Read the Default Lanaguge setting from the public user.config for all users
            string selectedLanguage = string.Empty;
            string langName=string.Empty;

            string pathPublicUserData = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            string roamingUserDataFile = "";
            try
            {
                //Load CPS Lit app config setting for RMC
                if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.OperationMode == OperationMode.CPS)
                {
                    // Uses the same path choice as SaveAppUserForUpgradeConfig, so the file
                    // written there is the one read here.
                    roamingUserDataFile = System.IO.Path.Combine(pathPublicUserData, (RuntimeInfo.CPSLite) ? CPSLiteProgramDataPath : CPSProgramDataPath);
                }
                else
                {
                    roamingUserDataFile = System.IO.Path.Combine(pathPublicUserData,RMCProgramDataPath);
                }
                // load previous application localization settings, which reside in public user settings location on user computer.
                if (File.Exists(roamingUserDataFile))
                {
                    XmlNode node = null;
                    XmlDocument doc = new XmlDocument();
                    // A missing file skips the read, and a malformed file or I/O error is
                    // swallowed by the bare catch below. In both cases selectedLanguage stays
                    // empty.
                    doc.Load(roamingUserDataFile);            
                    string nodePath = string.Empty;
                    if (PACForLanguage == PACIdentifier.ASTRO)
                    {
                         nodePath = ASTROUserConfigNodePath;
                    }
                    else if (PACForLanguage == PACIdentifier.PCR)
                    {
                        nodePath = PCRUserConfigNodePath;
                    }
                    else if (PACForLanguage == PACIdentifier.TELTERA)
                    {
                        nodePath = TELTERAUserConfigNodePath;
                    }

                    // For ASTRO outside Radio Central this selects
                    // /configuration/userSettings/Pritatro.Common.Astro.Properties.Settings/setting[@name='SelectedLang']/value.
                    node = doc.SelectSingleNode(nodePath + @"/setting[@name='" + _settingNodeName + @"']/value");
                    if (node != null)
                    {
                        selectedLanguage = node.InnerText;
                    }
                }
            }
            catch
            {
                //Swallow the exception
            }
            #endregion
            #region Set the Culture Info for DefaultRMCLanguage

            // An empty or absent value keeps DefaultRMCLanguage as "en".
            if (!string.IsNullOrEmpty(selectedLanguage))
            {
                try
                {
                    langName=selectedLanguage.Trim();
                    // The instance is built only to validate the name: an unknown one throws and
                    // leaves the previous default in place.
                    new CultureInfo(langName);
                    DefaultRMCLanguage = langName;
                }
                catch (CultureNotFoundException)
                {
                    //Nothing to do here
                }
            }
            #endregion
        }
        #endregion

        #region Misc
        /// <summary>
        /// TryParse yields false for a missing or unparsable value; the catch covers exceptions
        /// raised while reading the configuration itself.
        /// </summary>
        private bool IsRadioCentral()
        {
            bool isRadioCentral;
            try
            {
                bool.TryParse(System.Configuration.ConfigurationManager.AppSettings.Get("RadioCentral"), out isRadioCentral);
            }
            catch (Exception)
            {
                isRadioCentral = false;
            }
            return isRadioCentral;
        }
        #endregion

        #region Static Instance Getter

        /// <summary>
        /// Gets the singleton instance for the cotext of the desired PAC.
        /// </summary>
        /// <param name="pac">The PAC to support</param>
        /// <returns></returns>
        public static AppLanguage GetInstance(PACIdentifier pac)
        {
            // The first call's pac fixes the instance, and later calls return the same object
            // whatever pac they pass.
            if (instance == null)
            {
                instance = new AppLanguage(pac);
            }

            return instance;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the application language, building on previously loaded configuration
        /// and localization settings.
        /// </summary>
        public void SetAppLanguage()
        {
            // Resolves DefaultRMCLanguage into a culture and applies it to new and current
            // threads, to the resource classes and to WPF language metadata. Any exception is
            // swallowed by the outer catch.
            try
            {

                string cultureName = string.Empty;

                // A null or empty default falls back to the main assembly culture, "en".
                if (!string.IsNullOrEmpty(DefaultRMCLanguage))
                {
                    cultureName = DefaultRMCLanguage;
                }
                else
                {
                    cultureName = MainAssemblyCulture;
                }

                CultureInfo customCulture = null;
                try
                {
                    // Some neutral names are widened to a specific culture: "es" becomes "es-MX",
                    // and "ar" becomes "ar-KW" with digit substitution turned off. "zh-TW" is
                    // built from a numeric culture identifier instead of its name.
                    if (cultureName == "zh-TW")
                    {
                        customCulture = new CultureInfo(197636);
                    }
                    else if (cultureName == "es")
                    {
                        customCulture = new CultureInfo(cultureName + "-MX");
                    }
                    else if (cultureName == "ar")
                    {
                        customCulture = new CultureInfo(cultureName + "-KW");
                        customCulture.NumberFormat.DigitSubstitution = DigitShapes.None;
                    }
                    else
                    {
                        // Any other name is used as is; if it is unknown, the catch below falls
                        // back to "en".
                        customCulture = new CultureInfo(cultureName);
                    }
                }
                catch (CultureNotFoundException)
                {
                    //Use the main assembly culture as default culture
                    customCulture = new CultureInfo(MainAssemblyCulture);
                }

                // The process defaults affect threads that have no culture of their own, while the
                // current thread is already running and has to be set directly.
                CultureInfo.DefaultThreadCurrentCulture = customCulture;
                CultureInfo.DefaultThreadCurrentUICulture = customCulture;

                Thread.CurrentThread.CurrentCulture = customCulture;
                Thread.CurrentThread.CurrentUICulture = customCulture;

                //Update the resource management
                // Set the Culture to show the localized message box
                RadioCommonCoreResource.Culture = customCulture;

                // Moves the RF resource classes to the same culture as the core resources set just
                // above.
                SetRFResourceCulture(customCulture);

                //Set XmlLanguage at runtime
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(TextElement),
                    new FrameworkPropertyMetadata(
                        System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

                // OverrideMetadata throws when a type's metadata has already been overridden, so a
                // second call to this method stops at the first override and lands in the outer
                // catch. By then the cultures above have already been applied. Each override reads
                // CurrentCulture, so it must run after the thread culture is set.
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(DefinitionBase),
                    new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(FixedDocument),
                    new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(FixedDocumentSequence),
                    new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(FlowDocument),
                    new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(TableColumn),
                    new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

                // Gives every FrameworkElement the chosen language as its default, which WPF uses
                // for culture-aware formatting in bindings.
                FrameworkElement.LanguageProperty.OverrideMetadata(
                    typeof(FrameworkElement),
                    new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
            }
            catch
            {
                //Some control might not support Xmllanguage. The exception will be swallowed though.
            }
        }
        /// <summary>
        /// Sets the same culture on the general, ASTRO and PCR RF resource classes and their error
        /// resource classes.
        /// </summary>
        private void SetRFResourceCulture(CultureInfo ci)
        {
               RFResources.Culture = ci ;
               RFErrorResources.Culture = ci;

               ASTRORFResources.Culture = ci;
               ASTRORFErrorResources.Culture = ci;

               PCRRFResources.Culture = ci;
               PCRRFErrorResources.Culture = ci;

        }
        /// <summary>
        /// Saves the app language settings for the user, even in upgrade, via user.config.
        /// Stores the same information as in the public user config file.
        /// As a result, if user settings are lost during upgrade, we can swap in the app
        /// language settings from this file to cause a seamless experience.
        /// </summary>
        /// <param name="selectedLanguage"></param>
        public void SaveAppUserForUpgradeConfig(string selectedLanguage)
        {
            // Writes the chosen culture name into the shared XML file, creating the section, the
            // setting or the whole file when they are absent. Load and Save exceptions are not
            // caught here and reach the caller.
            string pathPublicUserData = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);


            string roamingUserDataFile = "";

            if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.OperationMode == OperationMode.CPS)
            {
                roamingUserDataFile = System.IO.Path.Combine(pathPublicUserData, (RuntimeInfo.CPSLite) ? CPSLiteProgramDataPath : CPSProgramDataPath);
            }
            else
            {
                roamingUserDataFile = System.IO.Path.Combine(pathPublicUserData, RMCProgramDataPath);
            }

            string nodePath = string.Empty;
            string userConfigNodePath = string.Empty;

            // The section is picked from RuntimeInfo.PACIdentifier here, whereas the read in
            // DetermineDefaultRMCLanguage uses PACForLanguage.
            PACIdentifier pac = RuntimeInfo.PACIdentifier;

            if(pac == PACIdentifier.ASTRO)
            {
                 nodePath = ASTROUserConfigNodePath;
                 userConfigNodePath = ASTROUserConfigNodeName;
            }
            else if (pac == PACIdentifier.PCR)
            {
                nodePath = PCRUserConfigNodePath;
                userConfigNodePath = PCRUserConfigNodeName;
            }
            else if (pac == PACIdentifier.TELTERA)
            {
                nodePath = TELTERAUserConfigNodePath;
                userConfigNodePath = TELTERAUserConfigNodeName;
            }
            

            // Save selected language in program data. This is so we can restore the setting if the app is upgraded but user settings are loss
            if (System.IO.File.Exists(roamingUserDataFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(roamingUserDataFile);
                // Same XPath as the read, so an existing value is updated in place rather than
                // duplicated.
                XmlNode node = doc.SelectSingleNode(nodePath + @"/setting[@name='" + _settingNodeName + @"']/value");
                if (node == null)
                {
                    XmlElement settingElement;
                    // When the product line's section is missing, it is created under
                    // configuration/userSettings and then selected again, so that the setting can
                    // be appended to it.
                    XmlNode root = doc.SelectSingleNode(nodePath);
                    if (root == null)
                    {
                        XmlNode userSettings = doc.SelectSingleNode(Configuration + '/' + UserSettings);
                        XmlElement ConfigElement = doc.CreateElement(userConfigNodePath);
                        userSettings.AppendChild(ConfigElement);
                        root = doc.SelectSingleNode(nodePath);
                    }

                    // The new element has the shape that the read path's XPath expects: a setting
                    // element with name and serializeAs="String" attributes and a value child.
                    settingElement = doc.CreateElement(Setting);
                    settingElement.SetAttribute(SettingNodeNameTag, _settingNodeName);
                    settingElement.SetAttribute(SerializeAs, "String");

                    XmlElement SettingValue = doc.CreateElement(SettingNodeValueTag);
                    SettingValue.InnerText = selectedLanguage;
                    settingElement.AppendChild(SettingValue);
                    root.AppendChild(settingElement);

                }
                else
                {
                    node.InnerText = selectedLanguage;
                }

                doc.Save(roamingUserDataFile);
            }
            else
            {
                //Create the File 
                XmlDocument doc = new XmlDocument();
                // With no file yet, the full tree configuration, userSettings, section, setting
                // and value is built from scratch.
                XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(declaration);
                XmlNode rootNode = doc.CreateElement(Configuration);
                XmlElement userSettingsNode = doc.CreateElement(UserSettings);
                XmlElement settingsSectionNode = doc.CreateElement(userConfigNodePath);
                XmlElement SettingNode = doc.CreateElement(Setting);
                SettingNode.SetAttribute(SettingNodeNameTag, _settingNodeName);
                SettingNode.SetAttribute(SerializeAs, "String");
                XmlElement SettingValueNode = doc.CreateElement(SettingNodeValueTag);
                SettingValueNode.InnerText = selectedLanguage;
                SettingNode.AppendChild(SettingValueNode);
                settingsSectionNode.AppendChild(SettingNode);
                userSettingsNode.AppendChild(settingsSectionNode);
                rootNode.AppendChild(userSettingsNode);
                doc.AppendChild(rootNode);
                doc.Save(roamingUserDataFile);

            }
        }
        #endregion
        #region Public Fields
        /// <summary>
        /// This is the culture used for the main assembilies of the project.
        /// </summary>
        public static readonly string MainAssemblyCulture = "en";
        #endregion

        #region Public Properties

        /// <summary>
        /// It is settable after construction, but changing it does not rebuild the language list or
        /// reread the default.
        /// </summary>
        public PACIdentifier PACForLanguage { get; set; }

        /// <summary>
        /// Gets the count of languages currently defined for the application.
        /// </summary>
        public int Count
        {
            get
            {
                return localizedLanguages.Count;
            }
        }

        /// <summary>
        /// Indexer for retrieving a specific language by its display name.
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        public string this[string culture]
        {
            get
            {
                string langName = string.Empty;
                // When the display name is not found, TryGetValue sets langName to null, so the
                // indexer returns null rather than an empty string.
                if (localizedLanguages.TryGetValue(culture, out langName) == true)
                {
                    langName = localizedLanguages[culture];
                }
                return langName;
            }
        }

        /// <summary>
        /// Returns whether the specified language is one of
        /// the available languages.
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public bool IsLanguageAvailable(string language )
        {
            //localizedLanguages use the display name as the key, so we 
            //can't use it directly. Query the values instead
            bool isInLanguages = false;
            // The match is against culture names such as "fr", not display names, and uses ordinal
            // string equality.
            if (localizedLanguages.ContainsValue(language))
            {
                isInLanguages = true;
            }

            return isInLanguages;
        }

        /// <summary>
        /// Returns the available languages available for display in RMC.
        /// </summary>
        /// <returns></returns>
        public string[] AdditionalRMCLanguages()
        {
            // Returns the culture names, such as "fr".
            List<string> languages = new List<string>(localizedLanguages.Values);
            return languages.ToArray();
        }

        public string[] AdditionalRMCLanguagesDisplayNames()
        {
            // Returns the display names that the dictionary uses as keys, including any appended
            // direction mark.
            List<string> languages = new List<string>(localizedLanguages.Keys);
            return languages.ToArray();
        }

        /// <summary>
        /// Returns the language that the RMC is currently in
        /// </summary>
        public string DefaultRMCLanguage { get; private set; }

        #endregion

        //Support foreach
        IEnumerator IEnumerable.GetEnumerator()
        {
            return localizedLanguages.GetEnumerator();
        }

        //Singleton instace
        private static AppLanguage instance = null;
    }
}
