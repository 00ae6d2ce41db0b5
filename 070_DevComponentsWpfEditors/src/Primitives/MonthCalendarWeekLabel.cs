/*
 * Label subtype that adds no members of its own; it lets themes give week-number labels a default
 * style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the label displaying the week number.
    /// </summary>
    [DesignTimeVisible(false)]
    public class MonthCalendarWeekLabel : Label
    {
        #region Internal Implementation

        static MonthCalendarWeekLabel()
        {
            // Runs once before any instance exists, so every instance looks up the
            // MonthCalendarWeekLabel style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthCalendarWeekLabel), new FrameworkPropertyMetadata(typeof(MonthCalendarWeekLabel)));
        }

        #endregion
    }
}
