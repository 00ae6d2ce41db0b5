/*
 * Keeps a bindable list of items that is filled page by page from an items provider on background
 * tasks and kept current by queued change notifications. Loading runs as a three-stage pipeline.
 * BackgroundDownloadingMethod fetches pages into a loading queue, SetValidatorItemsFromQueue runs
 * the provider's validator on each item and moves it to a verified queue, and AddItemsFromQueue
 * puts the items that pass the filter into both the list and an ID dictionary. Change
 * notifications become tasks that UpadteFromQueueTask drains every half second: it removes,
 * queues, copies or replaces items, or restarts the whole download. The ID dictionary is also the
 * lock that guards every list change, and the page size adapts to how long each page took.
 */
namespace Pritatro.CommonCPS.RadioManagement.ViewCache{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Pritatro.CommonCPS.RadioManagement.ViewCache;
    using Pritatro.Common.CustomException;

    /// <summary>
    /// Items must be UIModelBase and ICopyable so that an entry already in the cache can be updated
    /// in place through CopyFrom instead of being swapped out. The constructor is protected, so
    /// instances come from subclasses.
    /// </summary>
    public class ViewCache<T> : ObservableCollectionFast<T>, IViewCache where T : UIModelBase, ICopyable
    {
        #region Delegates and Events

        /// <summary>
        /// Raised from a worker thread, not the UI thread, once both queues are empty and loading
        /// has reached DownloadDatabaseEnd; it can be raised from AddItemsFromQueue or from
        /// RaiseCollectionResetIfQueueEmpty.
        /// </summary>
        public event EventHandler ProcessingCompleted;

        #endregion Delegates and Events

        #region Properties

        /// <summary>
        /// IsError is set when reading the total count or downloading fails, and Refresh clears it
        /// before restarting.
        /// </summary>
        public LoadingStatus LoadingStatus { get; private set; } = new LoadingStatus();

