using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Xsl;
using Pritatro.CommonCPS.RadioManagement;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RFResourceRepository;
using Xunit;

namespace Tests
{
    public partial class RadioJobTests
    {
        /// <summary>The urn:GUIRes object that GenerateReportHTML hands the templates (itself).</summary>
        public sealed class ReportResources
        {
            private int _rows;

            public string GetString(string id) => Pritatro.CommonCPS.RadioManagement.CommonBase.PacResourceFactory.Instance().GetStringByResourceID(id, null);

            public int IncrementRowCount() => ++_rows;
        }

        /// <summary>
        /// Reports (Ctrl+P) of a read radio: the command asks for the reports window of the radio that
        /// the editor shows, the reports view model's load builds the report document of the editor's
        /// configuration, and each shipped template turns it into HTML with the radio's serial number,
        /// alias and the saved dealer text. The view model holds WPF types, which Mono can't load, so
        /// the transform runs here with the arguments that GenerateReportHTML passes.
        /// </summary>
        [Fact]
        public void AReadRadiosReportsHoldItsSerialNumberAliasAndDealerText()
        {
            Configuration read = Read("VR00000001");
            RuntimeInfo.ActiveDataContext = read;
            UserConfig.Settings.DealerInfoLeft = "Contoso Radio Shop";
            CpsReportsContext asked = null;
            Program.Value.GetEvent<ShowCpsReportsWindowRequestedEvent>().Subscribe(c => asked = c, keepSubscriberReferenceAlive: true);
            var summary = read.Radio.ToRadioSummary();
            summary.ConfigurationUuid = Guid.NewGuid();
            var radios = new List<RadioBase> { summary.ToUiModel() };
            ICommandImplementation reports = CommandHandlerFactory.GetCommandHandlerInstance().PrepareReportsCommand;

            Assert.True(reports.CanExecute(new object[] { radios }));
            reports.Execute(radios);

            Assert.Equal("VR00000001", asked.RadioBase.SerialNumber);
            var details = ConfigEditorServiceFactory.Instance.LoadConfigurationWithDefaultSetByRadioId(asked.RadioBase.ID.ToString());
            var document = ConfigEditorServiceFactory.Instance.BuildConfigReportDocument(details);
            foreach (var (report, name) in new[] { ("CustomerHandout", RFResources.CUSTOMER_HANDOUT), ("PersonalitiesSummary", RFResources.PERSONALITIES_SUMMARY) })
            {
                var template = new XslCompiledTransform(true);
                template.Load(Path.Combine("reports", "MOTOTRBO", report + ".xsl"));
                var arguments = new XsltArgumentList();
                arguments.AddExtensionObject("urn:GUIRes", new ReportResources());
                arguments.AddParam("sTitle", string.Empty, "CPS " + name);
                var html = new StringWriter();
                template.Transform(document, arguments, html);

                Assert.Contains("VR00000001", html.ToString());
                Assert.Contains("Unit 1", html.ToString());
                Assert.Contains("Contoso Radio Shop", html.ToString());
            }
        }
    }
}
