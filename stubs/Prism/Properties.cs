// Stand-in for Prism 4: the XAML namespace http://www.codeplex.com/prism.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Regions")]
