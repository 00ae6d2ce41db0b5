using System.Resources;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Xunit;

public class ShellStylesTests
{
    /// <summary>
    /// The shell (088 CpsMainView) merges /Pritatro.CommonCPS.RadioManagement.Controls;component/Styles.xaml
    /// before it builds its views; WPF finds that part, lower-cased and compiled to BAML, in the
    /// assembly's ".g" resources, or the shell's constructor throws and the program does not open.
    /// </summary>
    [Fact]
    public void ShellStylesStandWhereTheShellsPackUriNamesThem()
    {
        var resources = new ResourceManager("Pritatro.CommonCPS.RadioManagement.Controls.g", typeof(DecimalComparer).Assembly);
        using (var styles = resources.GetStream("styles.baml"))
            Assert.NotNull(styles);
    }
}
