/*
 * Abstract WPF view model that turns a radio's stored configuration into HTML reports shown in a
 * CefSharp browser. On navigation to the view it reads the radio ID and serial number and calls
 * LoadDetails, which fetches the configuration, builds an XML configuration document and, on a
 * second thread, builds the list of report types for the radio's product family. GenerateReport
 * runs the chosen XSL file against that document, writes the HTML to a temp file and caches the
 * path by report name. HtmlSource then drives whether print, save and refresh are enabled.
 * Navigating away deletes the cached files, and SetOperationModeDependencies must set the static
 * report folder and application name before any transform runs.
 */
using CefSharp.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using RFResourceRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// The base view model for the reports.
    /// </summary>
    public abstract class ReportViewModelBase : ViewModelBase
    {
        /// <summary>
        /// The reports directory.
        /// </summary>
        protected static string reportDir;

        /// <summary>
        /// The application name.
        /// </summary>
        protected static string appName;

        /// <summary>
        /// The logger.
        /// </summary>
        protected static ILog logger;

        static readonly Guid SID_SWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");

        /// <summary>
        /// The ID of a radio.
        /// </summary>
        protected string RadioId;

        /// <summary>
        /// Serial number of a radio.
        /// </summary>
        protected string serialNumber;

        /// <summary>
        /// The html source.
        /// </summary>
        protected string htmlSource;

        /// <summary>
        /// The reports XML.
        /// </summary>
        protected XmlDocument reportsXml;

        /// <summary>
        /// The config document.
        /// </summary>
        protected XmlDocument configDoc;

        /// <summary>
        /// The reports selection.
        /// </summary>
        protected CollectionView reportTypeSelections;

        /// <summary>
        /// The report type.
        /// </summary>
        protected ReportType reportType;

        /// <summary>
        /// Count of Rows
        /// </summary>
        private int rowCount;

        /// <summary>
        /// Report folder name chosen by GetReportTypes from the product family. It is assigned on
        /// the loader thread, and GenerateReportHTML works out its own local copy instead of
        /// reading this one.
        /// </summary>
        protected string subfolder;
        /// <summary>
        /// Set by GetReportTypes during LoadDetails and passed by GenerateReport into
        /// GenerateReportHTML, so a report can only be built after a load has got that far.
        /// </summary>
        protected ProductFamily productfamily;

        /// <summary>
        /// Folder names under the report directory. Each ReportType path starts with one of them,
        /// e.g. ASTRO + "/CustomerHandout.xsl", and GenerateReportHTML uses the same folder to find
        /// report images.
        /// </summary>
        protected const string ASTRO = "APX";
        protected const string PCR = "MOTOTRBO";
        /// <summary>
        /// Report directory names picked by SetOperationModeDependencies, one per operation mode,
        /// and stored in the static reportDir.
        /// </summary>
        protected const string RMCReports = "RMCReports";
        protected const string CPS2Reports = "reports";
        /// <summary>
        /// The cache for html.
        /// </summary>
        protected Dictionary<string, string> htmlCache;

        /// <summary>
        /// The operation info
        /// </summary>
        protected OperationInfo _operationInfo;
        /// <summary>
        /// The measurer
        /// </summary>
        protected IPerformanceMeasurer _measurer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewModelBase"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="logger">The logger.</param>
        [ImportingConstructor]
        public ReportViewModelBase(IEventAggregator eventAggregator, ILog logger)
            : base(eventAggregator, logger)
        {
            // Maps a report name to the temp HTML file made for it. A repeated request for the
            // same name reuses that file, and ClearReports deletes every file listed here.
            this.htmlCache = new Dictionary<string, string>();

            // Print, save and refresh are enabled only while HtmlSource holds a non-empty path,
            // and print also needs a browser as its parameter. Generate has no guard because it
            // receives the ReportType to build.
            this.PrintReportCommand = new DelegateCommand<ChromiumWebBrowser>(this.PrintReport, this.IsReportAvailable);
            this.SaveReportCommand = new DelegateCommand(this.SaveReport, this.IsReportAvailable);
            this.GenerateReportCommand = new DelegateCommand<object>(this.GenerateReport);
            this.RefreshCommand = new DelegateCommand(this.Refresh, this.IsReportAvailable);

            // Load the reports configuration file
            using (System.IO.Stream reportsXmlFile = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Pritatro.CommonCPS.RadioManagement.Infrastructure.reports.xml"))
            {
                // The embedded reports.xml is loaded once per instance. Every transform receives
                // it as sResXml, and GenerateReportHTML rewrites MODEL name attributes in this
                // in-memory copy.
                this.reportsXml = new XmlDocument();
                this.reportsXml.Load(reportsXmlFile);
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the HTML source.
        /// </summary>
        /// <value>
        /// The HTML source.
        /// </value>
        public string HtmlSource
        {
            get
            {
                return this.htmlSource;
            }

            set
            {
                // The value is a temp file path, not markup. Setting the same cached path again
                // raises no notifications.
                if (value != this.htmlSource)
                {
                    this.htmlSource = value;
                    RaisePropertyChanged("HtmlSource");
                    // Refresh is notified here as well, so its enabled state follows
                    // HtmlSource.
                    this.PrintReportCommand.RaiseCanExecuteChanged();
                    this.SaveReportCommand.RaiseCanExecuteChanged();
                    this.RefreshCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets the report type selections.
        /// </summary>
        /// <value>
        /// The report type selections.
        /// </value>
        public CollectionView ReportTypeSelections
        {
            get
            {
                return this.reportTypeSelections;
            }

            // Only LoadDetails and ClearReports replace this, each time with a new CollectionView
            // rather than by changing the old one.
            private set
            {
                if (value != this.reportTypeSelections)
                {
                    this.reportTypeSelections = value;
                    RaisePropertyChanged("ReportTypeSelections");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the report.
        /// </summary>
        /// <value>
        /// The type of the report.
        /// </value>
        public ReportType ReportType
        {
            get
            {
                return this.reportType;
            }

            set
            {
                if (value != this.reportType)
                {
                    this.reportType = value;
                    RaisePropertyChanged("ReportType");
                }
            }
        }
        #endregion

        #region DelegateCommand Properties
        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>
        /// The refresh command.
        /// </value>
        public DelegateCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Gets the save report command.
        /// </summary>
        /// <value>
        /// The save report command.
        /// </value>
        public DelegateCommand SaveReportCommand { get; private set; }

        /// <summary>
        /// Gets the print report command.
        /// </summary>
        /// <value>
        /// The print report command.
        /// </value>
        public DelegateCommand<ChromiumWebBrowser> PrintReportCommand { get; private set; }

        /// <summary>
        /// Gets the generate report command.
        /// </summary>
        /// <value>
        /// The generate report command.
        /// </value>
        public DelegateCommand<object> GenerateReportCommand { get; private set; }
        #endregion

        #region Command Handler

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        private void Refresh()
        {
            // Reloads the configuration and report types but leaves htmlCache untouched, so
            // reports already generated are served from the cache again. LoadDetails catches its
            // own exceptions, so Stop is reached.
            IPerformanceMeasurer measurer = PerformanceMeasure.StartNew(new OperationInfo(OperationType.Automatic, "Refresh Reports"), null);
            this.LoadDetails();
            measurer.Stop();
        }

        /// <summary>
        /// Prints the report.
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        private void PrintReport(ChromiumWebBrowser webBrowser)
        {
            // IsLoaded is the WPF loaded flag. If the browser is missing or not loaded, the
            // command does nothing and reports no error.
            if (webBrowser == null || !webBrowser.IsLoaded)
            {
                return;
            }

            // Printing goes through the page's own print dialog, started by script.
            // ExecuteScriptAsync does not wait for the dialog.
            webBrowser.ExecuteScriptAsync("window.print();");
        }

        /// <summary>
        /// Saves the report.
        /// </summary>
        private void SaveReport()
        {
            // HtmlSource is the path of the temp HTML file that GenerateReport wrote as UTF-8. The
            // file is decoded with the same encoding, converted to MHTML, and written to the
            // chosen location.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = RFResources.REPORT_SAVE_FILTER_MHT;
            if (saveFileDialog.ShowDialog() == true)
            {
                var text = File.ReadAllBytes(this.HtmlSource);
                var ascii = Encoding.UTF8.GetString(text);
                byte[] outputBuffer = MailMHTMLHelper.GetMHTML(ascii, true);

                // FileMode.Create truncates an existing file picked in the dialog rather than
                // appending to it.
                using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(outputBuffer, 0, outputBuffer.Length);
                }
            }
        }

        /// <summary>
        /// Determines whether [is report available] [the specified web browser].
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        /// <returns>
        /// true if [is report available] [the specified web browser]; otherwise, false.
        /// </returns>
        private bool IsReportAvailable(ChromiumWebBrowser webBrowser)
        {
            // CanExecute for the print command: a null browser parameter disables printing even
            // when a report exists.
            if (webBrowser != null && this.IsReportAvailable() == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance is report available.
        /// </summary>
        /// <returns>
        /// true if this instance is report available; otherwise, false.
        /// </returns>
        private bool IsReportAvailable()
        {
            // CanExecute for save and refresh: true once GenerateReport has set a temp file path,
            // false again after ClearReports sets null.
            if (string.IsNullOrEmpty(this.htmlSource))
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Loads the radio configuration and initalizes report selections.
        /// </summary>
        protected void LoadDetails()
        {
            // Cleared first so that if loading fails, GenerateReport finds null and returns
            // without producing a report.
            this.configDoc = null;
            KeyValuePair<Radio, Configuration> radioDetails = new KeyValuePair<Radio, Configuration>(null, null);
            try
            {
                Logger.WriteEventEntry("Reports: Get radio details", LoggingLevel.Medium);
                // Returns the radio entity (Key) and its configuration (Value) together. Both the
                // report-type thread and BuildConfigReportDocument read this pair.
                radioDetails = this.ServiceProxy.ConfigEditorService.LoadConfigurationWithDefaultSetByRadioId(this.RadioId);

                Logger.WriteEventEntry("Reports: Load report types", LoggingLevel.Medium);
                List<ReportType> reportTypes = null;
                Exception reportTypesError = null;
                // Report types are built on a second thread while BuildConfigReportDocument runs
                // on this one. Both only read radioDetails. An exception thrown on this thread is
                // kept and rethrown after Join, so the handlers below receive it.
                Thread rptTypesThread = new Thread(delegate ()
                {
                    try
                    {
                        reportTypes = this.GetReportTypes(radioDetails);
                    }
                    catch (Exception threadEx)
                    {
                        reportTypesError = threadEx;
                    }
                });

                rptTypesThread.Start();

                Logger.WriteEventEntry("Reports: Build Configuration", LoggingLevel.Medium);
                // Runs on this thread while rptTypesThread computes report types; the thread also
                // sets the productfamily and subfolder fields.
                this.configDoc = ConfigEditorServiceFactory.Instance.BuildConfigReportDocument(radioDetails);

                // Join must come before reportTypes is read. It also makes the productfamily field
                // set by the thread visible to later GenerateReport calls.
                rptTypesThread.Join();
                if (reportTypesError != null)
                {
                    throw reportTypesError;
                }

                // Selections are shown sorted by display name.
                this.ReportTypeSelections = new CollectionView(reportTypes.OrderBy(o => o.Name).ToList());
                Logger.WriteEventEntry("Reports: Configuration created", LoggingLevel.Medium);
            }
            catch (CommonException cEx)
            {
                // Errors are logged and handed to ExceptionHandler rather than propagated. On
                // failure ReportTypeSelections keeps its previous value, and configDoc is non-null
                // only if BuildConfigReportDocument finished.
                Logger.WriteEventEntry(cEx, LoggingLevel.Error);
                ExceptionHandler.Receive(cEx);
            }
            catch (Exception ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Error);
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Gets the report types.
        /// </summary>
        /// <param name="radioDetails">The radio details.</param>
        /// <returns>A list of report templates to display.</returns>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        private List<ReportType> GetReportTypes(KeyValuePair<Radio, Configuration> radioDetails)
        {
            // Runs on the loader thread started by LoadDetails. Its exceptions are caught there
            // and rethrown after Join.
            Radio radio = radioDetails.Key;

            Configuration cfg = radioDetails.Value;
            var reportTypes = new List<ReportType>();

            var processorDir = AppDomain.CurrentDomain.BaseDirectory;
            productfamily = (ProductFamily)radio.ProductFamily.Value;

            // A family outside both groups throws NotSupportedException here, before the branches
            // below run.
            subfolder = GetSubFolderByProductFamily(productfamily);

            if (productfamily.ApxOrAmp())
            {
                subfolder = ASTRO;

                // The radio type of the APXRadio decides which handouts are offered.
                APXRadio apxRadio = radio as APXRadio;

                // CANTEEN radios get a single handout; AMP uses its own stylesheet and every other
                // family in this group uses CustomerHandout.xsl.
                if (apxRadio.APXRadioType == APXRadioType.CANTEEN)
                {
                    if (productfamily == ProductFamily.AMP)
                    {
                        reportTypes.Add(new ReportType(RFResources.Radio_Handout, subfolder + "/CustomerHandout_AMP.xsl"));

                    }
                    else
                    {
                        reportTypes.Add(new ReportType(RFResources.Radio_Handout, subfolder + "/CustomerHandout.xsl"));

                    }
                }
                else if (apxRadio.APXRadioType == APXRadioType.CONTROLHEAD)
                {
                     // First throws if no category is named MobileControl. Each of the five enable
                     // flags in its first set adds one handout, so the list holds zero to five
                     // entries. For example, with only O2 and O7 checked it holds two.
                     var mcfg = cfg.TopSetCategories.First(x => x.Name == "MobileControl");
                     if ((mcfg.Sets[0].Fields["CntrlHeadO2Enable_A1002"] as BoolField).IsChecked)
                     {
                    reportTypes.Add(new ReportType(RFResources.Radio_Handout_O2, subfolder + "/O2CustomerHandout.xsl"));
                     }
                    if ((mcfg.Sets[0].Fields["CntrlHeadO3Enable_A1003"] as BoolField).IsChecked)
                    {
                    reportTypes.Add(new ReportType(RFResources.Radio_Handout_O3, subfolder + "/O3CustomerHandout.xsl"));
                    }
                    if ((mcfg.Sets[0].Fields["CntrlHeadO5Enable_A1005"] as BoolField).IsChecked)
                    {
                    reportTypes.Add(new ReportType(RFResources.Radio_Handout_O5, subfolder + "/O5CustomerHandout.xsl"));
                    }
                    if ((mcfg.Sets[0].Fields["CntrlHeadO7Enable_A1007"] as BoolField).IsChecked)
                    {
                    reportTypes.Add(new ReportType(RFResources.Radio_Handout_O7, subfolder + "/O7CustomerHandout.xsl"));
                    }
                    if ((mcfg.Sets[0].Fields["CntrlHeadO9Enable_A1009"] as BoolField).IsChecked)
                    {
                    reportTypes.Add(new ReportType(RFResources.Radio_Handout_O9, subfolder + "/O9CustomerHandout.xsl"));
                    }
                }
                else
                {
                    // Any other APX radio type throws ArgumentException, which LoadDetails
                    // receives after Join.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "APXRadioType not defined {0}", apxRadio?.APXRadioType));
                 

                }
            }
            else if (productfamily == ProductFamily.PCR ||
                    productfamily == ProductFamily.MOTOTRBO ||
                    productfamily == ProductFamily.M2 ||
                    productfamily == ProductFamily.DPM2000 ||
                    productfamily == ProductFamily.OEM_PCR ||
                    productfamily == ProductFamily.LIGHTBACON ||
                    productfamily == ProductFamily.MOTOTRBO_I)
            {
                // Every family in this group gets the same two report types.
                subfolder = PCR;
                reportTypes.Add(new ReportType(RFResources.CUSTOMER_HANDOUT, subfolder + "/CustomerHandout.xsl"));
                reportTypes.Add(new ReportType(RFResources.PERSONALITIES_SUMMARY, subfolder + "/PersonalitiesSummary.xsl"));
            }
            else if (productfamily == ProductFamily.APX_SPORT)
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "ProductFamily not supported {0}", productfamily));
            }
            else
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "ProductFamily not defined {0}", productfamily));
            }

            return reportTypes;
        }

        /// <summary>
        /// Uses the same family grouping as GetReportTypes but ignores the radio type.
        /// GenerateReportHTML calls it to locate the images folder.
        /// </summary>
        private string GetSubFolderByProductFamily(ProductFamily productfamily)
        {
            string subfolder = string.Empty;
            if (productfamily.ApxOrAmp())
            {
                subfolder = ASTRO;
            }
            else if (productfamily == ProductFamily.PCR ||
                    productfamily == ProductFamily.MOTOTRBO ||
                    productfamily == ProductFamily.M2 ||
                    productfamily == ProductFamily.DPM2000 ||
                    productfamily == ProductFamily.OEM_PCR ||
                    productfamily == ProductFamily.LIGHTBACON ||
                    productfamily == ProductFamily.MOTOTRBO_I)
            {
                subfolder = PCR;
            }
            else
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "ProductFamily not defined {0}", productfamily));
            }
            return subfolder;
        }

        /// <summary>
        /// Determines whether [is console] [the specified configuration].
        /// </summary>
        /// <returns>true if consolette is supported otherwise false</returns>
        private bool IsConsolette()
        {
            // Reads the model number from configDoc. Any exception, including one from a null
            // configDoc, results in false.
            try
            {
                XmlNode modelNode = configDoc.SelectSingleNode("/configuration/RADIO_INFO/SET/RadInfoGeneralModelNumber_A8539");
                if ((modelNode != null) && (modelNode.InnerText != null) &&
                    modelNode.InnerText.StartsWith("L", StringComparison.Ordinal))
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is APX900] [the specified configuration].
        /// </summary>
        /// <returns>true if the radio is APX900 else false</returns>
        private bool IsAPX900()
        {
            try
            {
                // Same lookup as IsConsolette, but true only for model numbers beginning with
                // "H92".
                XmlNode modelNode = configDoc.SelectSingleNode("/configuration/RADIO_INFO/SET/RadInfoGeneralModelNumber_A8539");
                if ((modelNode != null) && (modelNode.InnerText != null) &&
                    modelNode.InnerText.StartsWith("H92", StringComparison.Ordinal))
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// True when the model number in configDoc begins with "H45" or "H55". Errors are
        /// swallowed, giving false.
        /// </summary>
        private bool IsAPXNEXT()
        {
            try
            {
                XmlNode modelNode = configDoc.SelectSingleNode("/configuration/RADIO_INFO/SET/RadInfoGeneralModelNumber_A8539");
                if (modelNode != null && modelNode.InnerText != null)
                {
                    if (modelNode.InnerText.StartsWith("H45", StringComparison.Ordinal) ||
                        modelNode.InnerText.StartsWith("H55", StringComparison.Ordinal))
                    {
                        return true;
                    }

                }
            }
            catch
            {  
            }

            return false;
        }

        /// <summary>
        /// Generates the report.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void GenerateReport(object parameter)
        {
            try
            {
                // _operationInfo is replaced on every call so that LogExceptionInfo marks the
                // current operation as failed.
                this._operationInfo = new OperationInfo(OperationType.Automatic, "CPS Report Start");
                using (PerformanceMeasure.StartNewAutomatic(this._operationInfo.Success(string.Empty, string.Empty), null))
                {
                    Logger.WriteEventEntry("Reports: Generate report", LoggingLevel.Medium);

                    // A parameter that is not a ReportType gives null here. report.Name then
                    // throws NullReferenceException, which the general catch below handles.
                    ReportType report = parameter as ReportType;

                    // A cache hit skips the transform and file write, and only points HtmlSource
                    // back at the earlier file.
                    if (this.htmlCache.ContainsKey(report.Name))
                    {
                        HtmlSource = this.htmlCache[report.Name];
                        Logger.WriteEventEntry("Reports: Report contents loaded", LoggingLevel.Medium);
                        return;
                    }

                    // A null configDoc means LoadDetails failed or has not run. The method returns
                    // silently and HtmlSource stays as it was.
                    if (this.configDoc == null)
                    {
                        return;
                    }
                    this._operationInfo.AddOrUpdateParameter("ReportType", report.Name);

                    string reportHtml = this.GenerateReportHTML(this.configDoc, report.Name, report.Path, this.productfamily);
                    // Encoded as UTF-8, matching the decoding in SaveReport.
                    byte[] reportBytes = Encoding.UTF8.GetBytes(reportHtml);

                    // A fresh temp file name with its extension replaced by .html; that new path
                    // is created by the FileStream below.
                    string reportFile = Path.ChangeExtension(Path.GetTempFileName(), ".html");
                    using (FileStream fileStream = new FileStream(reportFile, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        fileStream.Write(reportBytes, 0, reportBytes.Length);
                    }

                    // Setting HtmlSource notifies the view and re-evaluates the print, save and
                    // refresh commands before the path is cached.
                    HtmlSource = reportFile;
                    // Add would throw on a duplicate key. The ContainsKey check at the start of
                    // this method rules that out for calls on the same thread.
                    this.htmlCache.Add(report.Name, HtmlSource);
                }
                Logger.WriteEventEntry("Reports: Report contents created", LoggingLevel.Medium);
            }
            catch (CommonException cEx)
            {
                LogExceptionInfo(cEx);
                ExceptionHandler.Receive(cEx);
            }
            catch (Exception ex)
            {
                LogExceptionInfo(ex);
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Logs the exception information.
        /// </summary>
        /// <param name="ex">The ex.</param>
        private void LogExceptionInfo(Exception ex)
        {
            // Marks the operation created at the start of GenerateReport as failed, as well as
            // logging the exception.
            Logger.WriteEventEntry(ex, LoggingLevel.Error);
            _operationInfo.Fail(ex);
        }

        /// <summary>
        /// Clears the reports.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected void ClearReports()
        {
            // Failures to delete are swallowed, so a file that cannot be removed stays on disk and
            // does not stop the others.
            foreach (string reportHtmlPath in this.htmlCache.Values)
            {
                if (File.Exists(reportHtmlPath))
                {
                    try
                    {
                        File.Delete(reportHtmlPath);
                    }
                    catch
                    {
                        // Ignore exceptions
                    }
                }
            }

            // The cache is emptied even for files that were not deleted.
            this.htmlCache.Clear();
            // A null source disables print, save and refresh through the HtmlSource setter.
            HtmlSource = null;
            // An empty view rather than null, so bindings still have a collection to show.
            this.ReportTypeSelections = new CollectionView(new List<ReportType>());
        }
        #region XML Generation

        /// <summary>
        /// Generates the report HTML.
        /// </summary>
        /// <param name="configDoc">The configuration document.</param>
        /// <param name="rptTypeName">Name of the report type.</param>
        /// <param name="rptTypePath">Name of the report path.</param>
        /// <param name="productFamily">The product family in string format.</param>
        /// <returns>
        /// A string containing the report in HTML format.
        /// </returns>
        public string GenerateReportHTML(XmlDocument configDoc, string rptTypeName, string rptTypePath, ProductFamily productFamily)
        {
            // Reset on every report. The stylesheet calls IncrementRowCount through the urn:GUIRes
            // extension object, so numbering restarts at 1.
            this.rowCount = 0;
            string outputHTML;

            // reportDir comes from SetOperationModeDependencies, and rptTypePath is relative, e.g.
            // ASTRO + "/CustomerHandout.xsl".
            string reportFile = Path.Combine(reportDir, rptTypePath);
            string subfolder = GetSubFolderByProductFamily(productFamily);

            // The true argument turns on XSLT debugging.
            XslCompiledTransform xslt = new XslCompiledTransform(true);
            xslt.Load(reportFile);

            // MODEL entries whose type is "0", "15" or "25" get a display name chosen from the
            // model number in configDoc. The change is written into reportsXml itself, so later
            // reports see it too.
            foreach (XmlElement model in this.reportsXml.SelectNodes("/REPORTS_RESOURCE/MODELS/MODEL").OfType<XmlElement>())
            {
                if (model.Attributes["type"] != null && model.Attributes["type"].Value == "0")
                {
                    if (IsConsolette())
                    {
                        model.Attributes["name"].Value = "APX Consolette";
                    }
                    else
                    {
                        model.Attributes["name"].Value = "APX 7500";
                    }
                }
                if (model.Attributes["type"] != null && model.Attributes["type"].Value == "15")
                {
                    if (IsConsolette())
                    {
                        model.Attributes["name"].Value = "APX Consolette";
                    }
                    else
                    {
                        model.Attributes["name"].Value = "APX 4500";
                    }
                }
                if (model.Attributes["type"] != null && model.Attributes["type"].Value == "25")
                {
                    if (IsAPX900())
                    {
                        model.Attributes["name"].Value = "APX 900";
                        // The loop stops at the first type "25" model, so any MODEL entries after
                        // it keep their current names.
                        break;
                    }
                    else
                    {
                        model.Attributes["name"].Value = "APX 1000 ";
                        break;
                    }
                }
            }

            // For matching model numbers, two copies of the first PORTABLEBUTTON child are added
            // to configDoc, which is the cached document used by later reports as well. One copy
            // has its name and feature fields set to "PTT Button", the other to "Wake Up Button".
            if (IsAPXNEXT())
            {
                XmlNode buttonElement = configDoc.SelectSingleNode("/configuration/PORTABLECONTROL/SET/PORTABLEBUTTON");

                // SelectSingleNode returns null when the path is absent, and FirstChild then
                // throws, which GenerateReport's catch handles.
                XmlNode buttonNode = buttonElement.FirstChild;

                // Clone copies the node and its children, so changing the copies leaves the
                // original button untouched.
                XmlNode pttButtonNode = buttonNode.Clone();
                XmlNode wakeUpButtonNode = buttonNode.Clone();

                SetReportButtonProperties(pttButtonNode, "PTT Button", "BtnPortableButtonName_A22558", "BtnGeneralConventionalFeature_A19544", "BtnTrunkingPortableButtonFeature_A19546");
                SetReportButtonProperties(wakeUpButtonNode, "Wake Up Button", "BtnPortableButtonName_A22558", "BtnGeneralConventionalFeature_A19544", "BtnTrunkingPortableButtonFeature_A19546");

                // With children A, B, C the result is A, B, PTT copy, C, wake-up copy. If only one
                // child exists, ChildNodes[1] is null and InsertAfter puts the copy first.
                buttonElement.InsertAfter(pttButtonNode, buttonElement.ChildNodes[1]);
                buttonElement.AppendChild(wakeUpButtonNode);
            }

            // A navigator over the resources XML, passed to the stylesheet as the node-set
            // parameter sResXml.
            XPathNavigator nav = this.reportsXml.DocumentElement.CreateNavigator();
            using (TextWriter writer = new StringWriter(CultureInfo.CurrentCulture))
            {
                XsltArgumentList xslArg = new XsltArgumentList();
                // Exposes this object to the stylesheet under urn:GUIRes, so it can call GetString
                // and IncrementRowCount.
                xslArg.AddExtensionObject("urn:GUIRes", this);
                xslArg.AddParam("sResXml", string.Empty, nav);
                // The trailing separator lets the stylesheet append image file names directly.
                string imageDir = Path.Combine(reportDir, subfolder, "Images\\");
                xslArg.AddParam("sImageDir", string.Empty, imageDir);
                xslArg.AddParam("sTitle", string.Empty, appName + " " + rptTypeName);
                // The right-to-left flag is always passed as false.
                xslArg.AddParam("bRTL", string.Empty, false);

                // The input is configDoc, which includes any button nodes added above.
                xslt.Transform(configDoc, xslArg, writer);

                outputHTML = writer.ToString();
            }
            return outputHTML;
        }

        /// <summary>
        /// Sets the report button properties.
        /// </summary>
        /// <param name="reportButton">The report button.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="properties">The properties.</param>
        private static void SetReportButtonProperties(XmlNode reportButton, string propertyValue, params string[] properties)
        {
            // Only direct children are checked. Each child whose name matches any listed property
            // has its text replaced by propertyValue.
            foreach (XmlNode cNode in reportButton.ChildNodes)
            {
                foreach (string t in properties)
                {
                    if (cNode.Name == t)
                    {
                        cNode.InnerText = propertyValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the resource string for the given id
        /// </summary>
        /// <param name="id">The id to fetch a string for.</param>
        /// <returns>A resource string.</returns>
        public string GetString(string id)
        {
            // Called from the stylesheet through urn:GUIRes to resolve resource IDs to display
            // strings.
            return PacResourceFactory.Instance().GetStringByResourceID(id, null);
        }

        #region IServiceProvider

        /// <summary>
        /// Class IServiceProvider.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("6d5140c1-7436-11ce-8034-00aa006009fa")]
        internal interface IServiceProvider
        {
            /// <summary>
            /// Queries the service.
            /// </summary>
            /// <param name="guidService">The unique identifier service.</param>
            /// <param name="riid">The riid.</param>
            /// <returns>System.Object.</returns>
            [return: MarshalAs(UnmanagedType.IUnknown)]
            object QueryService(ref Guid guidService, ref Guid riid);
        };
        #endregion

        #endregion
        /// <summary>
        /// Increments the row count.
        /// </summary>
        /// <returns>The incremented value</returns>
        public int IncrementRowCount()
        {
            // Pre-increment returns the new value, so after the reset in GenerateReportHTML the
            // first call returns 1.
            return ++this.rowCount;
        }
        
        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            //Adding source view details to avoid validation
            navigationContext.Parameters.Add("SourceView", ViewToNavigateOrLoad.ReportsView);
            // Deletes the temp files and empties the cache, so the next visit rebuilds each report
            // from fresh configuration.
            this.ClearReports();
        }
        
        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Set before the base call, so anything the base navigation does already sees the
            // reports view as active.
            RuntimeInfo.ActiveMainView = ViewToNavigateOrLoad.ReportsView;
            base.OnNavigatedTo(navigationContext);
            // RadioId must be set before LoadDetails, which passes it to the configuration
            // service.
            this.RadioId = navigationContext.Parameters["RadioID"];
            this.serialNumber = navigationContext.Parameters["SerialNumber"];
            Logger.WriteEventEntry("View Reports is invoked", LoggingLevel.Medium);
            // Runs synchronously during navigation, apart from the report-type thread it joins.
            this.LoadDetails();
            NavigationHelper.AppendInfoToNavigationPath(this.serialNumber + " " + Resources.RMC_Views_Reports);
        }

        /// <summary>
        /// Sets the operation mode dependencies.
        /// </summary>
        protected static void SetOperationModeDependencies()
        {
            // Modes other than RM and CPS leave reportDir and appName unchanged, which is null if
            // they were never set.
            if (RuntimeInfo.OperationMode == OperationMode.RM)
            {
                reportDir = RMCReports;
                appName = "RM";
            }
            else if (RuntimeInfo.OperationMode == OperationMode.CPS)
            {
                reportDir = CPS2Reports;
                appName = "CPS";
            }
        }
    }
}
