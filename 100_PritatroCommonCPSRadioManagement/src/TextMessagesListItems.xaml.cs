/*
 * Defines an RMSetEditor-derived editor view whose code-behind adds nothing but a constructor that
 * loads the layout declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for TextMessagesListItems.xaml
  /// </summary>
  public partial class TextMessagesListItems: RMSetEditor
  {
    #region TextMessagesListItems

    /// <summary>
    /// TextMessagesListItems
    /// </summary>
    public TextMessagesListItems()
    {
      // This call creates and wires the elements described in the XAML, so they must not be
      // touched before it runs.
      InitializeComponent();
    }

    #endregion TextMessagesListItems
  }
}
