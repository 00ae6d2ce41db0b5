using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using DevComponents.WpfEditors;
namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Represents month calendar day label template part.
    /// </summary>
    [DesignTimeVisible(false)]
    public class MonthCalendarDayLabel : ToggleButton
    {
        #region Internal Implementation
        /// <summary>
        /// Points the default style key at this type so the theme style defined for
        /// MonthCalendarDayLabel is used. Without it the label would render as a plain
        /// ToggleButton.
        /// </summary>
        static MonthCalendarDayLabel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthCalendarDayLabel), new FrameworkPropertyMetadata(typeof(MonthCalendarDayLabel)));
        }
        /// <summary>
        /// Must stay declared above DateProperty. Static fields initialize in text order, and
        /// DateProperty reads DatePropertyKey.DependencyProperty. The setter is internal, so only
        /// this assembly can assign Date.
        /// </summary>
        private static readonly DependencyPropertyKey DatePropertyKey =
            DependencyProperty.RegisterReadOnly("Date", typeof(DateTime), typeof(MonthCalendarDayLabel),
                new UIPropertyMetadata(DateTime.MinValue, OnDateChanged));
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the value indicating the Date of this month calendar day.
        /// </summary>
        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            internal set { SetValue(DatePropertyKey, value); }
        }

        /// <summary>
        /// Identifies the Date dependency property.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DatePropertyKey.DependencyProperty;
        /// <summary>
        /// Called when Date property value has changed.
        /// </summary>
        /// <param name="o">Dependency object reference.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarDayLabel mc = o as MonthCalendarDayLabel;
            if (mc != null)
                mc.OnDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when Date has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnDateChanged(DateTime oldValue, DateTime newValue)
        {
            // This runs only when Date changes, so Content stays unset while Date keeps its
            // default DateTime.MinValue. For example, a date on the 7th shows "7".
            Content = newValue.Day.ToString();
        }

        /// <summary>
        /// Gets or sets the value indicating whether this instance represents today.
        /// </summary>
        public bool IsToday
        {
            get { return (bool)GetValue(IsTodayProperty); }
            set { SetValue(IsTodayProperty, value); }
        }

        /// <summary>
        /// Identifies the IsToday dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTodayProperty =
            DependencyProperty.Register("IsToday", typeof(bool), typeof(MonthCalendarDayLabel),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether cell represent date in one of the trailing months.
        /// </summary>
        [DefaultValue(false)]
        public bool IsTrailing
        {
            get { return (bool)GetValue(IsTrailingProperty); }
            internal set { SetValue(IsTrailingPropertyKey, value); }
        }
        /// <summary>
        /// Identifies the <see cref="IsTrailing"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey IsTrailingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsTrailing", typeof(bool), typeof(MonthCalendarDayLabel),
                new UIPropertyMetadata(false));
        /// <summary>
        /// Identifies the <see cref="IsTrailing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTrailingProperty = IsTrailingPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets whether the date falls on a weekend.
        /// </summary>
        internal static bool IsWeekend(DateTime d)
        {
            // Always Saturday and Sunday, whatever the current culture's week layout.
            return d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday;
        }

        /// <summary>
        /// Identifies the Selectable dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectableProperty =
            DependencyProperty.Register("Selectable", typeof(bool), typeof(MonthCalendarDayLabel),
                new FrameworkPropertyMetadata(true, OnSelectableChanged));
        /// <summary>
        /// Called when Selectable property value has changed.
        /// </summary>
        /// <param name="o">Dependency object reference.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnSelectableChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarDayLabel mc = o as MonthCalendarDayLabel;
            if (mc != null)
                mc.OnSelectableChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when Selectable has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnSelectableChanged(bool oldValue, bool newValue)
        {
        }

        /// <summary>
        /// Gets or sets the value indicating whether this instance can be selected.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates whether label is selectable.")]
        public bool Selectable
        {
            get { return (bool)GetValue(SelectableProperty); }
            set { SetValue(SelectableProperty, value); }
        }

        /// <summary>
        /// Called when IsChecked property changes.
        /// </summary>
        protected override void OnToggle()
        {
            // Skipping the base call leaves IsChecked unchanged on click, so when auto toggle is
            // off the checked state is decided elsewhere.
            if (this.IsAutoToggle())
                base.OnToggle();
        }

        /// <summary>
        /// Gets whether label will be auto selected when label is checked.
        /// </summary>
        private bool IsAutoToggle()
        {
            // Inside a SingleMonthCalendar template, both Selectable and the calendar's AutoSelect
            // must be true. A label hosted anywhere else depends on Selectable alone.
            SingleMonthCalendar mc = TemplatedParent as SingleMonthCalendar;
            if (mc != null)
                return Selectable && mc.AutoSelect;
            return Selectable;
        }
        #endregion
    }
}
