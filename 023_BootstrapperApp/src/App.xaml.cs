/*
 * Merges the English string dictionary into the application resources when the app is built, so
 * keyed lookups resolve, and keeps a static service provider that SetServiceProvider fills and the
 * main window reads while closing.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;

namespace BootstrapperApp;

public partial class App : Application
{
    public static IServiceProvider ServiceProvider { get; private set; }
    
    public App()
    {        
        var languageDictionaryUri = new Uri("/BootstrapperApp;component/Resources/English.xaml", UriKind.RelativeOrAbsolute);
        var languageDictionaryStream = GetResourceStream(languageDictionaryUri).Stream;
        var languageDictionary = (ResourceDictionary)new XamlReader().LoadAsync(languageDictionaryStream);
        Current.Resources.MergedDictionaries.Add(languageDictionary);
    }
    
    public void SetServiceProvider(IServiceProvider serviceProvider)
    {
        App.ServiceProvider = serviceProvider;
    }
}
