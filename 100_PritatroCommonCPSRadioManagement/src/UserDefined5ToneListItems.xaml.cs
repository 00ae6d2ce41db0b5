/*
 * Defines an editor view derived from RMSetEditor whose only code is a constructor that builds the
 * layout declared in its XAML markup file.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for UserDefined5ToneListItems.xaml
  /// </summary>
  public partial class UserDefined5ToneListItems: RMSetEditor
  {
    #region UserDefined5ToneListItems

    /// <summary>
    /// UserDefined5ToneListItems
    /// </summary>
    public UserDefined5ToneListItems()
    {
      // InitializeComponent creates the elements described in XAML; until it returns, any named
      // element of that markup is not yet available.
      InitializeComponent();
    }

    #endregion UserDefined5ToneListItems
  }
}
