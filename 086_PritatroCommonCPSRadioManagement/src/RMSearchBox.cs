/*
 * Editable combo box used as a search field. It raises SearchTriggered and keeps recent search
 * terms as its drop-down items, newest first. Text changes and pastes either search at once or,
 * when IsSearchTimerEnabled is set, restart a typing-delay timer whose Elapsed handler searches
 * later. Return and picking a history item search immediately. A second timer clears the last
 * entered value, which decides whether the next term replaces the newest history entry or is added
 * as a new one. Both timers raise Elapsed off the UI thread, so their handlers go through the
 * Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMSearchBox : ComboBox
    {
        /// <summary>
        /// When the list already holds ten terms, the oldest one is dropped before a new one is
        /// added.
        /// </summary>
        private const int HistoricalSearchCapacity = 10;
        private const double DefaultTimerValue = 1000;
        /// <summary>
        /// Both delay setters raise any value up to and including 100 ms to 100 ms.
        /// </summary>
        private const double MinimalTimerValue = 100;
        public event EventHandler<EventArgs> SearchTriggered;
        private readonly Timer _typingDelaytimer;
        private readonly Timer _lastEnteredValueTimer;
        private readonly List<string> _historicalSearchOptions;
        private TextBox _textBox;
        private RMLinkButton _clearSearchTermButton;
        private Button _magnifierButton;
        /// <summary>
        /// Set by OnPreviewKeyDown. After Backspace no history entry is added, and after Delete or
        /// Space the caret is not moved to the end. OnPaste resets it to None.
        /// </summary>
        private Key _lastPressedKey;

        public static readonly DependencyProperty TimerDelayProperty =
            DependencyProperty.Register("TimerDelay",
                                        typeof(double),
                                        typeof(RMSearchBox),
                                        new PropertyMetadata(DefaultTimerValue, OnTimerDelayChanged));

        public static readonly DependencyProperty IsSearchTimerEnabledProperty =
            DependencyProperty.Register("IsSearchTimerEnabled",
                                        typeof(bool),
                                        typeof(RMSearchBox),
                                        new PropertyMetadata(false, OnIsSearchTimerDelayEnabledChanged));

        public static readonly DependencyProperty LastValueExpirationTimerDelayProperty =
            DependencyProperty.Register("LastValueExpirationTimerDelay",
                                        typeof(double),
                                        typeof(RMSearchBox),
                                        new PropertyMetadata(DefaultTimerValue, OnLastValueExpirationTimerDelayChanged));

        static RMSearchBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMSearchBox),
                                                                      new FrameworkPropertyMetadata(typeof(RMSearchBox)));
        }

        /// <summary>
        /// Holds the text of the newest history entry while the expiration timer runs; it is
        /// cleared when that timer elapses.
        /// </summary>
        private string _lastEnteredValue = string.Empty;

        public RMSearchBox()
        {
            IsEditable = true;
            IsTextSearchEnabled = false;
            DataContext = this;
            _historicalSearchOptions = [];
            // Reading this property also calls RefreshTextBoxValue, so Text is set to the empty
            // last entered value here.
            ItemsSource = ReversedHistoricalSearchOptions;
            // Both timers start with the default 1000 ms and AutoReset off, so each fires once per
            // start.
            _typingDelaytimer = new Timer(TimerDelay) { AutoReset = false };
            _lastEnteredValueTimer = new Timer(LastValueExpirationTimerDelay) { AutoReset = false };
            _lastEnteredValueTimer.Elapsed += LastEnteredValueTimer_Elapsed;
            LostFocus += RMSearchableComboBox_LostFocus;
            Unloaded += RMSearchBox_Unloaded;
            Loaded += RMSearchBox_Loaded;
            DropDownOpened += RMSearchBox_DropDownOpened;
            MouseLeftButtonDown += RMSearchBox_MouseLeftButtonDown;
            MouseRightButtonDown += RMSearchBox_MouseRightButtonDown;
            ContextMenuOpening += RMSearchBox_ContextMenuOpening;
        }

        public double TimerDelay
        {
            get { return (double)GetValue(TimerDelayProperty); }
            set
            {
                var valueToSet = value;
                // Example: a binding sets 50. OnTimerDelayChanged calls this setter, which stores
                // 100. The callback then fires again with 100, and the repeated SetValue changes
                // nothing, so the loop ends.
                if (value <= MinimalTimerValue)
                {
                    valueToSet = MinimalTimerValue;
                }

                SetValue(TimerDelayProperty, valueToSet);
                // The interval is kept current even while the search timer is disabled, so a delay
                // set before enabling reaches the timer.
                _typingDelaytimer.Interval = valueToSet;
            }
        }

        public bool IsSearchTimerEnabled
        {
            get { return (bool)GetValue(IsSearchTimerEnabledProperty); }
            set { SetValue(IsSearchTimerEnabledProperty, value); }
        }

        public double LastValueExpirationTimerDelay
        {
            get { return (double)GetValue(LastValueExpirationTimerDelayProperty); }
            set
            {
                var valueToSet = value;
                if (value <= MinimalTimerValue)
                {
                    valueToSet = MinimalTimerValue;
                }

                SetValue(LastValueExpirationTimerDelayProperty, valueToSet);
                _lastEnteredValueTimer.Interval = valueToSet;
            }
        }

        public IEnumerable<string> ReversedHistoricalSearchOptions
        {
            get
            {
                // The list is copied before it is reversed, so the stored order stays oldest
                // first.
                var reversedHistoricalSearchOptions = _historicalSearchOptions.ToList();
                reversedHistoricalSearchOptions.Reverse();
                // Reading the list has side effects: Text goes back to the last entered value, the
                // text box takes focus, and the caret may move to the end.
                RefreshTextBoxValue();

                return reversedHistoricalSearchOptions;
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            _lastPressedKey = Key.None;
            if (IsSearchTimerEnabled)
            {
                RestartTimer(_typingDelaytimer);
                return;
            }

            TriggerSearch();
        }

        private static void RMSearchBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var element = Mouse.DirectlyOver as UIElement;
            // The context menu opens only when the element under the mouse, or one returned by
            // GetSelfAndAncestors, is a TextBox. Anywhere else on the control, it is suppressed.
            var textBox = element?.GetSelfAndAncestors().FirstOrDefault(x => x is TextBox);
            if (textBox == null)
            {
                e.Handled = true;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // OnKeyDown is called here during the preview pass. Return also searches at once,
            // whether or not the timer is enabled.
            OnKeyDown(e);
            if (e.Key == Key.Return)
            {
                TriggerSearch();
            }

            _lastPressedKey = e.Key;
        }

        private void RMSearchBox_DropDownOpened(object sender, EventArgs e)
        {
            // An empty history keeps the drop-down closed and stops any pending timers.
            if (!HasItems)
            {
                if (IsSearchTimerEnabled)
                {
                    _typingDelaytimer.Stop();
                }
                _lastEnteredValueTimer.Stop();
                IsDropDownOpen = false;
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            TriggerSearch();
            IsDropDownOpen = false;
            // This is also true when no text box was found, because the null-conditional
            // comparison is then true. If the caret is at 0 after a pick, the selection is cleared
            // and the caret moves to the end.
            if (_textBox?.CaretIndex != 0)
            {
                return;
            }
            _textBox.Select(0,0);
            _textBox.CaretIndex = _textBox.Text.Length;
        }

        private void RMSearchBox_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
        }

        private void RMSearchBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
        }

        private void RMSearchBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsSearchTimerEnabled)
            {
                // Elapsed is hooked here if the timer was enabled at load; enabling it later
                // attaches the handler as well.
                _typingDelaytimer.Elapsed -= Timer_Elapsed;
                _typingDelaytimer.Elapsed += Timer_Elapsed;
            }

            // The text box is found by searching the visual tree, while the buttons come from
            // named template parts. Any part that is missing stays null.
            _textBox = UiHelper.FindChild<TextBox>(this);
            _clearSearchTermButton = GetTemplateChild("ClearSearchTermButton") as RMLinkButton;
            _magnifierButton = GetTemplateChild("MagnifierImage") as Button;
            if (_clearSearchTermButton != null)
            {
                _clearSearchTermButton.Click += ClearSearchTermButton_Click;
            }

            if (_textBox == null)
            {
                return;
            }
            _textBox.TextChanged += TextBox_TextChanged;
            DataObject.AddPastingHandler(_textBox, OnPaste);
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_magnifierButton == null)
            {
                return;
            }
            if (_clearSearchTermButton == null)
            {
                return;
            }
            // The magnifier shows when the text is empty and the clear button shows otherwise.
            // Both buttons must be present, or the handler returns before searching.
            if (!string.IsNullOrEmpty(Text))
            {
                _magnifierButton.Visibility = Visibility.Hidden;
                _clearSearchTermButton.Visibility = Visibility.Visible;
            }
            else
            {
                _clearSearchTermButton.Visibility = Visibility.Hidden;
                _magnifierButton.Visibility = Visibility.Visible;
            }
            if (IsSearchTimerEnabled)
            {
                RestartTimer(_typingDelaytimer);
                return;
            }

            TriggerSearch();
        }

        private void ClearSearchTermButton_Click(object sender, RoutedEventArgs e)
        {
            Text = string.Empty;
            // With nothing selected, this searches directly. Otherwise, clearing SelectedValue
            // raises OnSelectionChanged, which searches.
            if (SelectedValue == null){
                TriggerSearch();
                return;
            }
            SelectedValue = null;
        }

        private void RefreshTextBoxValue()
        {
            Text = _lastEnteredValue;
            if (_textBox == null)
            {
                return;
            }

            _textBox.Focus();

            // Only a caret left at 0 is moved, so a caret placed elsewhere by the user stays where
            // it is.
            if (_textBox.CaretIndex == 0 && _lastPressedKey != Key.Delete && _lastPressedKey != Key.Space)
            {
                _textBox.CaretIndex = _textBox.Text.Length;
            }
        }

        private void RMSearchBox_Unloaded(object sender, RoutedEventArgs e)
        {
            _lastEnteredValueTimer.Close();
            _typingDelaytimer.Close();
            _lastEnteredValue = null;
        }

        private void LastEnteredValueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on the Dispatcher because Elapsed comes from a worker thread. After this, the
            // next term is added as a new entry instead of replacing the newest one.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _lastEnteredValue = string.Empty;
                _lastEnteredValueTimer.Close();
            }));
        }

        private void RMSearchableComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Stopping the timer here keeps the last entered value while the box is not focused.
            _lastEnteredValueTimer.Stop();
        }

        private static void OnLastValueExpirationTimerDelayChanged(DependencyObject d,
                                                                   DependencyPropertyChangedEventArgs e)
        {
            var searchBox = d as RMSearchBox;
            if (searchBox != null)
            {
                searchBox.LastValueExpirationTimerDelay = (double)e.NewValue;
            }
        }

        private static void OnTimerDelayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var searchBox = d as RMSearchBox;
            if (searchBox != null)
            {
                searchBox.TimerDelay = (double)e.NewValue;
            }
        }

        private static void OnIsSearchTimerDelayEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var searchBox = d as RMSearchBox;
            if (searchBox != null)
            {
                // Setting the same value again leaves the property unchanged. Removing the handler
                // before adding it keeps Timer_Elapsed attached only once, however often the flag
                // turns on.
                searchBox.IsSearchTimerEnabled = (bool)e.NewValue;
                if ((bool)e.NewValue)
                {
                    searchBox._typingDelaytimer.Elapsed -= searchBox.Timer_Elapsed;
                    searchBox._typingDelaytimer.Elapsed += searchBox.Timer_Elapsed;
                }
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Adds the typed term to the history, then searches. TriggerSearch queues one more
            // AddHistoricalSearchOption after this.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                AddHistoricalSearchOption();
                TriggerSearch();
            }));
        }

        /// <summary>
        /// Calls Close and then Start on the given timer. It is used after each text change or
        /// paste, and after each history addition.
        /// </summary>
        private static void RestartTimer(Timer timer)
        {
            timer.Close();
            timer.Start();
        }

        private void TriggerSearch()
        {
            // SearchTriggered is raised synchronously. The history update is queued on the
            // Dispatcher and runs after the current handler returns.
            _typingDelaytimer.Close();
            SearchTriggered?.Invoke(this, EventArgs.Empty);
            Dispatcher.BeginInvoke(new Action(AddHistoricalSearchOption));
        }

        private void AddHistoricalSearchOption()
        {
            try
            {
                // Example: "ab" is stored and the expiration timer is still running. Typing on to
                // "abc" matches StartsWith("ab"), so "ab", the newest entry, is removed and "abc"
                // is added in its place.
                if (_historicalSearchOptions.Any() && !string.IsNullOrEmpty(_lastEnteredValue) &&
                    Text.StartsWith(_lastEnteredValue)){
                    _historicalSearchOptions.RemoveAt(_historicalSearchOptions.Count - 1);}

                var trimmedText = Text.Trim();
                // A term that is already listed is moved to the newest place rather than stored
                // twice.
                if (_historicalSearchOptions.Contains(trimmedText))
                {
                    var index = _historicalSearchOptions.IndexOf(trimmedText);
                    _historicalSearchOptions.RemoveAt(index);
                }

                // These returns come after the removals above, so empty text or Backspace can
                // still remove entries without adding one.
                if (string.IsNullOrEmpty(trimmedText) || _lastPressedKey == Key.Back)
                {
                    return;
                }

                if (_historicalSearchOptions.Count == HistoricalSearchCapacity)
                {
                    _historicalSearchOptions.RemoveAt(0);
                }

                _historicalSearchOptions.Add(trimmedText);
                RestartTimer(_lastEnteredValueTimer);
                // The untrimmed Text is kept. ItemsSource is set to null and then to a fresh
                // reversed copy, newest first.
                _lastEnteredValue = Text;
                ItemsSource = null;
                ItemsSource = ReversedHistoricalSearchOptions;
            }
            catch (Exception ex)
            {
                // Exceptions are written to the console, and the history update is abandoned.
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
