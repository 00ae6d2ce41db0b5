/*
 * An RMFieldEditor subtype with no members of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMSpecialEditorHeader : RMFieldEditor
    {

    }
}
