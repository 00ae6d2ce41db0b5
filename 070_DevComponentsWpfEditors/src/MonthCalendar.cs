namespace DevComponents.WpfEditors
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DevComponents.WpfEditors.Primitives;
    using System.ComponentModel;
    using System.Windows.Controls.Primitives;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Represents the month calendar control.
    /// </summary>
    [DefaultEvent("SelectedDateChanged")]
    public class MonthCalendar : Control
    {
        #region Static Constructor
        /// <summary>
        /// Class handlers catch Click from template buttons and date changes bubbling from the
        /// child calendars.
        /// </summary>
        static MonthCalendar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthCalendar),
                                                                      new FrameworkPropertyMetadata(typeof(MonthCalendar)));
            EventManager.RegisterClassHandler(typeof(MonthCalendar), ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
            EventManager.RegisterClassHandler(typeof(MonthCalendar), SingleMonthCalendar.SelectedDateChangedEvent, new RoutedEventHandler(OnSingleMonthSelectedDateChanged));
        }
        #endregion

        #region Private Variables

        private Grid _Grid;
        #endregion

        #region Dependency Properties

        #region MonthlyMarkedDates
        /// <summary>
        /// Identifies the MonthlyMarkedDates dependency property.
        /// </summary>
        public static readonly DependencyProperty MonthlyMarkedDatesProperty =
            DependencyProperty.Register("MonthlyMarkedDates", typeof(ObservableCollection<DateTime>), typeof(MonthCalendar),
            new UIPropertyMetadata(null,OnMonthlyMarkedDatesChanged));
        private static void OnMonthlyMarkedDatesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMonthlyMarkedDatesChanged((ObservableCollection<DateTime>)e.OldValue, (ObservableCollection<DateTime>)e.NewValue);           
        }
        /// <summary>
        /// Called when MonthlyMarkedDates property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMonthlyMarkedDatesChanged(ObservableCollection<DateTime> oldValue, ObservableCollection<DateTime> newValue)
        {
            // The handler is detached from the previous collection so it stops forcing redraws
            // after being replaced. The same applies to the other marked-date collections.
            if (oldValue != null)
                oldValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(MonthlyMarkedDatesCollectionChanged);
            if (newValue != null)
                newValue.CollectionChanged += new NotifyCollectionChangedEventHandler(MonthlyMarkedDatesCollectionChanged);

            // A new collection, or null, changes which days are marked, so the children redraw.
            this.UpdateDisplay();
        }
        void MonthlyMarkedDatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateDisplay();
        }
        /// <summary>
        /// Gets or sets the monthly marked dates.
        /// </summary>
        [DefaultValue(null), System.ComponentModel.Localizable(true)]
        [Description("Indicates array of DateTime objects that determine which monthly days to mark using Colors.MonthlyMarker settings. ")]
        public ObservableCollection<DateTime> MonthlyMarkedDates
        {
            get { return (ObservableCollection<DateTime>)GetValue(MonthlyMarkedDatesProperty); }
            set { SetValue(MonthlyMarkedDatesProperty, value); }
        }
        #endregion

        #region AnnuallyMarkedDates
        /// <summary>
        /// Identifies the AnnuallyMarkedDates dependency property.
        /// </summary>
        public static readonly DependencyProperty AnnuallyMarkedDatesProperty =
            DependencyProperty.Register("AnnuallyMarkedDates", typeof(ObservableCollection<DateTime>), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnAnnuallyMarkedDatesChanged));
        private static void OnAnnuallyMarkedDatesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnAnnuallyMarkedDatesChanged((ObservableCollection<DateTime>)e.OldValue, (ObservableCollection<DateTime>)e.NewValue);
        }
        /// <summary>
        /// Called when AnnuallyMarkedDates property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnAnnuallyMarkedDatesChanged(ObservableCollection<DateTime> oldValue, ObservableCollection<DateTime> newValue)
        {
            // The handler is detached from the previous collection so it stops forcing redraws
            // after being replaced.
            if (oldValue != null)
                oldValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(AnnuallyMarkedDatesCollectionChanged);
            if (newValue != null)
                newValue.CollectionChanged += new NotifyCollectionChangedEventHandler(AnnuallyMarkedDatesCollectionChanged);

            this.UpdateDisplay();
        }
        void AnnuallyMarkedDatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateDisplay();
        }
        /// <summary>
        /// Gets or sets the annually marked dates.
        /// </summary>
        [DefaultValue(null), System.ComponentModel.Localizable(true)]
        [Description("Indicates array of DateTime objects that determines which annual days are marked using Colors.AnnualMarker settings.")]
        public ObservableCollection<DateTime> AnnuallyMarkedDates
        {
            get { return (ObservableCollection<DateTime>)GetValue(AnnuallyMarkedDatesProperty); }
            set { SetValue(AnnuallyMarkedDatesProperty, value); }
        }
        #endregion

        #region MarkedDates
        /// <summary>
        /// Identifies the MarkedDates dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkedDatesProperty =
            DependencyProperty.Register("MarkedDates", typeof(ObservableCollection<DateTime>), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnMarkedDatesChanged));
        private static void OnMarkedDatesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMarkedDatesChanged((ObservableCollection<DateTime>)e.OldValue, (ObservableCollection<DateTime>)e.NewValue);
        }
        /// <summary>
        /// Called when MarkedDates property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMarkedDatesChanged(ObservableCollection<DateTime> oldValue, ObservableCollection<DateTime> newValue)
        {
            // The handler is detached from the previous collection so it stops forcing redraws
            // after being replaced.
            if (oldValue != null)
                oldValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(MarkedDatesCollectionChanged);
            if (newValue != null)
                newValue.CollectionChanged += new NotifyCollectionChangedEventHandler(MarkedDatesCollectionChanged);

            this.UpdateDisplay();
        }
        void MarkedDatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateDisplay();
        }
        /// <summary>
        /// Gets or sets the marked dates.
        /// </summary>
        [DefaultValue(null), System.ComponentModel.Localizable(true)]
        [Description("Indicates array of DateTime objects that determines which nonrecurring dates are marked using Colors.DayMarker settings.")]
        public ObservableCollection<DateTime> MarkedDates
        {
            get { return (ObservableCollection<DateTime>)GetValue(MarkedDatesProperty); }
            set { SetValue(MarkedDatesProperty, value); }
        }
        #endregion

        #region AnnuallyMarkedDatesStyle
        /// <summary>
        /// Identifies the AnnuallyMarkedDatesStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty AnnuallyMarkedDatesStyleProperty =
            DependencyProperty.Register("AnnuallyMarkedDatesStyle", typeof(Style), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnAnnuallyMarkedDatesStyleChanged));
        private static void OnAnnuallyMarkedDatesStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnAnnuallyMarkedDatesStyleChanged(e.OldValue, e.NewValue);
        }
        /// <summary>
        /// Called when AnnuallyMarkedDatesStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnAnnuallyMarkedDatesStyleChanged(object oldValue, object newValue)
        {
            // The redraw is done without animation, since only the styling of days changes.
            UpdateCalendarDisplay(false, false);
        }
        /// <summary>
        /// Gets or sets the annually marked dates day style.
        /// </summary>
        [DefaultValue(null)]
        public Style AnnuallyMarkedDatesStyle
        {
            get { return (Style)GetValue(AnnuallyMarkedDatesStyleProperty); }
            set { SetValue(AnnuallyMarkedDatesStyleProperty, value); }
        }
        #endregion

        #region MonthlyMarkedDatesStyle
        /// <summary>
        /// Identifies the MonthlyMarkedDatesStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty MonthlyMarkedDatesStyleProperty =
            DependencyProperty.Register("MonthlyMarkedDatesStyle", typeof(Style), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnMonthlyMarkedDatesStyleChanged));
        private static void OnMonthlyMarkedDatesStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMonthlyMarkedDatesStyleChanged(e.OldValue, e.NewValue);
        }
        /// <summary>
        /// Called when MonthlyMarkedDatesStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMonthlyMarkedDatesStyleChanged(object oldValue, object newValue)
        {
            UpdateCalendarDisplay(false, false);
        }
        /// <summary>
        /// Gets or sets the monthly marked dates day style.
        /// </summary>
        [DefaultValue(null)]
        public Style MonthlyMarkedDatesStyle
        {
            get { return (Style)GetValue(MonthlyMarkedDatesStyleProperty); }
            set { SetValue(MonthlyMarkedDatesStyleProperty, value); }
        }
        #endregion

        #region MarkedDatesStyle
        /// <summary>
        /// Identifies the MarkedDatesStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkedDatesStyleProperty =
            DependencyProperty.Register("MarkedDatesStyle", typeof(Style), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnMarkedDatesStyleChanged));
        private static void OnMarkedDatesStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMarkedDatesStyleChanged(e.OldValue, e.NewValue);
        }
        /// <summary>
        /// Called when MarkedDatesStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMarkedDatesStyleChanged(object oldValue, object newValue)
        {
            UpdateCalendarDisplay(false, false);
        }
        /// <summary>
        /// Gets or sets the marked dates day style.
        /// </summary>
        [DefaultValue(null)]
        public Style MarkedDatesStyle
        {
            get { return (Style)GetValue(MarkedDatesStyleProperty); }
            set { SetValue(MarkedDatesStyleProperty, value); }
        }
        #endregion

        #region CalendarDimensions

        /// <summary>
        /// Identifies the CalendarDimensions dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarDimensionsProperty =
            DependencyProperty.Register("CalendarDimensions", typeof(Size), typeof(MonthCalendar),
            new UIPropertyMetadata(new Size(1d, 1d), OnCalendarDimensionsChanged, OnCoerceCalendarDimensions));
        private static object OnCoerceCalendarDimensions(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceCalendarDimensions((Size)value);
            return value;
        }
        private static void OnCalendarDimensionsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnCalendarDimensionsChanged((Size)e.OldValue, (Size)e.NewValue);
        }
        /// <summary>
        /// Provides opportunity to coerce value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual Size OnCoerceCalendarDimensions(Size value)
        {
            // The dimensions are rounded up to whole numbers and kept at least 1. Example: 2.3 x 0
            // becomes 3 x 1. As a result, code that multiplies Width by Height always gets at
            // least one calendar.
            value.Width = Math.Max(1, Math.Ceiling(value.Width));
            value.Height = Math.Max(1, Math.Ceiling(value.Height));
            return value;
        }
        /// <summary>
        /// Called when CalendarDimensions property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnCalendarDimensionsChanged(Size oldValue, Size newValue)
        {
            this.UpdateCalendarDimension();
            this.UpdateCalendarDisplay(false, false);
        }

        /// <summary>
        /// Gets or sets the calendar dimensions. Represents a number of columns and rows to display with Width representing width and Height representing
        /// height. Calendar Dimensions of 1x1 centers month, width should be odd number, i.e. 1, 3, 5 etc in horizontal mode, otherwise control may skip
        /// first month to display. Setting both Width and Height to zero will yield to empty display.
        /// </summary>
        [Description("Indicates number of columns and rows of months displayed on control.")]
        public Size CalendarDimensions
        {
            get { return (Size)GetValue(CalendarDimensionsProperty); }
            set { SetValue(CalendarDimensionsProperty, value); }
        }
        #endregion

        #region NavigationVisibility

        /// <summary>
        /// Identifies the NavigationVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty NavigationVisibilityProperty =
            DependencyProperty.Register("NavigationVisibility", typeof(Visibility), typeof(MonthCalendar),
            new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets the visibility of the month navigation part located in the calendar header. By default header is visible.
        /// </summary>
        [DefaultValue(Visibility.Visible)]
        public Visibility NavigationVisibility
        {
            get { return (Visibility)GetValue(NavigationVisibilityProperty); }
            set { SetValue(NavigationVisibilityProperty, value); }
        }

        #endregion

        #region DisplayMonth

        /// <summary>
        /// Identifies the DisplayMonth dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayMonthProperty = DependencyProperty.Register(
            "DisplayMonth", typeof(DateTime), typeof(MonthCalendar),
            new UIPropertyMetadata(DateTime.Today, OnDisplayMonthChanged, OnCoerceDisplayMonth));

        private static object OnCoerceDisplayMonth(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceDisplayMonth((DateTime) value);
            return value;
        }

        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce DisplayMonth property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual DateTime OnCoerceDisplayMonth(DateTime value)
        {
            // DisplayMonth is always kept on the first of its month, and the time part is dropped.
            // Example: the 17th at 10:00 becomes the 1st at midnight. The navigation code and the
            // AddMonths walk in UpdateCalendarDisplay rely on this.
            if (value.Day != 1)
                value = new DateTime(value.Year, value.Month, 1);
            return value;
        }

        private static void OnDisplayMonthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnDisplayMonthChanged((DateTime) e.OldValue, (DateTime) e.NewValue);
        }

        /// <summary>
        /// Called when DisplayMonth has changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnDisplayMonthChanged(DateTime oldValue, DateTime newValue)
        {
            // The first argument of UpdateCalendarDisplay is the scroll direction, and the second
            // decides whether to animate. Since DisplayMonth is coerced to day 1, any real change
            // also changes the month or year.
            bool animate = newValue > oldValue;
            this.UpdateCalendarDisplay(animate, newValue.Year != oldValue.Year || (newValue.Month != oldValue.Month));
        }

        /// <summary>
        /// Gets or sets the first month that is displayed by calendar control. If CalendarDimensions property is set to size that displays more than one month
        /// then the displayed months will progress from DisplayMonth.
        /// </summary>
        public DateTime DisplayMonth
        {
            get { return (DateTime)GetValue(DisplayMonthProperty); }
            set { SetValue(DisplayMonthProperty, value); }
        }

        #endregion

        #region AnimationEnabled

        /// <summary>
        /// Identifies the AnimationEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty AnimationEnabledProperty = DependencyProperty.Register(
            "AnimationEnabled", typeof (bool), typeof (MonthCalendar), new UIPropertyMetadata(true));

        /// <summary>
        /// Animation between changing month is enabled 
        /// </summary>
        public bool AnimationEnabled
        {
            get { return (bool) GetValue(AnimationEnabledProperty); }
            set { SetValue(AnimationEnabledProperty, value); }
        }
        #endregion

        #region MinDate

        /// <summary>
        /// Identifies the MinDate dependency property.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty = DependencyProperty.Register(
            "MinDate", typeof (DateTime), typeof (MonthCalendar), new UIPropertyMetadata(DateTime.MinValue, OnMinDateChanged));

        private static void OnMinDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMinDateChanged((DateTime) e.OldValue, (DateTime) e.NewValue);
        }

        /// <summary>
        /// Called when MinDate property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMinDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Children get the new limit first, and then the selection is re-coerced, so a
            // selected date outside the new range is clamped.
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.MinDate = newValue;
            }

            CoerceValue(SelectedDateProperty);
        }

        /// <summary>
        /// Indicates minimum date and time that can be selected. Default value is DateTime.MinValue.
        /// </summary>
        [Description("Indicates minimum date and time that can be selected in the control.")]
        public DateTime MinDate
        {
            get { return (DateTime)GetValue(MinDateProperty); }
            set { SetValue(MinDateProperty, value); }
        }
        #endregion

        #region MaxDate

        /// <summary>
        /// Identifies the MaxDate dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxDateProperty = DependencyProperty.Register(
            "MaxDate", typeof (DateTime), typeof (MonthCalendar), new UIPropertyMetadata(DateTime.MaxValue, OnMaxDateChanged));

        private static void OnMaxDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMaxDateChanged((DateTime) e.OldValue, (DateTime) e.NewValue);
        }

        /// <summary>
        /// Called when MaxDate property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMaxDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Children get the new limit first, and then the selection is re-coerced, so a
            // selected date outside the new range is clamped.
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.MaxDate = newValue;
            }

            CoerceValue(SelectedDateProperty);
        }

        /// <summary>
        /// Indicates maximum date and time that can be selected. Default value is DateTime.MaxValue.
        /// </summary>
        [Description("Indicates maximum date and time that can be selected in the control.")]
        public DateTime MaxDate
        {
            get { return (DateTime)GetValue(MaxDateProperty); }
            set { SetValue(MaxDateProperty, value); }
        }
        #endregion

        #region SelectedDate

        /// <summary>
        /// Identifies the SelectedDate dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register(
            "SelectedDate", typeof (DateTime?), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnSelectedDateChanged, OnCoerceSelectedDate));

        private static object OnCoerceSelectedDate(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceSelectedDate((DateTime?) value);
            return value;
        }

        private static void OnSelectedDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnSelectedDateChanged((DateTime?) e.OldValue, (DateTime?) e.NewValue);
        }

        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce SelectedDate property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual DateTime? OnCoerceSelectedDate(DateTime? value)
        {
            DateTime? date = value;
            // The value is clamped into MinDate..MaxDate. Comparisons with a null DateTime? are
            // false, so null passes through unchanged and means no selection.
            if (date > MaxDate)
            {
                value = MaxDate;
            }
            else if (date < MinDate)
            {
                value = MinDate;
            }

            if (value != null)
            {
                // Only the date part is kept. Example: the 15th at 14:30 is stored as the 15th at
                // midnight. Equality checks against day labels depend on this.
                value = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day);
            }

            return value;
        }

        /// <summary>
        /// Called when SelectedDate has changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnSelectedDateChanged(DateTime? oldValue, DateTime? newValue)
        {
            // In MultiSelect the selected date becomes a one-day range through SelectionStart and
            // SelectionEnd. The children are not given SelectedDate directly in this mode.
            if (MultiSelect)
            {
                SelectionStart = newValue;
                SelectionEnd = newValue;
            }
            else
            {
                foreach (SingleMonthCalendar monthCalendar in _Calendars)
                {
                    monthCalendar.SelectedDate = newValue;
                }
            }

            // The events are raised after the children and the selection range have been updated,
            // so handlers see a consistent state.
            this.OnSelectedDateChanged();
        }

        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        public DateTime? SelectedDate
        {
            get { return (DateTime?) GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        #endregion

        #region AutoNavigate

        /// <summary>
        /// Identifies the AutoNavigate dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoNavigateProperty = DependencyProperty.Register(
            "AutoNavigate", typeof (bool), typeof (MonthCalendar),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether control automatically changes displayed month
        /// when navigation date into previous or next month that is currently not displayed. If UseAnimation
        /// is true changes will be animated. Default value is true.
        /// </summary>
        public bool AutoNavigate
        {
            get { return (bool) GetValue(AutoNavigateProperty); }
            set { SetValue(AutoNavigateProperty, value); }
        }
        #endregion

        #region DayNameLabelStyle

        /// <summary>
        /// Identifies the DayNameLabelStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty DayNameLabelStyleProperty = DependencyProperty.Register(
            "DayNameLabelStyle", typeof (Style), typeof (MonthCalendar), new UIPropertyMetadata(null, OnDayNameLabelStyleChanged));

        private static void OnDayNameLabelStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnDayNameLabelStyleChanged((Style) e.OldValue, (Style) e.NewValue);
        }

        /// <summary>
        /// Called when DayNameLabelStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDayNameLabelStyleChanged(Style oldValue, Style newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.DayNameLabelStyle = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the custom style used to styles day name lables of each SingleMonthCalendar control.
        /// </summary>
        [DefaultValue(null)]
        public Style DayNameLabelStyle
        {
            get { return (Style) GetValue(DayNameLabelStyleProperty); }
            set { SetValue(DayNameLabelStyleProperty, value); }
        }

        #endregion

        #region DayNames

        /// <summary>
        /// Identifies the DayNames dependency property.
        /// </summary>
        public static readonly DependencyProperty DayNamesProperty = DependencyProperty.Register(
            "DayNames", typeof (string[]), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnDayNamesChanged, OnCoerceDayNames));

        private static object OnCoerceDayNames(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceDayNames((string[]) value);
            return value;
        }

        private static void OnDayNamesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnDayNamesChanged((string[]) e.OldValue, (string[]) e.NewValue);
        }

        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce DayNames property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual string[] OnCoerceDayNames(string[] value)
        {
            // Null is allowed and means default names. Any other length throws when the value is
            // set.
            if (value != null && value.Length != 7)
            {
                throw new ArgumentException("DayNames must have exactly 7 items in collection.");
            }

            return value;
        }

        /// <summary>
        /// Called when DayNames property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDayNamesChanged(string[] oldValue, string[] newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.DayNames = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the custom day names displayed on header of calendar. Array size must be exactly seven day names
        /// indicating day names in order Sunday, Monday, Tuesday, Wednesday, Thursday, Friday and Saturday. First item corresponds
        /// to Sunday etc. Validation is done when changing property. DayNames property affects DayName and TwoLetterDayName as usual.
        /// </summary>
        [DefaultValue(null), System.ComponentModel.Localizable(true)]
        [Description("Indicates array of custom names for days displayed on calendar header.")]
        public string[] DayNames
        {
            get { return (string[]) GetValue(DayNamesProperty); }
            set { SetValue(DayNamesProperty, value); }
        }
        #endregion

        #region DayStyle

        /// <summary>
        /// Identifies the DayStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty DayStyleProperty = DependencyProperty.Register(
            "DayStyle", typeof (Style), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnDayStyleChanged));

        private static void OnDayStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnDayStyleChanged((Style) e.OldValue, (Style) e.NewValue);
        }

        /// <summary>
        /// Called when DayStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDayStyleChanged(Style oldValue, Style newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.DayStyle = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the custom style used to display day items.
        /// </summary>
        [DefaultValue(null)]
        public Style DayStyle
        {
            get { return (Style) GetValue(DayStyleProperty); }
            set { SetValue(DayStyleProperty, value); }
        }
        #endregion

        #region FirstDayOfWeek

        /// <summary>
        /// Identifies the FirstDayOfWeek dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstDayOfWeekProperty = DependencyProperty.Register(
            "FirstDayOfWeek", typeof (DayOfWeek), typeof (MonthCalendar), new UIPropertyMetadata(DayOfWeek.Sunday,
                OnFirstDayOfWeekChanged));

        private static void OnFirstDayOfWeekChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnFirstDayOfWeekChanged((DayOfWeek) e.OldValue, (DayOfWeek) e.NewValue);
        }

        /// <summary>
        /// Called when FirstDayOfWeek property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnFirstDayOfWeekChanged(DayOfWeek oldValue, DayOfWeek newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.FirstDayOfWeek = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the value that indicates the first day of the week in the calendar.
        /// </summary>
        [DefaultValue(DayOfWeek.Sunday)]
        [Description("Indicates first day of week displayed on the calendar.")]
        public DayOfWeek FirstDayOfWeek
        {
            get { return (DayOfWeek) GetValue(FirstDayOfWeekProperty); }
            set { SetValue(FirstDayOfWeekProperty, value); }
        }

        #endregion

        #region MonthNames

        /// <summary>
        /// Identifies the MonthNames dependency property.
        /// </summary>
        public static readonly DependencyProperty MonthNamesProperty = DependencyProperty.Register(
            "MonthNames", typeof (string[]), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnMonthNamesChanged, OnCoerceMonthNames));

        private static object OnCoerceMonthNames(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceMonthNames((string[]) value);
            return value;
        }

        private static void OnMonthNamesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMonthNamesChanged((string[]) e.OldValue, (string[]) e.NewValue);
        }

        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce MonthNames property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual string[] OnCoerceMonthNames(string[] value)
        {
            // Null is allowed and means names from the culture. Any other length throws when the
            // value is set.
            if (value != null && value.Length != 12)
                throw new ArgumentException("MonthNames property must have 12 members");
            return value;
        }

        /// <summary>
        /// Called when MonthNames property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMonthNamesChanged(string[] oldValue, string[] newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.MonthNames = newValue;
            }
        }

        /// <summary>
        /// Gets or sets array of custom month names in order from January to December. Array must contain exactly twelve items. If value is null, default month name
        /// will be taken from the culture calendar.
        /// </summary>
        public string[] MonthNames
        {
            get { return (string[]) GetValue(MonthNamesProperty); }
            set { SetValue(MonthNamesProperty, value); }
        }

        #endregion

        #region MultiSelect

        /// <summary>
        /// Identifies the MultiSelect dependency property.
        /// </summary>
        public static readonly DependencyProperty MultiSelectProperty = DependencyProperty.Register(
            "MultiSelect", typeof (bool), typeof (MonthCalendar), new UIPropertyMetadata(false,
                OnMultiSelectChanged, OnCoerceMultiSelect));

        private static object OnCoerceMultiSelect(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceMultiSelect((bool) value);
            return value;
        }

        private static void OnMultiSelectChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMultiSelectChanged((bool) e.OldValue, (bool) e.NewValue);
        }

        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce MultiSelect property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual bool OnCoerceMultiSelect(bool value)
        {
            return value;
        }

        /// <summary>
        /// Called when MultiSelect property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMultiSelectChanged(bool oldValue, bool newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                // Children select on click only in single-select mode. In MultiSelect the mouse
                // handlers here build the range.
                monthCalendar.AutoSelect = !newValue;
            }
        }

        /// <summary>
        /// Gets or sets whether control allows multiple days to be select by clicking the mouse on the calendar display. Default value 
        /// is false.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates whether multiple days can be selected by clicking each day.")]
        public bool MultiSelect
        {
            get { return (bool) GetValue(MultiSelectProperty); }
            set { SetValue(MultiSelectProperty, value); }
        }

        #endregion

        #region ShowTodayMarker
        /// <summary>
        /// Identifies the ShowTodayMarker dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowTodayMarkerProperty =
            DependencyProperty.Register("ShowTodayMarker", typeof(bool), typeof(MonthCalendar),
            new UIPropertyMetadata(true, OnShowTodayMarkerChanged));
        private static void OnShowTodayMarkerChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnShowTodayMarkerChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when ShowTodayMarker property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnShowTodayMarkerChanged(bool oldValue, bool newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.ShowTodayMarker = newValue;
            }
        }
        /// <summary>
        /// Gets or sets whether the marker that indicates TodayDate is visible on the calendar.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates whether today marker that indicates TodayDate is visible on the calendar.")]
        public bool ShowTodayMarker
        {
            get { return (bool)GetValue(ShowTodayMarkerProperty); }
            set { SetValue(ShowTodayMarkerProperty, value); }
        }
        #endregion

        #region ShowWeekNumbers

        /// <summary>
        /// Identifies the ShowWeekNumbers dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowWeekNumbersProperty = DependencyProperty.Register(
            "ShowWeekNumbers", typeof(bool), typeof(MonthCalendar), new UIPropertyMetadata(false,
                OnShowWeekNumbersChanged));
        private static void OnShowWeekNumbersChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnShowWeekNumbersChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when ShowWeekNumbers property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnShowWeekNumbersChanged(bool oldValue, bool newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.ShowWeekNumbers = newValue;
            }
        }
        /// <summary>
        /// Gets or sets whether the calendar displays week of the year next to each week.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates whether week of year is visible.")]
        public bool ShowWeekNumbers
        {
            get { return (bool)GetValue(ShowWeekNumbersProperty); }
            set { SetValue(ShowWeekNumbersProperty, value); }
        }
        #endregion

        #region TodayDate

        /// <summary>
        /// Identifies the TodayDate dependency property.
        /// </summary>
        public static readonly DependencyProperty TodayDateProperty = DependencyProperty.Register(
            "TodayDate", typeof (DateTime?), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnTodayDateChanged));

        private static void OnTodayDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnTodayDateChanged((DateTime?) e.OldValue, (DateTime?) e.NewValue);
        }

        /// <summary>
        /// Called when TodayDate property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnTodayDateChanged(DateTime? oldValue, DateTime? newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.TodayDate = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the date that will be displayed as "Today" date on the calendar. By default it is automatically
        /// updated when new day comes.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? TodayDate
        {
            get { return (DateTime?) GetValue(TodayDateProperty); }
            set { SetValue(TodayDateProperty, value); }
        }
        #endregion

        #region TrailingDayStyle

        /// <summary>
        /// Identifies the TrailingDayStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty TrailingDayStyleProperty = DependencyProperty.Register(
            "TrailingDayStyle", typeof (Style), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnTrailingDayStyleChanged));

        private static void OnTrailingDayStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnTrailingDayStyleChanged((Style) e.OldValue, (Style) e.NewValue);
        }

        /// <summary>
        /// Called when TrailingDayStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnTrailingDayStyleChanged(Style oldValue, Style newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.TrailingDayStyle = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the custom style used to styles trailing days items.
        /// </summary>
        [DefaultValue(null)]
        public Style TrailingDayStyle
        {
            get { return (Style) GetValue(TrailingDayStyleProperty); }
            set { SetValue(TrailingDayStyleProperty, value); }
        }

        #endregion

        #region TrailingDaysVisible

        /// <summary>
        /// Identifies the TrailingDaysVisible dependency property.
        /// </summary>
        public static readonly DependencyProperty TrailingDaysVisibleProperty = DependencyProperty.Register(
            "TrailingDaysVisible", typeof (bool), typeof (MonthCalendar), new UIPropertyMetadata(true, OnTrailingDaysVisibleChanged));

        private static void OnTrailingDaysVisibleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnTrailingDaysVisibleChanged((bool) e.OldValue, (bool) e.NewValue);
        }

        /// <summary>
        /// Called when TrailingDaysVisible property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnTrailingDaysVisibleChanged(bool oldValue, bool newValue)
        {
            // The shared trailing-days rule is used, so children of a multi-month layout get false
            // even when TrailingDaysVisible is true.
            bool visible = GetTrailingDaysVisible();
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.TrailingDaysVisible = visible;
            }
        }

        /// <summary>
        /// Gets or sets whether trailing days are displayed when displaying one month dimension. They always
        /// get displayed in CalendarDimension that shows more than one month. Default value is true.
        /// </summary>
        [DefaultValue(true)]
        public bool TrailingDaysVisible
        {
            get { return (bool) GetValue(TrailingDaysVisibleProperty); }
            set { SetValue(TrailingDaysVisibleProperty, value); }
        }

        #endregion

        #region TwoLetterDayName

        /// <summary>
        /// Identifies the TwoLetterDayName dependency property.
        /// </summary>
        public static readonly DependencyProperty TwoLetterDayNameProperty = DependencyProperty.Register(
            "TwoLetterDayName", typeof (bool), typeof (MonthCalendar), new UIPropertyMetadata(true, OnTwoLetterDayNameChanged));

        private static void OnTwoLetterDayNameChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnTwoLetterDayNameChanged((bool) e.OldValue, (bool) e.NewValue);
        }

        /// <summary>
        /// Called when TwoLetterDayName property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnTwoLetterDayNameChanged(bool oldValue, bool newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.TwoLetterDayName = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the value that determines whether to use two-letter day names that are associated with the calendar, instead of single-letter day names.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates whether control uses the two letter day names.")]
        public bool TwoLetterDayName
        {
            get { return (bool) GetValue(TwoLetterDayNameProperty); }
            set { SetValue(TwoLetterDayNameProperty, value); }
        }

        #endregion

        #region WeekendDaysSelectable

        /// <summary>
        /// Identifies the WeekendDaysSelectable dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekendDaysSelectableProperty = DependencyProperty.Register(
            "WeekendDaysSelectable", typeof (bool), typeof (MonthCalendar), new UIPropertyMetadata(true, OnWeekendDaysSelectableChanged));

        private static void OnWeekendDaysSelectableChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnWeekendDaysSelectableChanged((bool) e.OldValue, (bool) e.NewValue);
        }

        /// <summary>
        /// Called when WeekendDaysSelectable property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnWeekendDaysSelectableChanged(bool oldValue, bool newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.WeekendDaysSelectable = newValue;
            }
        }

        /// <summary>
        /// Gets or sets whether weekend days can be selected. Property works in conjuction with DateEffects ability to disable weekend days. This property
        /// allows selection of weekend days ignoring the DateEffects.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates whether weekend days can be selected.")]
        public bool WeekendDaysSelectable
        {
            get { return (bool) GetValue(WeekendDaysSelectableProperty); }
            set { SetValue(WeekendDaysSelectableProperty, value); }
        }

        #endregion

        #region WeekLabelStyle

        /// <summary>
        /// Identifies the WeekLabelStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekLabelStyleProperty = DependencyProperty.Register(
            "WeekLabelStyle", typeof (Style), typeof (MonthCalendar), new UIPropertyMetadata(null,
                OnWeekLabelStyleChanged));

        private static void OnWeekLabelStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnWeekLabelStyleChanged((Style) e.OldValue, (Style) e.NewValue);
        }

        /// <summary>
        /// Called when WeekLabelStyle property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnWeekLabelStyleChanged(Style oldValue, Style newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.WeekLabelStyle = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the custom style used to display week number of the year labels.
        /// </summary>
        [DefaultValue(null)]
        public Style WeekLabelStyle
        {
            get { return (Style) GetValue(WeekLabelStyleProperty); }
            set { SetValue(WeekLabelStyleProperty, value); }
        }

        #endregion

        #region WeekOfYearRule

        /// <summary>
        /// Identifies the WeekOfYearRule dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekOfYearRuleProperty = DependencyProperty.Register(
            "WeekOfYearRule", typeof (CalendarWeekRule), typeof (MonthCalendar), new UIPropertyMetadata(CalendarWeekRule.FirstDay,
                OnWeekOfYearRuleChanged));
        private static void OnWeekOfYearRuleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnWeekOfYearRuleChanged((CalendarWeekRule) e.OldValue, (CalendarWeekRule) e.NewValue);
        }

        /// <summary>
        /// Called when WeekOfYearRule property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnWeekOfYearRuleChanged(CalendarWeekRule oldValue, CalendarWeekRule newValue)
        {
            foreach (SingleMonthCalendar monthCalendar in _Calendars)
            {
                monthCalendar.WeekOfYearRule = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the value that indicates the rule that is used to determine the first calendar week of the year.
        /// </summary>
        [DefaultValue(CalendarWeekRule.FirstDay)]
        [Description("Indicates rule used to determine first week of the year for week of year display on calendar.")]
        public CalendarWeekRule WeekOfYearRule
        {
            get { return (CalendarWeekRule) GetValue(WeekOfYearRuleProperty); }
            set { SetValue(WeekOfYearRuleProperty, value); }
        }

        #endregion

        #region SelectedDateChanged Routed Event

        /// <summary>
        /// SelectedDateChanged routed event.
        /// </summary>
        public static readonly RoutedEvent SelectedDateChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedDateChanged",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MonthCalendar));

        /// <summary>
        /// Occurs when SelectedDate property changes.
        /// </summary>
        public event RoutedEventHandler SelectedDateChanged
        {
            add { AddHandler(SelectedDateChangedEvent, value); }
            remove { RemoveHandler(SelectedDateChangedEvent, value); }
        }
        /// <summary>
        /// PreviewSelectedDate routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewSelectedDateChangedEvent =
            EventManager.RegisterRoutedEvent("PreviewSelectedDateChanged",
                RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(MonthCalendar));
        /// <summary>
        /// Occurs when SelectedDate property changes.
        /// </summary>
        public event RoutedEventHandler PreviewSelectedDateChanged
        {
            add { AddHandler(PreviewSelectedDateChangedEvent, value); }
            remove { RemoveHandler(PreviewSelectedDateChangedEvent, value); }
        }

        /// <summary>
        /// Raises the SelectedDateChanged event.
        /// </summary>
        protected virtual void OnSelectedDateChanged()
        {
            // The tunnelling preview runs first. If a handler marks it Handled, the bubbling
            // SelectedDateChanged is not raised, but the property value has already changed.
            RoutedEventArgs e = new RoutedEventArgs(PreviewSelectedDateChangedEvent);
            RaiseEvent(e);
            if (e.Handled)
                return;

            RoutedEventArgs newEvent = new RoutedEventArgs(SelectedDateChangedEvent);
            RaiseEvent(newEvent);
        }
        #endregion

        /// <summary>
        /// Gets the collection of calendars included in this month calendar display.
        /// </summary>
        [Browsable(false), Bindable(false)]
        public ReadOnlyCollection<SingleMonthCalendar> Calendars
        {
            get
            {
                // The wrapper is created once and is a live view, so later changes to the calendar
                // list show through it.
                if (_CalendarsReadOnly == null)
                    _CalendarsReadOnly = new ReadOnlyCollection<SingleMonthCalendar>(_Calendars);
                return _CalendarsReadOnly;
            }
        }

        #region MaxSelectionCount
        /// <summary>
        /// Identifies the MaxSelectionCount dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxSelectionCountProperty =
            DependencyProperty.Register("MaxSelectionCount", typeof(int), typeof(MonthCalendar),
            new UIPropertyMetadata(7, OnMaxSelectionCountChanged));
        private static void OnMaxSelectionCountChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnMaxSelectionCountChanged((int)e.OldValue, (int)e.NewValue);
        }
        /// <summary>
        /// Called when MaxSelectionCount property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnMaxSelectionCountChanged(int oldValue, int newValue)
        {
            
        }
        /// <summary>
        /// Gets or sets maximum number of days that can be selected. Default value is 7.
        /// </summary>
        [DefaultValue(7)]
        [Description("Gets or sets the maximum number of days that can be selected in a month calendar control.")]
        public int MaxSelectionCount
        {
            get { return (int)GetValue(MaxSelectionCountProperty); }
            set { SetValue(MaxSelectionCountProperty, value); }
        }
        #endregion

        #region SelectionStart
        /// <summary>
        /// Identifies the SelectionStart dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionStartProperty =
            DependencyProperty.Register("SelectionStart", typeof(DateTime?), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnSelectionStartChanged, OnCoerceSelectionStart));
        private static object OnCoerceSelectionStart(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceSelectionStart((DateTime?)value);
            return value;
        }
        private static void OnSelectionStartChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnSelectionStartChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce SelectionStart property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual DateTime? OnCoerceSelectionStart(DateTime? value)
        {
            return value;
        }
        /// <summary>
        /// Called when SelectionStart property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnSelectionStartChanged(DateTime? oldValue, DateTime? newValue)
        {
            // SelectionEnd is re-coerced first so it keeps to the rules in OnCoerceSelectionEnd
            // for the new start: it becomes null when the start is null, and it is clamped into
            // the allowed window when the start moves. Re-coercing can raise
            // OnSelectionEndChanged, which reapplies the range and raises SelectedDateChanged.
            this.CoerceValue(SelectionEndProperty);
            if(MultiSelect)
            {
                // The start falls back to DateTime.MinValue only when it has been cleared.
                DateTime start = DateTime.MinValue;
                if (SelectionStart != null) start = SelectionStart.Value;

                DateTime end = start;
                // The range passed here ends at SelectionEnd, and collapses to the start day
                // when there is no end. Start falls back to
                // DateTime.MinValue only when the start was cleared.
                if (SelectionEnd != null) end = SelectionEnd.Value;
                
                this.ApplyMultiSelect(start, end);
            }
        }
        /// <summary>
        /// Gets or sets start of the selection when control runs in MultiSelect mode.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? SelectionStart
        {
            get { return (DateTime?)GetValue(SelectionStartProperty); }
            set { SetValue(SelectionStartProperty, value); }
        }
        #endregion

        #region SelectionEnd
        /// <summary>
        /// Identifies the SelectionEnd dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionEndProperty =
            DependencyProperty.Register("SelectionEnd", typeof(DateTime?), typeof(MonthCalendar),
            new UIPropertyMetadata(null, OnSelectionEndChanged, OnCoerceSelectionEnd));
        private static object OnCoerceSelectionEnd(DependencyObject o, object value)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                return monthCalendar.OnCoerceSelectionEnd((DateTime?)value);
            return value;
        }
        private static void OnSelectionEndChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendar monthCalendar = o as MonthCalendar;
            if (monthCalendar != null)
                monthCalendar.OnSelectionEndChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called to allow sub-classes the opportunity to coerce SelectionEnd property.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        protected virtual DateTime? OnCoerceSelectionEnd(DateTime? value)
        {
            if(value != null)
            {
                // Coercion rules for the end. Without a start the end is always null. An end
                // before the start becomes the start. An end MaxSelectionCount days or more past
                // the start is pulled back so the range spans exactly MaxSelectionCount days
                // counting both ends. Example: with a start on day 1 and MaxSelectionCount 7, an
                // end on day 10 is 9 days away, so it becomes day 7, which gives days 1 to 7.
                if (SelectionStart == null)
                    value = null;
                else if (value.Value < SelectionStart.Value)
                    value = SelectionStart;
                else if (SelectionStart != null && value.Value.Subtract(SelectionStart.Value).TotalDays >= MaxSelectionCount)
                    value = SelectionStart.Value.AddDays(MaxSelectionCount - 1);
            }
            return value;
        }
        /// <summary>
        /// Called when SelectionEnd property has changed.
        /// </summary>
        /// <param name="oldValue">Previous value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnSelectionEndChanged(DateTime? oldValue, DateTime? newValue)
        {
            if(MultiSelect)
            {
                DateTime start = DateTime.MinValue;
                if (SelectionStart != null) start = SelectionStart.Value;

                // The end falls back to the start when cleared, so the range then collapses to a
                // single day.
                DateTime end = start;
                if (newValue != null) end = newValue.Value;
                
                this.ApplyMultiSelect(start, end);
                // Every accepted end change raises the selection events, including the re-coercion
                // triggered from OnSelectionStartChanged.
                OnSelectedDateChanged();
            }
        }
        /// <summary>
        /// Gets or sets end of the selection when MultiSelect property is set to true.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? SelectionEnd
        {
            get { return (DateTime?)GetValue(SelectionEndProperty); }
            set { SetValue(SelectionEndProperty, value); }
        }
        #endregion

        #region TodayButtonVisibility
        /// <summary>
        /// Identifies the TodayButtonVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty TodayButtonVisibilityProperty =
            DependencyProperty.Register("TodayButtonVisibility", typeof(Visibility), typeof(MonthCalendar),
            new UIPropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Gets or sets whether footer "Today" button is visible on the calendar.
        /// </summary>
        public Visibility TodayButtonVisibility
        {
            get { return (Visibility)GetValue(TodayButtonVisibilityProperty); }
            set { SetValue(TodayButtonVisibilityProperty, value); }
        }
        #endregion

        #region ClearButtonVisibility
        /// <summary>
        /// Identifies the ClearButtonVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty ClearButtonVisibilityProperty =
            DependencyProperty.Register("ClearButtonVisibility", typeof(Visibility), typeof(MonthCalendar),
            new UIPropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Gets or sets whether footer "Clear" button is visible on the calendar.
        /// </summary>
        public Visibility ClearButtonVisibility
        {
            get { return (Visibility)GetValue(ClearButtonVisibilityProperty); }
            set { SetValue(ClearButtonVisibilityProperty, value); }
        }
        #endregion

        #region TodayButtonContent
        /// <summary>
        /// Identifies the TodayButtonContent dependency property.
        /// </summary>
        public static readonly DependencyProperty TodayButtonContentProperty =
            DependencyProperty.Register("TodayButtonContent", typeof(object), typeof(MonthCalendar),
            new UIPropertyMetadata("Today"));
        /// <summary>
        /// Gets or sets the content for the "Today" button located in footer of the control.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public object TodayButtonContent
        {
            get { return GetValue(TodayButtonContentProperty); }
            set { SetValue(TodayButtonContentProperty, value); }
        }
        #endregion

        #region ClearButtonContent
        /// <summary>
        /// Identifies the ClearButtonContent dependency property.
        /// </summary>
        public static readonly DependencyProperty ClearButtonContentProperty =
            DependencyProperty.Register("ClearButtonContent", typeof(object), typeof(MonthCalendar),
            new UIPropertyMetadata("Clear"));
        /// <summary>
        /// Gets or sets the content for the "Clear" button located in footer of the control.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public object ClearButtonContent
        {
            get { return GetValue(ClearButtonContentProperty); }
            set { SetValue(ClearButtonContentProperty, value); }
        }
        #endregion

        #region CornerRadius
        /// <summary>
        /// Identifies the CornerRadius dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(MonthCalendar),
            new UIPropertyMetadata(new CornerRadius()));
        /// <summary>
        /// Gets or sets the border corner radius for main calendar rectangle.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        #endregion

        #endregion
        private List<SingleMonthCalendar> _Calendars = new List<SingleMonthCalendar>();
        private ReadOnlyCollection<SingleMonthCalendar> _CalendarsReadOnly;

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The grid has to be found before the layout is built, and the layout has to be built
            // before months are assigned to it.
            _Grid = GetTemplateChild("CalendarGrid") as Grid;
            this.UpdateCalendarDimension();
            this.UpdateCalendarDisplay(false, false);
            base.OnApplyTemplate();
        }

        /// <summary>
        /// This only redraws the existing children, for marked-date changes that do not alter
        /// months or layout.
        /// </summary>
        private void UpdateDisplay()
        {
            foreach (SingleMonthCalendar singleMonthCalendar in _Calendars)
            {
                singleMonthCalendar.UpdateCalendarDisplay();
            }
        }

        private void UpdateCalendarDisplay(bool isNewMonthGreaterThanPrevious, bool animateTransition)
        {
            DateTime displayMonth = this.DisplayMonth;
            StateAnimationControl stateAnimationControl = GetTemplateChild("StateAnimation") as StateAnimationControl;
            bool executeAnimation = false;
            // Animation needs a month or year change, an available StateAnimation template part
            // that is not already animating, a multi-month layout (see GetAnimationEnabled) and an
            // initialized control.
            if (animateTransition && stateAnimationControl != null && !stateAnimationControl.IsAnimating
                && GetAnimationEnabled() && IsInitialized)
            {
                // Moving forward scrolls right-to-left and moving back scrolls left-to-right, so
                // the content moves in the direction of travel.
                if (isNewMonthGreaterThanPrevious)
                    stateAnimationControl.AnimationType = eStateAnimationType.ScrollFromRightToLeft;
                else
                    stateAnimationControl.AnimationType = eStateAnimationType.ScrollFromLeftToRight;
                // StartStateTransition runs before the child calendars get their new months, and
                // AnimateStateTransition runs after. The transition therefore spans the old and
                // new content. Keep this order when adding steps in between.
                stateAnimationControl.StartStateTransition();
                executeAnimation = true;
            }
            foreach (SingleMonthCalendar singleMonthCalendar in _Calendars)
            {
                singleMonthCalendar.DisplayMonth = displayMonth;
                // AddMonths throws past the last representable month. The loop then stops, and the
                // remaining calendars keep whatever month they showed before.
                try
                {
                    displayMonth = displayMonth.AddMonths(1);
                }
                catch (ArgumentOutOfRangeException)
                {
                    break;
                }
            }

            // The children's day labels are rebuilt for the new months, so the multi-select
            // highlight has to be reapplied after them.
            if(MultiSelect)
            {
                this.UpdateMultiSelectDisplay();
            }

            if (executeAnimation)
                stateAnimationControl.AnimateStateTransition();
        }
        private void UpdateMultiSelectDisplay()
        {
            // The range is rebuilt from the stored start and end. A missing end collapses the
            // range to the start day.
            DateTime start = DateTime.MinValue;
            if (SelectionStart != null) start = SelectionStart.Value;

            DateTime end = start;
            if (SelectionEnd != null) end = SelectionEnd.Value;

            this.ApplyMultiSelect(start, end);
        }
        private bool GetTrailingDaysVisible()
        {
            Size dimensions = this.CalendarDimensions;
            // Trailing days show only in a 1x1 layout and only if the property allows them.
            // Example: a 2x1 layout gives 2, so the result is false. The cast is exact because the
            // dimensions are coerced to whole numbers.
            return ((int)(dimensions.Width * dimensions.Height) == 1) && TrailingDaysVisible;
        }

        private void UpdateCalendarDimension()
        {
            // Nothing can be built before initialization or before the template supplies
            // CalendarGrid. OnApplyTemplate calls this again once the grid exists.
            if (!IsInitialized || _Grid == null) return;
            Size dimensions = this.CalendarDimensions;
            int calendarCount = (int)(dimensions.Width * dimensions.Height);
            bool trailingDaysVisible = this.GetTrailingDaysVisible();
            // Number of calendars must match calendar dimensions
            if (_Calendars.Count > calendarCount)
            {
                // Surplus calendars are removed from the end, so the earliest months in reading
                // order are kept.
                while (_Calendars.Count > calendarCount)
                {
                    SingleMonthCalendar mc = _Calendars[_Calendars.Count - 1];
                    if (_Grid.Children.Contains(mc))
                    {
                        _Grid.Children.Remove(mc);
                    }
                    _Calendars.Remove(mc);
                }
            }
            if (calendarCount > _Calendars.Count)
            {
                while (calendarCount > _Calendars.Count)
                {
                    // New calendars copy the current settings (see CreateSingleMonthCalendar).
                    // Trailing-day visibility is then overwritten with the value for the new
                    // layout.
                    SingleMonthCalendar singleMonthCalendar = CreateSingleMonthCalendar();
                    singleMonthCalendar.TrailingDaysVisible = trailingDaysVisible;
                    _Calendars.Add(singleMonthCalendar);
                    _Grid.Children.Add(singleMonthCalendar);
                }
            }
            // The column and row definitions are rebuilt only when their count differs from the
            // coerced dimensions, so existing definitions survive an unchanged size.
            if (_Grid.ColumnDefinitions.Count != dimensions.Width)
            {
                _Grid.ColumnDefinitions.Clear();
                for (int i = 0; i < dimensions.Width; i++)
                {
                    ColumnDefinition columnDefinition = new ColumnDefinition();
                    _Grid.ColumnDefinitions.Add(columnDefinition);
                }
            }
            if (_Grid.RowDefinitions.Count != dimensions.Height)
            {
                _Grid.RowDefinitions.Clear();
                for (int i = 0; i < dimensions.Height; i++)
                {
                    RowDefinition rowDefinition = new RowDefinition();
                    _Grid.RowDefinitions.Add(rowDefinition);
                }
            }

            // Calendars are placed row-major, at index r * Width + c, so successive months run
            // left to right and then down. Example: in a 3x2 layout index 4 is row 1, column 1,
            // which is the fifth month.
            int index = 0;
            for (int r = 0; r < dimensions.Height; r++)
            {
                for (int c = 0; c < dimensions.Width; c++)
                {
                    SingleMonthCalendar singleMonthCalendar = _Calendars[index];
                    Grid.SetRow(singleMonthCalendar, r);
                    Grid.SetColumn(singleMonthCalendar, c);
                    // In a single-column layout the top calendar carries both arrows. Its own
                    // animation is enabled only when it is the sole calendar, because in that case
                    // navigation is delegated to it.
                    if (dimensions.Width == 1 && r == 0)
                    {
                        singleMonthCalendar.NextMonthButtonVisibility = Visibility.Visible;
                        singleMonthCalendar.PreviousMonthButtonVisibility = Visibility.Visible;
                        if (calendarCount == 1)
                            singleMonthCalendar.AnimationEnabled = AnimationEnabled;
                        else
                            singleMonthCalendar.AnimationEnabled = false;
                    }
                    else if (dimensions.Width > 1)
                    {
                        // In a multi-column layout the previous arrow goes to the top-left
                        // calendar and the next arrow to the top-right one. All other calendars
                        // have none.
                        if (r == 0 && c == 0)
                        {
                            singleMonthCalendar.NextMonthButtonVisibility = Visibility.Collapsed;
                            singleMonthCalendar.PreviousMonthButtonVisibility = Visibility.Visible;
                        }
                        else if (r == 0 && (c == dimensions.Width - 1))
                        {
                            singleMonthCalendar.PreviousMonthButtonVisibility = Visibility.Collapsed;
                            singleMonthCalendar.NextMonthButtonVisibility = Visibility.Visible;
                        }
                        else
                        {
                            singleMonthCalendar.PreviousMonthButtonVisibility = Visibility.Collapsed;
                            singleMonthCalendar.NextMonthButtonVisibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        // This is reached only in a single-column layout below the first row,
                        // where the arrows belong to the top calendar.
                        singleMonthCalendar.PreviousMonthButtonVisibility = Visibility.Collapsed;
                        singleMonthCalendar.NextMonthButtonVisibility = Visibility.Collapsed;
                    }
                    
                    index++;
                }
            }
        }

        private SingleMonthCalendar CreateSingleMonthCalendar()
        {
            // Children do not navigate themselves (AutoNavigate false), so their arrow clicks
            // bubble up to OnButtonClick and this control moves all months together. AutoSelect is
            // off in MultiSelect so that mouse selection is driven here.
            return new SingleMonthCalendar()
            {
                OwnerMonthCalendar = this, AutoNavigate = false, AnimationEnabled = false, MinDate = this.MinDate, MaxDate = this.MaxDate,
                SelectedDate = this.SelectedDate, DayNameLabelStyle = this.DayNameLabelStyle, DayStyle = this.DayStyle, TrailingDayStyle = this.TrailingDayStyle,
                ShowWeekNumbers = this.ShowWeekNumbers, ShowTodayMarker = this.ShowTodayMarker, MonthNames = this.MonthNames, FirstDayOfWeek = this.FirstDayOfWeek,
                DayNames = this.DayNames, TodayDate = TodayDate, TrailingDaysVisible = this.TrailingDaysVisible,
                TwoLetterDayName = this.TwoLetterDayName, WeekendDaysSelectable = this.WeekendDaysSelectable, 
                WeekLabelStyle = this.WeekLabelStyle, WeekOfYearRule = WeekOfYearRule,
                AutoSelect = !MultiSelect
            };
        }
        private static void OnButtonClick(object sender, RoutedEventArgs e)
        {
            ((MonthCalendar) sender).OnButtonClick(e);
        }
        private void OnButtonClick(RoutedEventArgs e)
        {
            Button button = e.OriginalSource as Button;
            // Handle only event coming from the buttons in this month calendar
            if (!AutoNavigate || button == null)
                return;
            // Buttons are recognised by their template names. Renaming them in a template
            // disconnects these actions.
            if (button.Name == "ButtonPreviousMonth")
            {
                e.Handled = true;
                this.PreviousMonth();
            }
            else if (button.Name == "ButtonNextMonth")
            {
                e.Handled = true;
                this.NextMonth();
            }
            else if (button.Name == "TodayButton")
            {
                e.Handled = true;
                // An explicitly set TodayDate takes precedence over the system date for the Today
                // button.
                DateTime date = TodayDate ?? DateTime.Today;
                SelectedDate = date;
                // The month is changed after the selection, so the view ends on the month that
                // contains the selected day.
                DisplayMonth = new DateTime(date.Year, date.Month, 1);
            }
            else if (button.Name == "ClearButton")
            {
                e.Handled = true;
                SelectedDate = null;
                // In MultiSelect the range has to be cleared as well. Clearing the start also
                // nulls the end through coercion.
                if(MultiSelect)
                {
                    SelectionStart = null;
                    SelectionEnd = null;
                }
            }
        }

        /// <summary>
        /// Navigates to previous month in calendar display.
        /// </summary>
        public void PreviousMonth()
        {
            DateTime displayDate = DisplayMonth;
            // This moves back to day 1, which is a no-op while DisplayMonth is coerced, before
            // stepping back one month.
            displayDate = displayDate.AddDays(-(DisplayMonth.Day - 1));
            displayDate = displayDate.AddMonths(-1);
            DateTime minDate = MinDate;

            // MinDate is truncated to the first of its month, so the month that contains MinDate
            // can still be displayed. DateTime.MinValue is left alone because it is already the
            // earliest day.
            if (MinDate != DateTime.MinValue) minDate = minDate.AddDays(-(minDate.Day - 1));

            // Navigation stops once the previous month would start before the month of MinDate.
            if (displayDate < minDate)
                return;

            Size dim = CalendarDimensions;
            // A lone calendar navigates itself so that its own animation plays. Its resulting
            // month is then copied back to keep DisplayMonth in step.
            if (dim.Width == 1 && dim.Height == 1 && _Calendars.Count == 1)
            {
                _Calendars[0].PreviousMonth();
                DisplayMonth = _Calendars[0].DisplayMonth;
            }
            else
                DisplayMonth = displayDate;
        }

        /// <summary>
        /// Navigates to next month in calendar display.
        /// </summary>
        public void NextMonth()
        {
            DateTime displayDate;
            try
            {
                displayDate = DisplayMonth;
                // This moves to the last day of the month and then adds a month, which always
                // lands inside the next month. Example: from the 1st of a 31-day month, +30 days
                // gives the 31st, and AddMonths(1) then gives the last day of the following month.
                // Coercion later sets the day to 1.
                displayDate = displayDate.AddDays(EditorsSettings.GetActiveCulture().Calendar.GetDaysInMonth(DisplayMonth.Year, DisplayMonth.Month) - DisplayMonth.Day);
                displayDate = displayDate.AddMonths(1);
            }
            catch (ArgumentException)
            {
                // In the last representable month AddMonths throws. ArgumentOutOfRangeException
                // derives from ArgumentException, so navigation simply does nothing.
                return;
            }
            DateTime maxDate = MaxDate;
            // MaxDate is extended to the end of its month, so the month that contains MaxDate
            // remains reachable. DateTime.MaxValue is skipped because it is already the last day.
            if (maxDate != DateTime.MaxValue)maxDate = maxDate.AddDays(EditorsSettings.GetActiveCulture().Calendar.GetDaysInMonth(maxDate.Year, maxDate.Month) - maxDate.Day);
            if (displayDate > maxDate)
                return;

            Size dim = CalendarDimensions;
            if (dim.Width == 1 && dim.Height == 1 && _Calendars.Count == 1)
            {
                _Calendars[0].NextMonth();
                DisplayMonth = _Calendars[0].DisplayMonth;
            }
            else
                DisplayMonth = displayDate;
        }

        /// <summary>
        /// Returns whether this control animates month changes; a single month display animates on its own.
        /// </summary>
        /// <returns></returns>
        private bool GetAnimationEnabled()
        {
            Size calDim = CalendarDimensions;
            // A 1x1 layout animates inside its own child calendar. Animating here as well would
            // run two transitions for one change.
            if (calDim.Width == 1 && calDim.Height == 1)
                return false;
            return AnimationEnabled;
        }

        #region Single Calendar Month Events Handling

        private static void OnSingleMonthSelectedDateChanged(object o, RoutedEventArgs e)
        {
            ((MonthCalendar) o).OnSingleMonthSelectedDateChanged(e);
        }

        private void OnSingleMonthSelectedDateChanged(RoutedEventArgs e)
        {
            // OriginalSource is the child that changed. Copying its date into SelectedDate pushes
            // it back to every child through OnSelectedDateChanged, which keeps all months in
            // agreement.
            SingleMonthCalendar mc = e.OriginalSource as SingleMonthCalendar;
            if (mc != null)
            {
                SelectedDate = mc.SelectedDate;
            }
        }
        #endregion

        #region MonthCalendar Single Calendar Events Handling

        /// <summary>
        /// Provides class handling for the PreviewMouseLeftButtonDown routed event that occurs when the left mouse button is pressed while the mouse pointer is over this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if(MultiSelect)
            {
                MonthCalendarDayLabel mc = GetDayAt(e);
                if (mc != null)
                {
                    // The clicked label is checked at once, so the anchor day shows as selected
                    // before the range logic runs.
                    mc.IsChecked = true;
                    // The end is cleared before the new start is set. Otherwise re-coercing the
                    // old end against the new start could apply a stale range and raise
                    // SelectedDateChanged for a selection the user never made.
                    this.SelectionEnd = null;
                    this.SelectionStart = mc.Date;
                }
            }
            base.OnPreviewMouseLeftButtonDown(e);
        }
        /// <summary>
        /// Provides class handling for the PreviewMouseMove routed event that occurs when the mouse pointer moves over this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if(MultiSelect && e.LeftButton == MouseButtonState.Pressed)
            {
                // Dragging only extends an existing anchor. A drag that did not start on a day
                // label leaves the selection unchanged.
                if(SelectionStart != null)
                {
                    var mc = GetDayAt(e);
                    if(mc != null)
                    {
                        var date = mc.Date;
                        // The drag is accepted as is while the day under the mouse is less than
                        // MaxSelectionCount days from the start, in either direction. Example:
                        // with the start on day 10 and a limit of 7, dragging to day 16 (6 days)
                        // sets the end to 16. Dragging to day 17 falls through to the capped
                        // branch below and gives day 16.
                        if (Math.Abs(date.Subtract(SelectionStart.Value).TotalDays) < MaxSelectionCount)
                        {
                            SelectionEnd = mc.Date;
                        }
                        else if (date.Subtract(SelectionStart.Value).TotalDays < 0)
                        {
                            // start-end is negative here so "SelectionStart" has start and end mixed up
                            date = SelectionStart.Value;
                            // The end is computed from the stored start, not from the day under
                            // the mouse. The value still passes through OnCoerceSelectionEnd,
                            // which never lets the end come before the start.
                            SelectionEnd = date.AddDays(-(MaxSelectionCount - 1));
                        }
                        else if (date.Subtract(SelectionStart.Value).TotalDays > 0)
                        {
                            date = SelectionStart.Value;
                            // Forward drag past the limit: the end is pinned to the last day the
                            // limit allows, counting the start day as the first.
                            SelectionEnd = date.AddDays(MaxSelectionCount - 1);
                        }
                    }
                }
            }
            base.OnPreviewMouseMove(e);
        }
        private MonthCalendarDayLabel GetDayAt(MouseEventArgs e)
        {
            foreach (SingleMonthCalendar mc in _Calendars)
            {
                foreach (MonthCalendarDayLabel dl in mc.DayLabels)
                {
                    // Each label is hit-tested in its own coordinate space against its rendered
                    // size, and the first label that contains the point wins.
                    Rect area = new Rect(dl.RenderSize);
                    if (area.Contains(e.GetPosition(dl)))
                        return dl;
                }
            }
            return null;
        }
        #endregion

        #region Month Calendar Multi-select
            private void ApplyMultiSelect(DateTime start, DateTime end)
            {
                foreach (SingleMonthCalendar calendar in _Calendars)
                {
                     // Every child receives the same range and highlights whatever part of it
                     // falls in its month.
                     calendar.SelectRange(start, end);
                }
            }
        #endregion

            /// <summary>
            /// Gets day label for provided date within this visual tree or null when not exists
            /// </summary>
            /// <param name="date"></param>
            /// <returns></returns>
            public MonthCalendarDayLabel GetDay(DateTime date)
            {
                foreach (SingleMonthCalendar mc in _Calendars)
                {
                    foreach (MonthCalendarDayLabel dl in mc.DayLabels)
                    {
                        DateTime currentDate = dl.Date;
                        // Only year, month and day are compared, so a time part on either date
                        // does not prevent a match. The first label found wins, including a
                        // trailing day from a neighbouring calendar.
                        if (currentDate.Year == date.Year && 
                            currentDate.Month == date.Month && 
                            currentDate.Day == date.Day)
                            return dl;
                    }
                }

                return null;
            }
    }
}
