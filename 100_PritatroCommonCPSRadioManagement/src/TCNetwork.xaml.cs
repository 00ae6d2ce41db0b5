using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for TCNetwork.xaml
  /// </summary>
  public partial class TCNetwork: RMSetEditor
  {
    #region TCNetwork

    /// <summary>
    /// TCNetwork
    /// </summary>
    public TCNetwork()
    {
      // InitializeComponent builds the field editors declared in TCNetwork.xaml; their x:Name
      // values must stay as written, since each is a setting name.
      InitializeComponent();
    }

    #endregion TCNetwork
  }
}
