/*
 * Checks that EditorsSettings.GetActiveCulture prefers the culture set on
 * EditorsSettings.CurrentCulture, falls back to the thread's culture when that is null, and leaves
 * both restored afterwards.
 */
using System.Globalization;
using System.Threading;
using DevComponents.WpfEditors;
using Xunit;

namespace Tests
{
    public class EditorsSettingsTests
    {
        [Fact]
        public void EditorsUseTheSetCultureElseTheThreadCulture()
        {
            CultureInfo threadCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                EditorsSettings.CurrentCulture = null;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                Assert.Equal("fr-FR", EditorsSettings.GetActiveCulture().Name);

                EditorsSettings.CurrentCulture = new CultureInfo("de-DE");
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // de-DE writes decimals with a comma and en-US with a period, so a comma shows
                // that the set culture beat the thread's.
                Assert.Equal(",", EditorsSettings.GetActiveCulture().NumberFormat.NumberDecimalSeparator);
            }
            finally
            {
                EditorsSettings.CurrentCulture = null;
                Thread.CurrentThread.CurrentCulture = threadCulture;
            }
        }
    }
}
