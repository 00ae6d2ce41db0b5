using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using Xunit;

public class StringDictionaryTests
{
    /// <summary>
    /// The wizard's start reads /BootstrapperApp;component/Resources/English.xaml as WPF finds a
    /// pack URI's part: in the named assembly's "BootstrapperApp.g" resources under the part's
    /// lower-cased path. The dictionary holds the page names (LM_ and each page id) and the strings
    /// the pages read, each language's dictionary holds the same keys, and LocalizationManager's
    /// strings are in the assembly too.
    /// </summary>
    [Fact]
    public void WizardStartFindsItsStringDictionaries()
    {
        var assembly = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "BootstrapperApp.dll"));
        var resources = new ResourceManager("BootstrapperApp.g", assembly);
        List<string> Keys(string language)
        {
            using var stream = resources.GetStream($"resources/{language}.xaml");
            var dictionary = XDocument.Load(stream).Root;
            Assert.Equal("ResourceDictionary", dictionary.Name.LocalName);
            return dictionary.Elements().Select(e => (string)e.Attribute(XName.Get("Key", "http://schemas.microsoft.com/winfx/2006/xaml"))).ToList();
        }

        var english = Keys("english");
        Assert.Contains("IDS_NEXT_BUTTON", english);
        foreach (var page in Enum.GetNames(assembly.GetType("BootstrapperApp.Model.PageId")))
            Assert.Contains($"LM_{page.ToUpper()}", english);
        foreach (var language in new[] { "polish", "portuguese", "chinese", "russian", "french", "spanish", "german", "italian", "turkish", "ukrainian" })
            Assert.Equal(english, Keys(language));
        Assert.NotEmpty(new ResourceManager("BootstrapperApp.Resources.Resources", assembly).GetString("IDS_NEWER_VERSION_INSTALLED"));
    }
}
