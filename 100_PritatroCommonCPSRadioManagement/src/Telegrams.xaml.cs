using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for Telegrams.xaml
  /// </summary>
  public partial class Telegrams: RMSetEditor
  {
    #region Telegrams

    /// <summary>
    /// Telegrams
    /// </summary>
    public Telegrams()
    {
      // InitializeComponent creates the telegram timing, power-up and power-down fields, plus the
      // embedded TelegramsListItems editor declared last in the XAML.
      InitializeComponent();
    }

    #endregion Telegrams
  }
}
