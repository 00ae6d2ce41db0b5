/*
 * Label subtype that adds no members of its own; it exists so themes can give day-of-week name
 * labels a default style separate from plain labels.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents the label representing day of week day name.
    /// </summary>
    [DesignTimeVisible(false)]
    public class MonthCalendarDayNameLabel : Label
    {
        #region Internal Implementation

        static MonthCalendarDayNameLabel()
        {
            // Without this override WPF would look up and apply Label's default style instead.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthCalendarDayNameLabel), new FrameworkPropertyMetadata(typeof(MonthCalendarDayNameLabel)));
        }
        #endregion
    }
}
