/*
 * Provides an editor view derived from RMSetEditor; its constructor only builds the layout
 * declared in XAML, adding no further logic here.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for TelemetryListItems.xaml
  /// </summary>
  public partial class TelemetryListItems: RMSetEditor
  {
    #region TelemetryListItems

    /// <summary>
    /// TelemetryListItems
    /// </summary>
    public TelemetryListItems()
    {
      // Building the XAML-declared elements here must come first, since any named element from the
      // markup is null until this call completes.
      InitializeComponent();
    }

    #endregion TelemetryListItems
  }
}
