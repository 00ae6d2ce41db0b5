/*
 * Fills a one-month calendar template with dates and keeps the day check states in step with the
 * selection. OnApplyTemplate gathers the day, day-name and week labels from the visual tree into
 * three lists. UpdateCalendarDisplay runs again on every display-related property change and gives
 * those labels names, dates, styles and states, then calls UpdateSelection. A day's check state
 * comes from SelectedDate or from a range set by SelectRange. The Checked and Unchecked class
 * handlers turn clicks back into SelectedDate, and _Updating keeps programmatic changes from
 * looping. Month buttons change DisplayMonth through ChangeMonth, which can wrap the change in a
 * StateAnimationControl transition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using DevComponents.WpfEditors.Primitives;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Calendar of one month. Its template holds the day labels (six weeks of seven days, in
    /// reading order), the day name labels and the week labels; this control gives them their
    /// dates, names, styles and selection. A MonthCalendar shows one or more of these.
    /// </summary>
    [DesignTimeVisible(false)]
    public class SingleMonthCalendar : Control
    {
        /// <summary>
        /// Labels found in the applied template, in visual tree order; cleared and refilled on each
        /// OnApplyTemplate. The order of the day list fixes which day each label shows: index i is
        /// the first grid day plus i days.
        /// </summary>
        private readonly List<MonthCalendarDayLabel> _DayLabels = new List<MonthCalendarDayLabel>();
        private readonly List<MonthCalendarDayNameLabel> _DayNameLabels = new List<MonthCalendarDayNameLabel>();
        private readonly List<MonthCalendarWeekLabel> _WeekLabels = new List<MonthCalendarWeekLabel>();
        /// <summary>
        /// Range set by SelectRange; while _RangeStart has a value it decides the check states
        /// instead of SelectedDate. Both are cleared when SelectedDate changes.
        /// </summary>
        private DateTime? _RangeStart, _RangeEnd;
        /// <summary>
        /// True while UpdateSelection sets check states, so the Checked and Unchecked handlers
        /// ignore the events those changes raise.
        /// </summary>
        private bool _Updating;

        /// <summary>
        /// The class handlers receive Checked, Unchecked and Click events bubbling up from any
        /// element inside the control, not only from day labels and month buttons, which is why
        /// each handler filters by the event's source.
        /// </summary>
        static SingleMonthCalendar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SingleMonthCalendar), new FrameworkPropertyMetadata(typeof(SingleMonthCalendar)));
            EventManager.RegisterClassHandler(typeof(SingleMonthCalendar), ToggleButton.CheckedEvent, new RoutedEventHandler(OnDayChecked));
            EventManager.RegisterClassHandler(typeof(SingleMonthCalendar), ToggleButton.UncheckedEvent, new RoutedEventHandler(OnDayUnchecked));
            EventManager.RegisterClassHandler(typeof(SingleMonthCalendar), ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
        }

        #region Properties
        /// <summary>
        /// Registers a property of this class; with updatesDisplay true (the default) each change
        /// rebuilds the display through UpdateCalendarDisplay, with false the change has no
        /// callback.
        /// </summary>
        private static DependencyProperty Register<T>(string name, T defaultValue, bool updatesDisplay = true)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(SingleMonthCalendar),
                new UIPropertyMetadata(defaultValue, updatesDisplay ? OnDisplayPropertyChanged : (PropertyChangedCallback)null));
        }

        private static void OnDisplayPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((SingleMonthCalendar)o).UpdateCalendarDisplay();
        }

        /// <summary>
        /// The default is the first day of the month that is current when the type is initialized,
        /// not when each instance is created.
        /// </summary>
        public static readonly DependencyProperty DisplayMonthProperty = DependencyProperty.Register("DisplayMonth", typeof(DateTime), typeof(SingleMonthCalendar),
            new UIPropertyMetadata(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), OnDisplayPropertyChanged, OnCoerceDisplayMonth));
        /// <summary>
        /// Drops the day and the time, so a value on the 17th at noon is stored as the 1st at
        /// midnight; the grid offset and the trailing-day test rely on this.
        /// </summary>
        private static object OnCoerceDisplayMonth(DependencyObject o, object value)
        {
            DateTime date = (DateTime)value;
            return new DateTime(date.Year, date.Month, 1);
        }
        /// <summary>
        /// Gets or sets the month shown; the day is always 1.
        /// </summary>
        public DateTime DisplayMonth { get { return (DateTime)GetValue(DisplayMonthProperty); } set { SetValue(DisplayMonthProperty, value); } }

        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(SingleMonthCalendar),
            new UIPropertyMetadata(null, OnSelectedDateChanged));
        /// <summary>
        /// Clears any range from SelectRange so the single selected date decides the check states
        /// again, then raises SelectedDateChanged. It runs only on an actual change, so setting the
        /// same date again leaves a range in place.
        /// </summary>
        private static void OnSelectedDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            SingleMonthCalendar calendar = (SingleMonthCalendar)o;
            calendar._RangeStart = calendar._RangeEnd = null;
            calendar.UpdateSelection();
            calendar.RaiseEvent(new RoutedEventArgs(SelectedDateChangedEvent));
        }
        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        public DateTime? SelectedDate { get { return (DateTime?)GetValue(SelectedDateProperty); } set { SetValue(SelectedDateProperty, value); } }

        /// <summary>
        /// MinDate and MaxDate enable or disable day labels and limit navigation; the date part of
        /// MinDate is compared, MaxDate as it is.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty = Register("MinDate", DateTime.MinValue);
        public DateTime MinDate { get { return (DateTime)GetValue(MinDateProperty); } set { SetValue(MinDateProperty, value); } }
        public static readonly DependencyProperty MaxDateProperty = Register("MaxDate", DateTime.MaxValue);
        public DateTime MaxDate { get { return (DateTime)GetValue(MaxDateProperty); } set { SetValue(MaxDateProperty, value); } }
        public static readonly DependencyProperty FirstDayOfWeekProperty = Register("FirstDayOfWeek", DayOfWeek.Sunday);
        public DayOfWeek FirstDayOfWeek { get { return (DayOfWeek)GetValue(FirstDayOfWeekProperty); } set { SetValue(FirstDayOfWeekProperty, value); } }
        /// <summary>
        /// Gets or sets custom day names, Sunday first; null uses the culture's names.
        /// </summary>
        public static readonly DependencyProperty DayNamesProperty = Register<string[]>("DayNames", null);
        /// <summary>
        /// Indexed with (FirstDayOfWeek + i) % 7, so a custom array needs at least seven entries.
        /// </summary>
        public string[] DayNames { get { return (string[])GetValue(DayNamesProperty); } set { SetValue(DayNamesProperty, value); } }
        /// <summary>
        /// Gets or sets custom month names, January first; null uses the culture's names.
        /// </summary>
        public static readonly DependencyProperty MonthNamesProperty = Register<string[]>("MonthNames", null);
        /// <summary>
        /// Indexed with Month - 1, so a custom array needs twelve entries.
        /// </summary>
        public string[] MonthNames { get { return (string[])GetValue(MonthNamesProperty); } set { SetValue(MonthNamesProperty, value); } }
        /// <summary>
        /// True picks the culture's shortest day names and false its abbreviated names; ignored
        /// when DayNames is set.
        /// </summary>
        public static readonly DependencyProperty TwoLetterDayNameProperty = Register("TwoLetterDayName", true);
        public bool TwoLetterDayName { get { return (bool)GetValue(TwoLetterDayNameProperty); } set { SetValue(TwoLetterDayNameProperty, value); } }
        public static readonly DependencyProperty ShowWeekNumbersProperty = Register("ShowWeekNumbers", false);
        public bool ShowWeekNumbers { get { return (bool)GetValue(ShowWeekNumbersProperty); } set { SetValue(ShowWeekNumbersProperty, value); } }
        public static readonly DependencyProperty ShowTodayMarkerProperty = Register("ShowTodayMarker", true);
        public bool ShowTodayMarker { get { return (bool)GetValue(ShowTodayMarkerProperty); } set { SetValue(ShowTodayMarkerProperty, value); } }
        /// <summary>
        /// Null means DateTime.Today, read at each display update; only the date part is compared.
        /// </summary>
        public static readonly DependencyProperty TodayDateProperty = Register<DateTime?>("TodayDate", null);
        public DateTime? TodayDate { get { return (DateTime?)GetValue(TodayDateProperty); } set { SetValue(TodayDateProperty, value); } }
        /// <summary>
        /// When false, days of the neighbouring months are hidden but keep their grid cells.
        /// </summary>
        public static readonly DependencyProperty TrailingDaysVisibleProperty = Register("TrailingDaysVisible", true);
        public bool TrailingDaysVisible { get { return (bool)GetValue(TrailingDaysVisibleProperty); } set { SetValue(TrailingDaysVisibleProperty, value); } }
        public static readonly DependencyProperty WeekendDaysSelectableProperty = Register("WeekendDaysSelectable", true);
        public bool WeekendDaysSelectable { get { return (bool)GetValue(WeekendDaysSelectableProperty); } set { SetValue(WeekendDaysSelectableProperty, value); } }
        /// <summary>
        /// Passed with FirstDayOfWeek to the culture calendar's GetWeekOfYear for the week labels.
        /// </summary>
        public static readonly DependencyProperty WeekOfYearRuleProperty = Register("WeekOfYearRule", CalendarWeekRule.FirstDay);
        public CalendarWeekRule WeekOfYearRule { get { return (CalendarWeekRule)GetValue(WeekOfYearRuleProperty); } set { SetValue(WeekOfYearRuleProperty, value); } }
        public static readonly DependencyProperty DayStyleProperty = Register<Style>("DayStyle", null);
        public Style DayStyle { get { return (Style)GetValue(DayStyleProperty); } set { SetValue(DayStyleProperty, value); } }
        public static readonly DependencyProperty TrailingDayStyleProperty = Register<Style>("TrailingDayStyle", null);
        public Style TrailingDayStyle { get { return (Style)GetValue(TrailingDayStyleProperty); } set { SetValue(TrailingDayStyleProperty, value); } }
        public static readonly DependencyProperty DayNameLabelStyleProperty = Register<Style>("DayNameLabelStyle", null);
        public Style DayNameLabelStyle { get { return (Style)GetValue(DayNameLabelStyleProperty); } set { SetValue(DayNameLabelStyleProperty, value); } }
        public static readonly DependencyProperty WeekLabelStyleProperty = Register<Style>("WeekLabelStyle", null);
        public Style WeekLabelStyle { get { return (Style)GetValue(WeekLabelStyleProperty); } set { SetValue(WeekLabelStyleProperty, value); } }
        /// <summary>
        /// Gets or sets whether a click on a day selects it (false while the owner selects several days).
        /// </summary>
        public static readonly DependencyProperty AutoSelectProperty = Register("AutoSelect", true, false);
        /// <summary>
        /// When false, a clicked day stays checked without changing SelectedDate, so the owner
        /// decides the selection.
        /// </summary>
        public bool AutoSelect { get { return (bool)GetValue(AutoSelectProperty); } set { SetValue(AutoSelectProperty, value); } }
        /// <summary>
        /// Gets or sets whether the month buttons navigate this calendar; when false their clicks go to the owner.
        /// </summary>
        public static readonly DependencyProperty AutoNavigateProperty = Register("AutoNavigate", true, false);
        public bool AutoNavigate { get { return (bool)GetValue(AutoNavigateProperty); } set { SetValue(AutoNavigateProperty, value); } }
        /// <summary>
        /// This property and the ones after it are registered without the display callback, so
        /// changing them does not rebuild the labels.
        /// </summary>
        public static readonly DependencyProperty AnimationEnabledProperty = Register("AnimationEnabled", true, false);
        public bool AnimationEnabled { get { return (bool)GetValue(AnimationEnabledProperty); } set { SetValue(AnimationEnabledProperty, value); } }
        public static readonly DependencyProperty NextMonthButtonVisibilityProperty = Register("NextMonthButtonVisibility", Visibility.Visible, false);
        public Visibility NextMonthButtonVisibility { get { return (Visibility)GetValue(NextMonthButtonVisibilityProperty); } set { SetValue(NextMonthButtonVisibilityProperty, value); } }
        public static readonly DependencyProperty PreviousMonthButtonVisibilityProperty = Register("PreviousMonthButtonVisibility", Visibility.Visible, false);
        public Visibility PreviousMonthButtonVisibility { get { return (Visibility)GetValue(PreviousMonthButtonVisibilityProperty); } set { SetValue(PreviousMonthButtonVisibilityProperty, value); } }

        /// <summary>
        /// Read-only to callers; only UpdateCalendarDisplay writes it, through the key.
        /// </summary>
        private static readonly DependencyPropertyKey MonthHeaderPropertyKey = DependencyProperty.RegisterReadOnly("MonthHeader", typeof(string), typeof(SingleMonthCalendar), new UIPropertyMetadata(null));
        public static readonly DependencyProperty MonthHeaderProperty = MonthHeaderPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the month name and year shown in the header.
        /// </summary>
        public string MonthHeader { get { return (string)GetValue(MonthHeaderProperty); } }

        /// <summary>
        /// Gets or sets the MonthCalendar this calendar belongs to; its marked dates and styles are shown.
        /// </summary>
        public MonthCalendar OwnerMonthCalendar { get; set; }

        /// <summary>
        /// Gets the day labels of the calendar.
        /// </summary>
        public ReadOnlyCollection<MonthCalendarDayLabel> DayLabels
        {
            // A read-only wrapper over the live list, so it also reflects labels collected from a
            // later template.
            get { return _DayLabels.AsReadOnly(); }
        }

        public static readonly RoutedEvent SelectedDateChangedEvent = EventManager.RegisterRoutedEvent("SelectedDateChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SingleMonthCalendar));
        /// <summary>
        /// Occurs when SelectedDate changes.
        /// </summary>
        public event RoutedEventHandler SelectedDateChanged { add { AddHandler(SelectedDateChangedEvent, value); } remove { RemoveHandler(SelectedDateChangedEvent, value); } }
        #endregion

        #region Template and display
        /// <summary>
        /// Rebuilds the label lists for the new template before filling them, so labels of an
        /// earlier template are dropped.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _DayLabels.Clear();
            _DayNameLabels.Clear();
            _WeekLabels.Clear();
            CollectLabels(this);
            UpdateCalendarDisplay();
        }

        /// <summary>
        /// Depth-first walk over the visual children in child order. A label is added and its own
        /// children are not searched; any other element is searched recursively.
        /// </summary>
        private void CollectLabels(DependencyObject parent)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is MonthCalendarDayLabel)
                    _DayLabels.Add((MonthCalendarDayLabel)child);
                else if (child is MonthCalendarDayNameLabel)
                    _DayNameLabels.Add((MonthCalendarDayNameLabel)child);
                else if (child is MonthCalendarWeekLabel)
                    _WeekLabels.Add((MonthCalendarWeekLabel)child);
                else
                    CollectLabels(child);
            }
        }

        /// <summary>
        /// A null style clears the local value, so the element falls back to its default or
        /// implicit style instead of holding a null style.
        /// </summary>
        private static void SetStyle(FrameworkElement element, Style style)
        {
            if (style != null)
                element.Style = style;
            else
                element.ClearValue(StyleProperty);
        }

        /// <summary>
        /// Gives the labels the dates, names, styles and states of the displayed month.
        /// </summary>
        internal void UpdateCalendarDisplay()
        {
            CultureInfo culture = EditorsSettings.GetActiveCulture();
            DateTime month = DisplayMonth;
            string[] monthNames = MonthNames;
            // Custom month names take precedence over the culture's; the header is the month name,
            // a space and the year.
            SetValue(MonthHeaderPropertyKey, (monthNames != null ? monthNames[month.Month - 1] : culture.DateTimeFormat.GetMonthName(month.Month)) + " " + month.Year);

            string[] dayNames = DayNames ?? (TwoLetterDayName ? culture.DateTimeFormat.ShortestDayNames : culture.DateTimeFormat.AbbreviatedDayNames);
            for (int i = 0; i < _DayNameLabels.Count; i++)
            {
                // Rotates the Sunday-first names: with FirstDayOfWeek Monday (1), label 0 gets
                // index 1 (Monday) and label 6 gets index 0 (Sunday).
                _DayNameLabels[i].Content = dayNames[((int)FirstDayOfWeek + i) % 7];
                SetStyle(_DayNameLabels[i], DayNameLabelStyle);
            }

            // Days to step back from the 1st to reach the first day of its week. A month starting
            // on Wednesday (3) with Monday (1) first gives (3 - 1 + 7) % 7 = 2; a month starting
            // on Sunday (0) gives 6.
            int offset = ((int)month.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
            // Stepping back is skipped when it would go before DateTime.MinValue; the grid then
            // begins on the 1st itself.
            DateTime first = month.Ticks >= TimeSpan.TicksPerDay * offset ? month.AddDays(-offset) : month;
            for (int i = 0; i < _WeekLabels.Count; i++)
            {
                // Each week label gets the week of the day that heads its row; the step is capped
                // so AddTicks cannot pass DateTime.MaxValue.
                DateTime weekStart = first.AddTicks(Math.Min(TimeSpan.TicksPerDay * 7 * i, DateTime.MaxValue.Ticks - first.Ticks));
                _WeekLabels[i].Content = culture.Calendar.GetWeekOfYear(weekStart, WeekOfYearRule, FirstDayOfWeek);
                // Collapsed, unlike hidden day labels, so the week column takes no room when the
                // numbers are off.
                _WeekLabels[i].Visibility = ShowWeekNumbers ? Visibility.Visible : Visibility.Collapsed;
                SetStyle(_WeekLabels[i], WeekLabelStyle);
            }

            DateTime today = (TodayDate ?? DateTime.Today).Date;
            for (int i = 0; i < _DayLabels.Count; i++)
            {
                MonthCalendarDayLabel label = _DayLabels[i];
                // A label whose day would lie past DateTime.MaxValue is hidden and skipped, so
                // AddDays below cannot throw.
                if (DateTime.MaxValue.Ticks - first.Ticks < TimeSpan.TicksPerDay * i)
                {
                    label.Visibility = Visibility.Hidden;
                    continue;
                }
                DateTime date = first.AddDays(i);
                // Trailing days belong to the previous or next month and fill out the first and
                // last rows.
                bool trailing = date.Year != month.Year || date.Month != month.Month;
                label.Date = date;
                label.IsTrailing = trailing;
                label.IsToday = ShowTodayMarker && date == today;
                // Hidden rather than Collapsed keeps every other day in its own grid cell.
                label.Visibility = trailing && !TrailingDaysVisible ? Visibility.Hidden : Visibility.Visible;
                // Grid dates are midnight values, so a day is enabled from MinDate's day on and
                // while its midnight is not after MaxDate.
                label.IsEnabled = date >= MinDate.Date && date <= MaxDate;
                label.Selectable = WeekendDaysSelectable || !MonthCalendarDayLabel.IsWeekend(date);
                SetStyle(label, GetDayStyle(date, trailing));
            }
            // The labels' dates may have changed, so the check states are recomputed from them.
            UpdateSelection();
        }

        /// <summary>
        /// Trailing days take TrailingDayStyle; days the owner marks take its marked-date styles
        /// (single dates first, then annual, then monthly); all others DayStyle.
        /// </summary>
        private Style GetDayStyle(DateTime date, bool trailing)
        {
            // A trailing day takes TrailingDayStyle ahead of any marking; when that style is null
            // it is tested like any other day.
            if (trailing && TrailingDayStyle != null)
                return TrailingDayStyle;
            MonthCalendar owner = OwnerMonthCalendar;
            if (owner != null)
            {
                // A marking counts only when its style is set, so a marked date with a null style
                // falls through to the next kind and finally to DayStyle. Annual dates match on
                // month and day and monthly dates on the day alone, so a monthly 31st matches only
                // in months that have one.
                if (owner.MarkedDatesStyle != null && Contains(owner.MarkedDates, d => d.Date == date))
                    return owner.MarkedDatesStyle;
                if (owner.AnnuallyMarkedDatesStyle != null && Contains(owner.AnnuallyMarkedDates, d => d.Month == date.Month && d.Day == date.Day))
                    return owner.AnnuallyMarkedDatesStyle;
                if (owner.MonthlyMarkedDatesStyle != null && Contains(owner.MonthlyMarkedDates, d => d.Day == date.Day))
                    return owner.MonthlyMarkedDatesStyle;
            }
            return DayStyle;
        }

        /// <summary>
        /// A null collection counts as containing nothing.
        /// </summary>
        private static bool Contains(IEnumerable<DateTime> dates, Predicate<DateTime> match)
        {
            if (dates != null)
            {
                foreach (DateTime d in dates)
                {
                    if (match(d))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the days from start to end (both included) and unchecks the others.
        /// </summary>
        public void SelectRange(DateTime start, DateTime end)
        {
            // Only the date parts are kept; when start is after end no day is checked. The range
            // lasts until SelectedDate changes or another range is set.
            _RangeStart = start.Date;
            _RangeEnd = end.Date;
            UpdateSelection();
        }

        private void UpdateSelection()
        {
            // The flag is reset in finally, so an exception cannot leave the click handlers
            // switched off.
            _Updating = true;
            try
            {
                DateTime? selected = SelectedDate;
                foreach (MonthCalendarDayLabel label in _DayLabels)
                {
                    DateTime date = label.Date;
                    // The range is tested first, so a day inside it is checked even when it is not
                    // SelectedDate.
                    bool isChecked = _RangeStart.HasValue ? date >= _RangeStart.Value && date <= _RangeEnd.Value
                        : selected.HasValue && date == selected.Value.Date;
                    // Only changed states are set, so unchanged labels raise no Checked or
                    // Unchecked events.
                    if (label.IsChecked != isChecked)
                        label.IsChecked = isChecked;
                }
            }
            finally
            {
                _Updating = false;
            }
        }

        private static void OnDayChecked(object sender, RoutedEventArgs e)
        {
            SingleMonthCalendar calendar = (SingleMonthCalendar)sender;
            MonthCalendarDayLabel label = e.OriginalSource as MonthCalendarDayLabel;
            // Skips events raised by UpdateSelection and events from labels that are not in this
            // calendar's own list.
            if (label == null || calendar._Updating || !calendar._DayLabels.Contains(label))
                return;
            // Setting SelectedDate runs OnSelectedDateChanged, which unchecks the previously
            // selected day through UpdateSelection.
            if (calendar.AutoSelect)
                calendar.SelectedDate = label.Date;
        }

        private static void OnDayUnchecked(object sender, RoutedEventArgs e)
        {
            // A click on the selected day leaves it selected.
            SingleMonthCalendar calendar = (SingleMonthCalendar)sender;
            MonthCalendarDayLabel label = e.OriginalSource as MonthCalendarDayLabel;
            // Setting the state back from inside the Unchecked handler undoes the toggle a click
            // made on the selected day; days unchecked by UpdateSelection are passed over through
            // _Updating.
            if (label != null && !calendar._Updating && calendar.AutoSelect && calendar._DayLabels.Contains(label)
                && calendar.SelectedDate.HasValue && calendar.SelectedDate.Value.Date == label.Date)
                label.IsChecked = true;
        }
        #endregion

        #region Navigation
        private static void OnButtonClick(object sender, RoutedEventArgs e)
        {
            SingleMonthCalendar calendar = (SingleMonthCalendar)sender;
            // Only a Button source counts, matched by its template name; clicks from other
            // elements pass through.
            Button button = e.OriginalSource as Button;
            // With AutoNavigate false the click is left unhandled and bubbles on to the owner.
            if (!calendar.AutoNavigate || button == null)
                return;
            if (button.Name == "ButtonPreviousMonth")
            {
                // Marked handled so an owner further up does not also react to the click.
                e.Handled = true;
                calendar.PreviousMonth();
            }
            else if (button.Name == "ButtonNextMonth")
            {
                e.Handled = true;
                calendar.NextMonth();
            }
        }

        /// <summary>
        /// Shows the previous month, unless it lies before the month of MinDate.
        /// </summary>
        public void PreviousMonth()
        {
            ChangeMonth(-1);
        }

        /// <summary>
        /// Shows the next month, unless it lies after MaxDate.
        /// </summary>
        public void NextMonth()
        {
            ChangeMonth(1);
        }

        private void ChangeMonth(int months)
        {
            DateTime month;
            try
            {
                // AddMonths throws before year 1 or after year 9999; the click then does nothing.
                month = DisplayMonth.AddMonths(months);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            // month is always a 1st, so it is compared with the 1st of MinDate's month and with
            // MaxDate itself. With MaxDate on the 10th, that month can still be shown but the one
            // after it cannot.
            if (month < new DateTime(MinDate.Year, MinDate.Month, 1) || month > MaxDate)
                return;
            // Animates only when enabled, loaded and the template has a StateAnimationControl
            // named StateAnimation; while a transition is still running the month changes without
            // animation.
            StateAnimationControl animation = AnimationEnabled && IsLoaded ? GetTemplateChild("StateAnimation") as StateAnimationControl : null;
            if (animation != null && !animation.IsAnimating)
            {
                // Moving forward scrolls from right to left, moving back from left to right.
                animation.AnimationType = months > 0 ? eStateAnimationType.ScrollFromRightToLeft : eStateAnimationType.ScrollFromLeftToRight;
                // The picture has to be taken before DisplayMonth changes, because setting it
                // redraws the labels at once through OnDisplayPropertyChanged.
                animation.StartStateTransition();
            }
            else
                animation = null;
            DisplayMonth = month;
            if (animation != null)
                animation.AnimateStateTransition();
        }
        #endregion
    }
}
