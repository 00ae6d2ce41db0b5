// Stand-in for the Infragistics namespaces that program files import but take no type from. A
// namespace exists only with a type in it, so each holds one internal marker.
namespace Infragistics { internal static class NamespaceMarker { } }
namespace Infragistics.Win32 { internal static class NamespaceMarker { } }
namespace Infragistics.Collections { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.Helpers { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.Selection { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.Primitives { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.Events.Editors { internal static class NamespaceMarker { } }
namespace Infragistics.Windows.Controls.Events { internal static class NamespaceMarker { } }
