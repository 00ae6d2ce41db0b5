using System.Resources;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Xunit;

public class ShellStylesTests
{
    /// <summary>
    /// The shell (088 CpsMainView) merges /Pritatro.CommonCPS.RadioManagement.Controls;component/Styles.xaml
    /// before it builds its views, and every set page (RMSetEditor) .../UserControls/SetEditorInnerStyles.xaml;
    /// WPF finds each part, lower-cased and compiled to BAML, in the assembly's ".g" resources, or the
    /// constructor throws (the shell's, and the program does not open).
    /// </summary>
    [Theory]
    [InlineData("styles.baml")]
    [InlineData("usercontrols/seteditorinnerstyles.baml")]
    public void StylesStandWhereTheirPackUrisNameThem(string part)
    {
        var resources = new ResourceManager("Pritatro.CommonCPS.RadioManagement.Controls.g", typeof(DecimalComparer).Assembly);
        using (var styles = resources.GetStream(part))
            Assert.NotNull(styles);
    }
}