        /// <summary>
        /// Overrides the base event so that OnCollectionChanged can run each handler on its own
        /// dispatcher thread; Close sets it to null.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        public int LoadingState
        {
            get => _loadingState;
            // Setting Stop also cancels the download token, so BackgroundDownloadingMethod leaves
            // at its next check. The property change is raised on whichever thread sets the value,
            // often a worker thread.
            private set
            {
                _loadingState = value;
                if ((int)LoadingState_t.Stop == value)
                    _cancellationTokenSourceIntSource.Cancel();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LoadingState)));
            }
        }

        /// <summary>
        /// _isAdding and _isValidating start true and only become false after each worker has once
        /// found its queue empty, so this stays false until both workers have caught up.
        /// </summary>
        public bool EndLoadingToGui => LoadingState == (int)LoadingState_t.DownloadDatabaseEnd && _verifiedLoadingQueue.IsEmpty && _loadingQueue.IsEmpty && !_isAdding && !_isValidating;

        /// <summary>
        /// Unlike EndLoadingToGui this ignores _isValidating and the loading state; it only asks
        /// whether any update task, queued item or in-progress add remains.
        /// </summary>
        public bool NoRefreshEventInCache => _updateTasks.IsEmpty && _loadingQueue.IsEmpty && _verifiedLoadingQueue.IsEmpty && !_isAdding;

        /// <summary>
        /// Rows per second measured on the last page. It is set by AutoAdaptNetwork and is at least
        /// 1.
        /// </summary>
        public int Speed { get; private set; }

        /// <summary>
        /// Estimated time to finish the download. It is null when stopped or finished, and one tick
        /// once the fetched position has reached the total.
        /// </summary>
        public TimeSpan? RemainTime
        {
            get => _remainTime;
            private set
            {
                if (_remainTime != value)
                {
                    _remainTime = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(RemainTime)));
                }
            }
        }

        public string LoadingError
        {
            get => _loadingError;
            private set
            {
                if (_loadingError != value)
                {
                    _loadingError = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(LoadingError)));
                }
            }
        }

        /// <summary>
        /// Fetched from the provider on first read only; -1 marks "not yet asked". Refresh does not
        /// reset it, so a later download reuses the first count.
        /// </summary>
        public int TotalCount
        {
            get
            {
                if (_totalCount == -1)
                    _totalCount = _itemsProvider.GetTotalCount();
                return _totalCount;
            }
        }

        /// <summary>
        /// Counts items handed to the loading queue, so items later dropped by the validator or the
        /// filter are still included.
        /// </summary>
        public int LoadedCount
        {
            get => _loadedCount;
            private set
            {
                if (_loadedCount != value)
                {
                    _loadedCount = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(LoadedCount)));
                }
            }
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Makes Close act only once.
        /// </summary>
        private bool _closed;
        private readonly IItemsProvider<T> _itemsProvider;
        private readonly IFilter<T> _filter;
        private Task _backgroundDownloadingTask;
        private Task _addItemsFromQueueTask;
        private Task _setValidatorFromQueueTask;
        private Task _updateItemsFromQueueTask;
        /// <summary>
        /// Three flags: one for the download task, one for the update worker, and one shared by the
        /// add and validate workers. Only the download source is renewed, by Refresh; the other two
        /// are cancelled only by Close.
        /// </summary>
        private CancellationTokenSourceInt _cancellationTokenSourceIntSource;
        private CancellationTokenSourceInt _updateCacheTaskCts;
        private CancellationTokenSourceInt _addItemsFromQueueTaskCts;
        private UpdateTaskQueue _updateTasks;
        /// <summary>
        /// Maps each item ID to the instance held in the list. It also serves as the lock object
        /// for every change to the list and the dictionary.
        /// </summary>
        private Dictionary<Guid, T> _dicRecords = new Dictionary<Guid, T>();
        /// <summary>
        /// Raw fetched items waiting for the validator. As a ConcurrentBag it gives no ordering
        /// guarantee, so items can reach the list in a different order than they were fetched.
        /// </summary>
        private ConcurrentBag<T> _loadingQueue;
        /// <summary>
        /// Validated items waiting to be added to the list.
        /// </summary>
        private ConcurrentBag<T> _verifiedLoadingQueue;
        private int _pageSize;
        private int _loadingState;
        /// <summary>
        /// -1 means no previous page has been timed; IncreasePagesize reads it together with
        /// _lastPageSizeIncrement.
        /// </summary>
        private int _lastTimeCost = -1;
        private int _lastPageSizeIncrement;
        /// <summary>
        /// These two flags hold whether each worker's last TryTake returned an item.
        /// </summary>
        private bool _isAdding = true;
        private bool _isValidating = true;
        private int _loadedCount;
        private int _totalCount = -1;
        private string _loadingError;
        private TimeSpan? _remainTime;
        /// <summary>
        /// Target upper bound for one page fetch; pages slower than this shrink the page size.
        /// </summary>
        private readonly int maxMillSecondsPerPage = 10000;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initialization runs first, so the queues and tokens exist before any worker reads them.
        /// The rest is posted to the application dispatcher with BeginInvoke, so the workers start
        /// only after the constructor returns and the UI thread processes the posted action;
        /// Application.Current must be set. The download task starts before the total count is
        /// read. If reading the count throws, the error flag is set, the download is cancelled and
        /// the exception is rethrown on the dispatcher, and the add, validate and update workers
        /// are never started.
        /// </summary>
        protected ViewCache(IItemsProvider<T> itemsProvider, IFilter<T> filter = null, int initialPageSize = 500)
        {
            _itemsProvider = itemsProvider;
            _filter = filter;

            Initialization(initialPageSize);

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                _backgroundDownloadingTask = Task.Run(() => BackgroundDownloadingMethod(_cancellationTokenSourceIntSource.CancellationToken));
                try
                {
                    // The string is discarded; the call exists to force the lazy TotalCount fetch
                    // at this point.
                    TotalCount.ToString(CultureInfo.CurrentCulture);
                }
                catch
                {
                    LoadingStatus.IsError = true;
                    _cancellationTokenSourceIntSource.Cancel();
                    throw;
                }
                // The add and validate loops share one token, so they can only be stopped
                // together.
                _addItemsFromQueueTask = Task.Run(() => AddItemsFromQueue(_addItemsFromQueueTaskCts.CancellationToken));
                _setValidatorFromQueueTask = Task.Run(() => SetValidatorItemsFromQueue(_addItemsFromQueueTaskCts.CancellationToken));
                _updateItemsFromQueueTask = Task.Run(() => UpadteFromQueueTask(_updateCacheTaskCts.CancellationToken));
            }));
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Notifications whose item type is neither T nor derived from T are ignored. A null
        /// changedItem becomes a null list. UpdateOrAddDataToCollection also calls this method with
        /// Insert to queue items it did not find in the cache.
        /// </summary>
        public virtual void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters) where TV : UIModelBase
        {
            if (!IsTypeMatchViewCache(typeof(TV))) return;
            var items = changedItem?.Select(x => x as T).ToList();
            NotifyItemsChanged(operationType, items, legacyGuidList);
        }

        /// <summary>
        /// Only records the paused state and raises the property change; it does not cancel the
        /// download token.
        /// </summary>
        public void PauseDownloading()
        {
            LoadingState = (int)LoadingState_t.DownloadDatabasePause;
        }

        public bool CanStopDownloading()
        {
            return LoadingState == (int)LoadingState_t.DownloadDatabase ||
                LoadingState == (int)LoadingState_t.DownloadDatabasePause ||
                LoadingState == (int)LoadingState_t.DownloadDatabasePauseAndPreStop;
        }

        /// <summary>
        /// The estimate is cleared before the state changes, because setting Stop cancels the
        /// download, which then sets DownloadDatabaseEnd on its next check.
        /// </summary>
        public void StopDownloading()
        {
            if (CanStopDownloading())
            {
                RemainTime = null;
                LoadingState = (int)LoadingState_t.Stop;
            }
        }

        public bool CanResumeDownloading()
        {
            return LoadingState == (int)LoadingState_t.DownloadDatabasePauseAndPreStop;
        }

        /// <summary>
        /// Resumes only from DownloadDatabasePauseAndPreStop; DownloadDatabasePause is not accepted
        /// here.
        /// </summary>
        public bool ResumeDownloading()
        {
            if (LoadingState == (int)LoadingState_t.DownloadDatabasePauseAndPreStop)
            {
                LoadingState = (int)LoadingState_t.DownloadDatabase;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Locks because the worker threads add and remove dictionary entries.
        /// </summary>
        public bool PeerContainsItem(Guid id)
        {
            lock (_dicRecords)
            {
                return _dicRecords.ContainsKey(id);
            }
        }

        public void Close()
        {
            Close(true);
        }

        /// <summary>
        /// BlockReentrancy stops handlers from changing the collection while the event is being
        /// raised. A handler whose target is a DispatcherObject owned by another thread is invoked
        /// synchronously on that dispatcher at SystemIdle priority, so a worker raising an event
        /// waits until that UI thread is idle. All other handlers run on the calling thread.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            using (BlockReentrancy())
            {
                NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;
                if (eventHandler != null)
                {
                    foreach (NotifyCollectionChangedEventHandler handler in eventHandler.GetInvocationList())
                    {
                        if (handler.Target is DispatcherObject dispatcherObject && !dispatcherObject.CheckAccess())
                        {
                            dispatcherObject.Dispatcher.Invoke(DispatcherPriority.SystemIdle, handler, this, e);
                        }
                        else
                        {
                            handler(this, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derived types are accepted as well as T itself.
        /// </summary>
        public bool IsTypeMatchViewCache(Type type)
        {
            return type == typeof(T) || type.IsSubclassOf(typeof(T));
        }

        /// <summary>
        /// Delete uses only guidList and Insert uses only items. Update becomes ModifyOrAdd when no
        /// IDs are given; otherwise it becomes Replace, which pairs IDs with items by index. Any
        /// other action is ignored.
        /// </summary>
        protected void NotifyItemsChanged(ChangeAction operationType, List<T> items, List<Guid> guidList)
        {
            if (ChangeAction.Delete == operationType)
            {
                NotifyRemoveItems(guidList);
            }
            else if (ChangeAction.Insert == operationType)
            {
                NotifyAddItems(items);
            }
            else if (ChangeAction.Update == operationType)
            {
                if (guidList == null)
                    NotifyModifyOrAddItems(items);
                else
                    NotifyReplaceItems(guidList, items);
            }
        }

        /// <summary>
        /// If you want to submit your remove operation, it will call this method.
        /// </summary>
        protected void NotifyRemoveItems(List<Guid> ids)
        {
            // Removal is deferred: the task waits in the bag until the next UpdateCache pass, at
            // most about half a second later.
            var task = new UpdateCacheTask(TaskType.Remove, ids);
            _updateTasks.AddTask(task);
        }

        /// <summary>
        /// If you want to submit your adding operation, it will call this method.
        /// </summary>
        protected void NotifyAddItems(List<T> items)
        {
            // The items are not added directly; the Add task sends them through the loading queue,
            // the validator and the filter, just like downloaded items.
            var task = new UpdateCacheTask(TaskType.Add, items);
            _updateTasks.AddTask(task);
        }

        /// <summary>
        /// Known IDs are updated in place if the incoming copy is newer; unknown items are
        /// re-notified as Insert and so take the Add path.
        /// </summary>
        protected void NotifyModifyOrAddItems(List<T> items)
        {
            var task = new UpdateCacheTask(TaskType.ModifyOrAdd, items);
            _updateTasks.AddTask(task);
        }

        /// <summary>
        /// Items whose ID is not in the cache are ignored.
        /// </summary>
        protected void NotifyModifyItems(List<T> items)
        {
            var task = new UpdateCacheTask(TaskType.Modify, items);
            _updateTasks.AddTask(task);
        }

        /// <summary>
        /// ids and items are paired by index, so items must have at least as many entries as ids.
        /// </summary>
        protected void NotifyReplaceItems(List<Guid> ids, List<T> items)
        {
            var task = new UpdateCacheTask(TaskType.Replace, ids, items);
            _updateTasks.AddTask(task);
        }

        /// <summary>
        /// When processed, this discards every other pending task and restarts the download from
        /// the start.
        /// </summary>
        protected void NotifyRefreshAll()
        {
            var task = new UpdateCacheTask(TaskType.RefreshAll);
            _updateTasks.AddTask(task);
        }

        /// <summary>
        /// You mustn't use Add method in this class, only NotifyAddItems could call this method.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="notifyUi"></param>
        protected void Add(T item, bool notifyUi)
        {
            // Null items are skipped without error.
            if (item == null)
            {
                return;
            }
            lock (_dicRecords)
            {
                // ID must be non-null, because .Value is read. For a duplicate ID the cached
                // instance is kept and updated only when IsNewVersion reports the incoming item as
                // newer; the incoming object is then dropped.
                if (_dicRecords.ContainsKey(item.ID.Value))
                {
                    CopyItemFrom(_dicRecords[item.ID.Value], item);
                    return;
                }

                _dicRecords.Add(item.ID.Value, item);
                if (notifyUi)
                {
                    // This path raises a per-item Add event. The else branch inserts at the end
                    // without an event, and listeners learn of those items from a later Reset.
                    this.Add(item);
                }
                else
                {
                    Items.Insert(Items.Count, item);
                }
            }
        }

        /// <summary>
        /// Cancels all three flags so every worker loop exits at its next check. The queues and the
        /// dictionary are replaced, and handlers are cleared before Clear, so former subscribers
        /// get no final event. The tasks are dropped, not awaited. With disposing false, only the
        /// closed flag is set.
        /// </summary>
        protected virtual void Close(bool disposing)
        {
            if (_closed) return;
            if (disposing)
            {
                _cancellationTokenSourceIntSource.Cancel();
                _updateCacheTaskCts.Cancel();
                _addItemsFromQueueTaskCts.Cancel();
                _loadingQueue = new ConcurrentBag<T>();
                _dicRecords = new Dictionary<Guid, T>();
                CollectionChanged = null;
                Clear();
                _backgroundDownloadingTask = null;
                _addItemsFromQueueTask = null;
                _setValidatorFromQueueTask = null;
                _updateItemsFromQueueTask = null;
            }
            _closed = true;
        }

        /// <summary>
        /// Each ID is located in the list by a linear scan. With notifyUi false, as used by
        /// UpdateCache, no per-item event is raised, and UpdateCache raises one Reset afterwards.
        /// </summary>
        private void Remove(List<Guid> idList, bool notifyUi)
        {
            lock (_dicRecords)
            {
                // ToList checks membership for every ID before any entry is removed; unknown IDs
                // are skipped.
                foreach (var id in idList.Where(id => _dicRecords.ContainsKey(id)).ToList())
                {
                    _dicRecords.Remove(id);
                    int index = GetIndexById(id, 0, Count - 1, this);
                    if (notifyUi)
                        RemoveAt(index);
                    else
                        Items.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Resets the paging counters and creates fresh queues and cancellation sources. It does
        /// not touch the list, the dictionary or the cached total count.
        /// </summary>
        private void Initialization(int initialPageSize)
        {
            _pageSize = initialPageSize;
            _loadingState = (int)LoadingState_t.NoLoading;
            _lastTimeCost = -1;
            _lastPageSizeIncrement = 0;
            _loadedCount = 0;
            _updateTasks = new UpdateTaskQueue();
            _loadingQueue = new ConcurrentBag<T>();
            _verifiedLoadingQueue = new ConcurrentBag<T>();
            _cancellationTokenSourceIntSource = new CancellationTokenSourceInt();
            _updateCacheTaskCts = new CancellationTokenSourceInt();
            _addItemsFromQueueTaskCts = new CancellationTokenSourceInt();
        }

        /// <summary>
        /// Each pass checks for cancellation, checks process memory, fetches one page, advances the
        /// start index, adapts the page size and updates the remaining-time estimate. Cancellation,
        /// normal end and errors all leave the state at DownloadDatabaseEnd, except that an error
        /// while the state is paused leaves it paused.
        /// </summary>
        private void BackgroundDownloadingMethod(CancellationTokenInt ct)
        {
            var isEnd = false;
            LoadingState = (int)LoadingState_t.DownloadDatabase;
            var vm = Process.GetCurrentProcess();
            try
            {
                int startIndex = 0;
                while (isEnd == false)
                {
                    if (ct.IsCancellationRequested)
                    {
                        LoadingState = (int)LoadingState_t.DownloadDatabaseEnd;
                        return;
                    }
                    // In a 32-bit process (IntPtr.Size 4), memory above the first threshold
                    // triggers a cleanup. If memory is still above the second threshold
                    // afterwards, the method logs the size in MB and throws, which ends the
                    // download through the catch blocks below.
                    if (IntPtr.Size == 4 && vm.PrivateMemorySize64 > 1431655765L)
                    {
                        MemoryCleaner.CleanGarbageFromMemory();
                        // Process caches its counters, so Refresh is needed to read the value
                        // after cleanup.
                        vm.Refresh();
                        if (vm.PrivateMemorySize64 > 1107296256L)
                        {
                            string text = $"Current used memory: {(vm.PrivateMemorySize64 >> 20).ToString("N0")} MB";
                            LogManager.GetLogger(LoggerName.RMCLoggerName).Error("RMC load data cause the exception of out of memory", text);
                            throw new LegacyCommonException(CommonErrorCode.ErrorCode2106, $"RMC risk of out memory, stop downloading. {text}");
                        }
                    }
                    // In a 64-bit process, high memory only triggers cleanup and never stops the
                    // download.
                    if (IntPtr.Size == 8 && vm.PrivateMemorySize64 > 2863311530L)
                    {
                        MemoryCleaner.CleanGarbageFromMemory();
                    }
                    // GetItems returns true when the page came back empty or shorter than
                    // requested, which ends the loop after this pass.
                    isEnd = GetItems(startIndex, _pageSize, out int milliSec, out int count);
                    if (ct.IsCancellationRequested)
                    {
                        LoadingState = (int)LoadingState_t.DownloadDatabaseEnd;
                        return;
                    }
                    // Advances by the rows actually returned, capped at the page size; for
                    // example, a 500-row request that returns 320 rows moves the start index by
                    // 320.
                    if (count > _pageSize)
                        startIndex += _pageSize;
                    else
                        startIndex += count;
                    // Speed is computed from the page size that was just used, and the new size
                    // applies to the next fetch.
                    AutoAdaptNetwork(milliSec);
                    // An estimate is made only if TotalCount has already been read, which the
                    // constructor does.
                    if (-1 != _totalCount)
                    {
                        if (_totalCount > startIndex)
                        {
                            // Integer arithmetic: with a total of 10000, a start index of 4000 and
                            // Speed 2000, (6000 * 1000) / 2000 = 3000 ms. Speed is at least 1, so
                            // the division is defined.
                            int remainMilliSec = (_totalCount - startIndex) * 1000 / Speed;
                            try
                            {
                                // If FromMilliseconds throws, the error is logged and the value is
                                // built with the TimeSpan constructor.
                                RemainTime = TimeSpan.FromMilliseconds(remainMilliSec);
                            }
                            catch (Exception ex)
                            {
                                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "TimeSpan.FromMilliseconds", remainMilliSec.ToString());
                                RemainTime = new TimeSpan(0, 0, 0, 0, remainMilliSec);
                            }
                            if (RemainTime != null && RemainTime.Value.Seconds < 0)
                                LogManager.GetLogger(LoggerName.RMCLoggerName).Error("Remain Time is a negative number.", FormattableString.Invariant($"_totalCount: {_totalCount}, count: {startIndex}, Speed: {Speed}, milliSec: {remainMilliSec}, Seconds: {RemainTime.Value.Seconds}, TotalSeconds: {RemainTime.Value.TotalSeconds}"));
                        }
                        else
                            RemainTime = new TimeSpan(1L);
                    }
                }
                // Normal completion clears the estimate before marking the end.
                RemainTime = null;
                LoadingState = (int)LoadingState_t.DownloadDatabaseEnd;
                return;
            }
            catch (CommonException ex)
            {
                // The user-facing message is looked up by the exception's error ID.
                LoadingStatus.IsError = true;
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Error);
                LoadingError = ResourceHelper.GetCommonErrorMessageByID(ex.ErrorId);
            }
            catch (Exception ex)
            {
                // Any other exception shows the message for a generic error code.
                LoadingStatus.IsError = true;
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Error);
                LoadingError = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ErrorCode1.ToString());
            }
            finally
            {
                // Makes sure an error does not leave the state at DownloadDatabase; any other
                // state is left as it is.
                if (LoadingState == (int)LoadingState_t.DownloadDatabase)
                    LoadingState = (int)LoadingState_t.DownloadDatabaseEnd;
            }
        }

        /// <summary>
        /// Rows per second, using integer math: 1000 rows in 400 ms gives 1000 * 1000 / 400 = 2500.
        /// The result is 1 when either input is not positive or the quotient rounds to 0, so it is
        /// never 0.
        /// </summary>
        private static int CalculateDownloadingSpeed(int curentPageSize, int currentTimeCost)
        {
            int speed = 1;
            if (curentPageSize > 0 && currentTimeCost > 0)
            {
                speed = curentPageSize * 1000 / currentTimeCost;
                if (speed == 0)
                    speed = 1;
            }
            return speed;
        }

        /// <summary>
        /// Runs on the update worker. It stops the download and waits for that task to finish, so
        /// the old loop cannot feed the new queues. It then replaces both queues, clears the list
        /// and the dictionary under the lock, clears the error flag and starts a new download with
        /// a fresh token. Page size and total count carry over.
        /// </summary>
        private void Refresh()
        {
            StopDownloading();
            _backgroundDownloadingTask?.Wait();
            _loadingQueue = new ConcurrentBag<T>();
            _verifiedLoadingQueue = new ConcurrentBag<T>();

            lock (_dicRecords)
            {
                this.ClearItems();
                _dicRecords.Clear();
            }
            _cancellationTokenSourceIntSource = new CancellationTokenSourceInt();
            LoadedCount = 0;
            LoadingStatus.IsError = false;
            _backgroundDownloadingTask = Task.Run(() => BackgroundDownloadingMethod(_cancellationTokenSourceIntSource.CancellationToken));
        }

        /// <summary>
        /// Polls the verified queue, sleeping 50 ms when it is empty. While isContinue is true,
        /// each item is added with its own collection event. Once the download has ended or the
        /// backlog reaches 10000, later items are inserted silently and a single Reset is raised
        /// when both queues drain. Filtered-out items are taken from the queue and discarded.
        /// </summary>
        private void AddItemsFromQueue(CancellationTokenInt ct)
        {
            bool isContinue = true;
            while (true)
            {
                if (ct.IsCancellationRequested)
                {
                    return;
                }
                _isAdding = _verifiedLoadingQueue.TryTake(out T ret);
                if (_isAdding)
                {
                    if (!IsFilterOut(ret))
                        Add(ret, isContinue);
                    // After a silent add, the method checks whether both queues have drained so it
                    // can raise Reset; otherwise it re-evaluates whether per-item events should
                    // continue.
                    if (!isContinue)
                        RaiseCollectionResetIfQueueEmpty();
                    else
                        isContinue = LoadingState != (int)LoadingState_t.DownloadDatabaseEnd && _verifiedLoadingQueue.Count() < 10000;
                }
                else
                {
                    Thread.Sleep(50);
                    // Once everything has drained after silent loading, the method returns to
                    // per-item mode and reports completion.
                    if (!isContinue && _verifiedLoadingQueue.IsEmpty && _loadingQueue.IsEmpty && LoadingState == (int)LoadingState_t.DownloadDatabaseEnd)
                    {
                        isContinue = true;
                        ProcessingCompleted?.Invoke(this, EventArgs.Empty);
                    }
                }
            }            
        }      

        /// <summary>
        /// An item whose SetValidator call throws is logged as a warning and dropped, so it never
        /// reaches the verified queue, although it was already counted in LoadedCount. The method
        /// sleeps 50 ms whenever the queue is empty.
        /// </summary>
        private void SetValidatorItemsFromQueue(CancellationTokenInt ct)
        {
            while (true)
            {
                if (ct.IsCancellationRequested)
                {
                    return;
                }
                _isValidating = _loadingQueue.TryTake(out T ret);

                if (_isValidating)
                {
                    try
                    {
                        _itemsProvider.SetValidator(ret);
                        _verifiedLoadingQueue.Add(ret);
                    }
                    catch (CommonException ex)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Warn(ex, FormattableString.Invariant($"[#{ex.ErrorCode}] {ex.ErrorId}"), FormattableString.Invariant($"Item: {ret}"));
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).Warn(ex, nameof(SetValidatorItemsFromQueue), FormattableString.Invariant($"Item: {ret}"));
                    }
                }
                else
                    Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Does nothing while either queue still holds items. The Reset tells listeners to re-read
        /// the whole list after silent inserts.
        /// </summary>
        private void RaiseCollectionResetIfQueueEmpty()
        {
            if (_verifiedLoadingQueue.IsEmpty && _loadingQueue.IsEmpty)
            {
                if (LoadingState == (int)LoadingState_t.DownloadDatabaseEnd)
                    ProcessingCompleted?.Invoke(this, EventArgs.Empty);

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Kinds of queued cache change, dispatched in UpdateCache.
        /// </summary>
        private enum TaskType { Remove, Add, ModifyOrAdd, Replace, RefreshAll, Modify }

        /// <summary>
        /// Waits 3 s before the first pass, then drains pending tasks and sleeps 500 ms between
        /// passes until cancelled.
        /// </summary>
        private void UpadteFromQueueTask(CancellationTokenInt ct)
        {
            Thread.Sleep(3000);
            while (true)
            {
                if (ct.IsCancellationRequested)
                {
                    return;
                }
                UpdateCache(ct);

                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Shared by the download loop and queued Add tasks, so both kinds of item pass through the
        /// same validator and filter. LoadedCount grows by the list length even before validation.
        /// </summary>
        private void AddItemsToQueue(List<T> items)
        {
            if (_loadingQueue == null)
                return;

            LoadedCount += items.Count;

            foreach (var item in items)
            {
                _loadingQueue.Add(item);
            }
        }

        /// <summary>
        /// For each index: if the ID is cached, the old instance receives the new data without a
        /// version check and is stored again under whatever ID it has after the copy. Otherwise, if
        /// the new item's own ID is cached, that entry gets a version-checked copy. Pairs matching
        /// neither are not added. The list position is unchanged and no collection event is raised.
        /// </summary>
        private void ReplaceDataToCollection(List<Guid> idList, List<T> itemsList)
        {
            lock (_dicRecords)
            {
                for (int index = 0; index < idList.Count; ++index)
                {
                    Guid id = idList[index];
                    T newItem = itemsList[index];
                    if (_dicRecords.ContainsKey(id))
                    {
                        T oldItem = _dicRecords[id];
                        _dicRecords.Remove(id);
                        oldItem.CopyFrom(newItem);

                        _dicRecords.Add(oldItem.ID.Value, oldItem);
                    }
                    else if (_dicRecords.ContainsKey(newItem.ID.Value))
                    {
                        CopyItemFrom(_dicRecords[newItem.ID.Value], newItem);
                    }
                }
            }
        }

        /// <summary>
        /// The item either exists in the cache or in the database. 
        /// If the item exists in the cache, we update it.
        /// Otherwise, we add the item to the cache.
        /// </summary>
        /// <param name="items"></param>
        private void UpdateOrAddDataToCollection(List<T> items)
        {
            // Items not found in the cache are collected under the lock and re-notified after it
            // is released; the resulting Add task is handled on a later pass.
            List<T> newItems = new List<T>();

            lock (_dicRecords)
            {
                foreach (var item in items)
                {
                    if (_dicRecords.ContainsKey(item.ID.Value))
                    {
                        CopyItemFrom(_dicRecords[item.ID.Value], item);
                    }
                    else
                    {
                        newItems.Add(item);
                    }
                }
            }
            if (newItems.Any())
                ItemChanged(ChangeAction.Insert, newItems);
        }

        /// <summary>
        /// Only cached items are updated, each subject to the version check; others are ignored.
        /// </summary>
        private void UpdateDataToCollection(List<T> items)
        {
            lock (_dicRecords)
            {
                foreach (var item in items)
                {
                    if (_dicRecords.ContainsKey(item.ID.Value))
                    {
                        CopyItemFrom(_dicRecords[item.ID.Value], item);
                    }
                }
            }
        }

        /// <summary>
        /// Takes tasks until the bag is empty; order is not guaranteed. Removals are done silently
        /// and a single Reset is raised when the bag empties, if any removal occurred. An exception
        /// in one task is logged at Debug level and the loop moves on to the next task.
        /// </summary>
        private void UpdateCache(CancellationTokenInt ct)
        {
            bool resetPending = false;
            while (true)
            {
                if (ct.IsCancellationRequested)
                {
                    return;
                }
                UpdateCacheTask task = _updateTasks.TakeNextTask();
                if (task == null)
                {
                    if (resetPending)
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;
                }

                try
                {
                    switch (task.TaskType)
                    {
                        case TaskType.Remove:
                            Remove(task.IdList, false);
                            resetPending = true;
                            break;
                        case TaskType.Add:
                            AddItemsToQueue(task.ItemList);
                            break;
                        case TaskType.ModifyOrAdd:
                            UpdateOrAddDataToCollection(task.ItemList);
                            break;
                        case TaskType.Modify:
                            UpdateDataToCollection(task.ItemList);
                            break;
                        case TaskType.Replace:
                            ReplaceDataToCollection(task.IdList, task.ItemList);
                            break;
                        case TaskType.RefreshAll:
                            // Discards every pending task taken so far, so a refresh supersedes
                            // them.
                            while (_updateTasks.TakeNextTask() != null)
                            { }
                            Refresh();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Tiers by fetch time: under 2000 ms the page grows adaptively; 2000 to 2999 ms adds 200
        /// rows; over 10000 ms the page shrinks to what Speed would fetch in 10 s; 3000 to 10000 ms
        /// resets the page to 500 rows.
        /// </summary>
        private void AutoAdaptNetwork(int currentTimeCost)
        {
            Speed = CalculateDownloadingSpeed(_pageSize, currentTimeCost);
            if (currentTimeCost < 2000)
            {
                IncreasePagesize(currentTimeCost);
            }
            else if (2000 <= currentTimeCost && currentTimeCost < 3000)
            {
                _pageSize += 200;
            }
            else if (currentTimeCost > maxMillSecondsPerPage)
            {
                // Example: Speed 50 rows/s gives 50 * 10000 / 1000 = 500 rows.
                _pageSize = Speed * maxMillSecondsPerPage / 1000;
                // Floor of 100 rows, so a very slow page cannot shrink the page size to nothing.
                if (_pageSize < 100)
                    _pageSize = 100;
            }
            else
            {
                _pageSize = 500;
            }
        }

        /// <summary>
        /// Doubles the page on the first fast page, or when the fetch time did not grow. Example:
        /// 500 rows in 400 ms gives last time 400, increment 500 and page 1000. If that page takes
        /// 900 ms, dt is 500 and the new increment is ((3000 - 900) / 500) * 500 = 4 * 500 = 2000,
        /// capped at 5000, so the page becomes 3000. An increment that rounds to 0 makes the next
        /// call double the page again.
        /// </summary>
        private void IncreasePagesize(int currentTimeCost)
        {
            if (_lastTimeCost > 0 && _lastPageSizeIncrement > 0 && _lastTimeCost < currentTimeCost)
            {
                int dt = currentTimeCost - _lastTimeCost;
                int newIncrement = ((3000 - currentTimeCost) / dt) * _lastPageSizeIncrement;
                if (newIncrement > 5000)
                {
                    newIncrement = 5000;
                }

                _pageSize = _pageSize + newIncrement;

                _lastPageSizeIncrement = newIncrement;
                _lastTimeCost = currentTimeCost;
            }
            else
            {
                _lastTimeCost = currentTimeCost;
                _lastPageSizeIncrement = _pageSize;
                _pageSize = _pageSize * 2;
            }
        }

        /// <summary>
        /// FetchRange also reports the elapsed milliseconds. An empty page signals the end;
        /// otherwise the items are queued and a short page signals the end, so a 500-row request
        /// that returns 320 rows returns true.
        /// </summary>
        private bool GetItems(int startIndex, int length, out int milliseconds, out int actualLength)
        {
            var items = _itemsProvider.FetchRange(startIndex, length, out milliseconds);
            actualLength = items.Count;

            if (!items.Any())
            {
                return true;
            }

            AddItemsToQueue(items.ToList());
            return items.Count < length;
        }

        /// <summary>
        /// Linear scan over the inclusive range; a null ID compares as Guid.Empty. Returns -1 when
        /// no item matches.
        /// </summary>
        private static int GetIndexById(Guid id, int startIndex, int endIndex, IList<T> collection)
        {
            for (int i = startIndex; i <= endIndex; i++)
            {
                T item = collection[i];
                if ((item.ID ?? Guid.Empty).Equals(id))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The target keeps its data unless IsNewVersion reports the source as newer.
        /// </summary>
        private static void CopyItemFrom(T target, T source)
        {
            if (target.IsNewVersion(source))
            {
                target.CopyFrom(source);
            }
        }

        /// <summary>
        /// With no filter, no item is filtered out.
        /// </summary>
        private bool IsFilterOut(T item)
        {
            return _filter != null && _filter.IsFilterOut(item);
        }

        #endregion Methods

        #region Nested Types

        /// <summary>
        /// Because it is a ConcurrentBag, tasks are not taken in first-in, first-out order.
        /// TakeNextTask returns null when the bag is empty.
        /// </summary>
        private class UpdateTaskQueue : ConcurrentBag<UpdateCacheTask>
        {
            public void AddTask(UpdateCacheTask task)
            {
                Add(task);
            }

            public UpdateCacheTask TakeNextTask()
            {
                return TryTake(out var obj) ? obj : null;
            }
        }

        /// <summary>
        /// Carries the task kind plus whichever of the ID list and item list that kind uses; the
        /// unused one stays null.
        /// </summary>
        private class UpdateCacheTask
        {
            public UpdateCacheTask(TaskType taskType)
            {
                TaskType = taskType;
            }

            public UpdateCacheTask(TaskType taskType, List<Guid> ids)
            {
                TaskType = taskType;
                IdList = ids;
            }

            public UpdateCacheTask(TaskType taskType, List<T> items)
            {
                TaskType = taskType;
                ItemList = items;
            }

            public UpdateCacheTask(TaskType taskType, List<Guid> ids, List<T> items)
            {
                TaskType = taskType;
                IdList = ids;
                ItemList = items;
            }

            public TaskType TaskType { get; set; }

            public List<Guid> IdList { get; set; }

            public List<T> ItemList { get; private set; }
        }

        /// <summary>
        /// Each source owns one token object for its whole life. Cancel sets that token's flag, and
        /// nothing resets it, so a cancelled source is replaced with a new one rather than reused.
        /// Workers poll the flag; no callbacks are registered.
        /// </summary>
        private class CancellationTokenSourceInt
        {
            public CancellationTokenSourceInt()
            {
            }

            public CancellationTokenInt CancellationToken { get; } = new CancellationTokenInt();

            public void Cancel()
            {
                CancellationToken.IsCancellationRequested = true;
            }
        }

        /// <summary>
        /// A plain flag that the worker loops poll between steps.
        /// </summary>
        private class CancellationTokenInt
        {
            public CancellationTokenInt()
            {
                IsCancellationRequested = false;
            }

            public bool IsCancellationRequested { get; set; }
        }

        #endregion Nested Types
    }
}
