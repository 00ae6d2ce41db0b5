/*
 * Provides an editor view derived from RMSetEditor whose only code-behind work is building its
 * XAML-declared layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for TelegramsListItems.xaml
  /// </summary>
  public partial class TelegramsListItems: RMSetEditor
  {
    #region TelegramsListItems

    /// <summary>
    /// TelegramsListItems
    /// </summary>
    public TelegramsListItems()
    {
      // InitializeComponent builds the element tree declared in the matching XAML, so named
      // elements exist only after this call returns.
      InitializeComponent();
    }

    #endregion TelegramsListItems
  }
}
