using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Xunit;

namespace Tests
{
    /// <summary>Help (menu, F1) opens the page that the local service finds for the program's language.</summary>
    public class HelpTests
    {
        [Fact]
        public void OnAnEnUsMachineTheStartsLanguageFindsTheShippedEnglishHomePage()
        {
            var machineCulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                // What CpsBootstrapper's constructor sets before the shell. Mono can't compile
                // SetAppLanguage (its WPF part), so the thread takes the culture that it sets: the
                // user's saved language, here none, else the program's own.
                RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
                RuntimeInfo.OperationMode = OperationMode.MainApp;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppLanguage.GetInstance(PACIdentifier.PCR).DefaultRMCLanguage);

                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", "MOTOTRBO", "en", "index.html"),
                    LocalServiceProxy.GetInstance().LocalService.GetHelpFilePath());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = machineCulture;
            }
        }
    }
}
