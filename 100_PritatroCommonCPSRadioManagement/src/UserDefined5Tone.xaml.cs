/*
 * Provides an RMSetEditor-derived editor view; the constructor's single step loads its
 * XAML-declared layout, and the class adds no other members here.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
  /// <summary>
  /// Interaction logic for UserDefined5Tone.xaml
  /// </summary>
  public partial class UserDefined5Tone: RMSetEditor
  {
    #region UserDefined5Tone

    /// <summary>
    /// UserDefined5Tone
    /// </summary>
    public UserDefined5Tone()
    {
      // The XAML-declared elements are built by this call, so code referring to named elements
      // must run only after it.
      InitializeComponent();
    }

    #endregion UserDefined5Tone
  }
}
