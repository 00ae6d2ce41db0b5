using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for Telemetry.xaml
  /// </summary>
  public partial class Telemetry: RMSetEditor
  {
    #region Telemetry

    /// <summary>
    /// Telemetry
    /// </summary>
    public Telemetry()
    {
      // InitializeComponent creates only the embedded TelemetryListItems editor; this page holds
      // no other fields of its own.
      InitializeComponent();
    }

    #endregion Telemetry
  }
}
