/*
 * Base class for popup view models: it wires the close and search commands, publishes a close
 * request through the event aggregator, and releases view caches in its context when its own
 * closed event arrives. The class name is derived from the runtime type's full name and used as
 * the key on both events and as the view name added to search arguments. The constructor
 * subscribes to PopupWindowClosedEvent, and the handler unsubscribes once a close for its own view
 * arrives, so cleanup runs a single time per instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Derives from Notification and also serves as the popup-aware object, exposing Notification
    /// and Window for the popup action to set.
    /// </summary>
    public abstract class PopoupViewModelBase : Notification, INotifyPropertyChanged, IPopupWindowActionAware
    {
        /// <summary>
        ///  a flag to indicate whether to set fouce to first control in View
        ///  </summary>
        public bool SetFocusOnFirstTextControl
        {
            get;
        } = true;


        protected PopoupViewModelBase(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;

            CloseCommand = new DelegateCommand(Close);
            SearchCommand = new DelegateCommand<object[]>(Search);

            // Every popup instance receives every closed event, so the handler filters by name
            // before acting.
            EventAggregator.GetEvent<PopupWindowClosedEvent>().Subscribe(OnPopupWindowClosed);
        }

        protected PopoupViewModelBase(IEventAggregator eventAggregator, ICommandHandler commandHandler) : this(eventAggregator)
        {
            CommandHandler = commandHandler;
        }

        protected PopoupViewModelBase(IEventAggregator eventAggregator, ICommandHandler commandHandler, bool setFocusOnFirstTextControl) : this(eventAggregator, commandHandler)
        {
            // Runs after the chained constructors, so it replaces the default of true. A
            // getter-only property can only be set here or by its initializer.
            SetFocusOnFirstTextControl = setFocusOnFirstTextControl;
        }

        private void OnPopupWindowClosed(string viewName)
        {
            string[] viewModelInfos = GetViewModelInfos();

            // viewName is matched as a prefix of the class name, so "Foo" matches "FooViewModel".
            // Closes for other views are ignored.
            if(!viewModelInfos.Last().StartsWith(viewName, StringComparison.Ordinal))
            {
                return;
            }

            EventAggregator.GetEvent<PopupWindowClosedEvent>().Unsubscribe(OnPopupWindowClosed);
            OnWindowClosed();
        }

        public ContextBase Context { get; protected set; }

        protected IEventAggregator EventAggregator { get; }

        protected ICommandHandler CommandHandler { get; }

        public DelegateCommand CloseCommand { get; }
        public DelegateCommand<object[]> SearchCommand { get; }

        protected virtual void Close()
        {
            string[] viewModelInfos = GetViewModelInfos();
            // The payload is the bare class name, e.g. "FooViewModel" for a type whose full name
            // is "A.B.FooViewModel".
            EventAggregator.GetEvent<ClosePopupWindowRequestedEvent>().Publish(viewModelInfos.Last());
        }

        protected virtual void OnWindowClosed()
        {
            // Scans public properties by reflection for the first one typed as a ContextBase
            // subclass. It then closes each ICollection property of that context that implements
            // IViewCache; other collections are skipped by the null-conditional call.
            foreach (PropertyInfo propertyinfo in GetType().GetProperties())
            {
                if (propertyinfo.PropertyType.IsSubclassOf(typeof(ContextBase)))
                {
                    ContextBase context = propertyinfo.GetValue(this) as ContextBase;
                    foreach (PropertyInfo propinfo in propertyinfo.PropertyType.GetProperties())
                    {
                        if (typeof(ICollection).IsAssignableFrom(propinfo.PropertyType))
                        {
                            (propinfo.GetValue(context) as ViewCache.IViewCache)?.Close();
                        }
                    }
                    break;//now all collection are in one context
                }
            }
        }

        protected virtual void Search(object[] para)
        {
            string viewModelName = GetViewModelInfos().Last();
            // Trims the suffix, so "FooViewModel" becomes "Foo", which is appended as the last
            // search argument.
            if (viewModelName.EndsWith("ViewModel", StringComparison.Ordinal))
            {
                viewModelName = viewModelName.Substring(0, viewModelName.Length - "ViewModel".Length);
            }

            object[] searchPara = para.Concat(new[] { viewModelName }).ToArray();
            // CommandHandler is set only by the constructors that take a handler.
            CommandHandler.FilterCommand.Execute(searchPara);
        }

        private string[] GetViewModelInfos()
        {
            // The default ToString yields the full type name. For a generic type such as
            // "A.B.FooViewModel`1[[...]]", the part from "`1" onward holds type arguments with
            // their own dots, so it is cut before splitting on '.', leaving Last() as
            // "FooViewModel".
            int index = ToString().IndexOf("`1", StringComparison.Ordinal);
            if (index > 0)
                return ToString().Substring(0, index).Split(new[] {'.'});
            else
                return ToString().Split(new[] {'.'});
        }

        #region Implementation of IPopupWindowActionAware

        public Notification Notification { get; set; }
        public Window Window { get; set; }

        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
