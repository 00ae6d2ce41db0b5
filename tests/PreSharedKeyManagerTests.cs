/*
 * Starts the desktop program's host once for the whole run and builds a fresh key manager view
 * model for each test. Each test drives the manager's commands the way a user would, answering the
 * dialog requests it raises with handlers that fill in the dialog and press OK. Every test makes
 * its own random aliases and removes them from the persistent local key store in a finally block,
 * so runs don't see each other's keys. Deletion is checked by polling, since it finishes on
 * another thread.
 */
using System;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.PreSharedKey;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 095's key manager as the desktop program starts it (PCR, the local key store, the bootstrapper's
    /// event aggregator behind the service locator): its Add and Edit run 082's PrepareAddKeyCommand and
    /// PrepareEditKeyCommand, whose dialog requests the manager raises; the dialogs' OK runs
    /// AddPreSharedKeyCommand or EditPreSharedKeyCommand into 036's store; Delete runs DeleteKeysCommand.
    /// </summary>
    public class PreSharedKeyManagerTests
    {
        /// <summary>
        /// One start per test run, as the program has one: the local accessor keeps the event
        /// aggregator it first finds behind the service locator.
        /// </summary>
        private static readonly Lazy<IEventAggregator> Program = new Lazy<IEventAggregator>(() =>
        {
            // The identifier and mode are set before the host runs, so the host starts as the PCR
            // main program.
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            // Built off xunit's synchronization context: with no UI thread, the key list's
            // subscribers run on the publisher's thread.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            new ProgramStart.Host().Run();
            // Putting xunit's context back keeps the rest of the test on the context it expects.
            SynchronizationContext.SetSynchronizationContext(context);
            // The aggregator the host registered is the one every manager and every event in these
            // tests shares.
            return ServiceLocator.Current.GetInstance<IEventAggregator>();
        });

        private static MainViewModel Manager()
        {
            // The interaction factory is set up with the shared aggregator before each manager is
            // built.
            InteractionFactory.CreateInstance(Program.Value);
            return new MainViewModel(Program.Value);
        }

        /// <summary>
        /// Adds a key through the manager's Add and the add dialog's OK, pressed only when enabled;
        /// returns the dialog.
        /// </summary>
        private static AddPreSharedKeyViewModel Add(MainViewModel manager, string alias, string value, Action add = null)
        {
            AddPreSharedKeyViewModel dialog = null;
            // The handler runs while the command raises the request, so the dialog is filled in
            // and confirmed before the command returns.
            EventHandler<InteractionRequestedEventArgs> open = (s, e) =>
            {
                dialog = (AddPreSharedKeyViewModel)e.Context;
                dialog.AddKeyContext.PreSharedKey.Alias = alias;
                dialog.AddKeyContext.PreSharedKey.KeyValue = value;
                // OK is pressed only when it can run, so a refused key leaves the dialog open, and
                // the returned dialog shows why.
                if (dialog.OKCommand.CanExecute())
                {
                    dialog.OKCommand.Execute();
                }
            };
            manager.ShowAddPreSharedKeyDialogRequest.Raised += open;
            (add ?? manager.AddCommand.Execute)();
            // Without this removal, a second Add on the same manager would also run this handler
            // and overwrite the second dialog with the first alias and value.
            manager.ShowAddPreSharedKeyDialogRequest.Raised -= open;
            return dialog;
        }

        [Fact]
        public void TwoAddedKeysAreListed()
        {
            var manager = Manager();
            // Random aliases keep these keys apart from any others already in the store.
            string first = NewAlias(), second = NewAlias();
            try
            {
                Add(manager, first, "0123456789ABCDEF0123456789ABCDEF");
                Add(manager, second, "FEDCBA9876543210FEDCBA9876543210");

                Assert.Equal("0123456789ABCDEF0123456789ABCDEF", manager.PreSharedKeys.Single(k => k.Alias == first).KeyValue);
                Assert.Equal("FEDCBA9876543210FEDCBA9876543210", manager.PreSharedKeys.Single(k => k.Alias == second).KeyValue);
            }
            finally
            {
                // Removal in finally keeps the store clean even when an assertion fails.
                Remove(first, second);
            }
        }

        [Fact]
        public void AnEditedKeyIsListedWithItsNewNameAndValue()
        {
            var manager = Manager();
            string alias = NewAlias(), renamed = NewAlias();
            try
            {
                Add(manager, alias, "0123456789ABCDEF0123456789ABCDEF");
                // Edit acts on the selected keys, so the key must be selected first.
                manager.SelectedKeys.Add(manager.PreSharedKeys.Single(k => k.Alias == alias));
                EventHandler<InteractionRequestedEventArgs> open = (s, e) =>
                {
                    var dialog = (EditPreSharedKeyViewModel)e.Context;
                    dialog.EditKeyContext.NewKey.Alias = renamed;
                    // The new value goes in through KeyValueMask, and the list is then checked
                    // through KeyValue.
                    dialog.EditKeyContext.NewKey.KeyValueMask = "FEDCBA9876543210FEDCBA9876543210";
                    dialog.OKCommand.Execute();
                };
                manager.ShowEditPreSharedKeyDialogRequest.Raised += open;

                manager.EditCommand.Execute();

                Assert.DoesNotContain(manager.PreSharedKeys, k => k.Alias == alias);
                Assert.Equal("FEDCBA9876543210FEDCBA9876543210", manager.PreSharedKeys.Single(k => k.Alias == renamed).KeyValue);
            }
            finally
            {
                Remove(alias, renamed);
            }
        }

        [Fact]
        public void ADeletedKeyLeavesTheList()
        {
            var manager = Manager();
            string alias = NewAlias();
            try
            {
                Add(manager, alias, "0123456789ABCDEF0123456789ABCDEF");
                manager.SelectedKeys.Add(manager.PreSharedKeys.Single(k => k.Alias == alias));
                // The strong reference keeps the lambda from being collected, since Prism holds
                // subscribers weakly by default. The subscription is never removed, so later
                // confirmation requests in the run are confirmed as well.
                Program.Value.GetEvent<ShowConfirmationDialogRequestedEvent>()
                    .Subscribe(c => c.Confirmed = true, keepSubscriberReferenceAlive: true);

                manager.DeleteCommand.Execute();

                // The deletion runs as a batch job on a worker thread.
                for (int i = 0; i < 50 && manager.PreSharedKeys.Any(k => k.Alias == alias); i++)
                {
                    // This waits at most 50 × 100 ms, about 5 s, before the assertions decide.
                    Thread.Sleep(100);
                }

                Assert.DoesNotContain(manager.PreSharedKeys, k => k.Alias == alias);
                // A fresh accessor reads the store itself, not the manager's list.
                Assert.DoesNotContain(new EltazoHandlerProvider(false).Instance.GetKeys(), k => k.Id == alias);
            }
            finally
            {
                Remove(alias);
            }
        }

        /// <summary>
        /// Alias example: "T" followed by the first 12 of the GUID's 32 hex digits, 13 characters
        /// in all.
        /// </summary>
        private static string NewAlias() => "T" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>Takes the test's keys out of the local store again.</summary>
        private static void Remove(params string[] aliases)
        {
            var store = new EltazoHandlerProvider(false).Instance;
            // ToList takes the matching keys before any of them are deleted. Keys are matched by
            // Id (the alias) but deleted by Guid.
            foreach (var key in store.GetKeys().Where(k => aliases.Contains(k.Id)).ToList())
            {
                store.DeleteKey(key.Guid);
            }
        }

        [Fact]
        public void TheCommandThatLackedTheKeyRunsAgainOnceItIsAdded()
        {
            var manager = Manager();
            string alias = NewAlias();
            bool retried = false;
            // The flag records whether the command passed to PrepareAddKeyCommand ran.
            var retry = new DelegateCommand(() => retried = true);
            try
            {
                // The request that 092's ExceptionHandler makes after a pre-shared key error.
                Add(manager, alias, "0123456789ABCDEF0123456789ABCDEF", () => ServiceProxy.GetInstance().CommandHandler.PrepareAddKeyCommand
                    .Execute(new object[] { MatrixKeyType.Preset, true, "message", retry }));

                // This shows that adding the key ran the passed command again.
                Assert.True(retried);
                Assert.Contains(manager.PreSharedKeys, k => k.Alias == alias);
            }
            finally
            {
                Remove(alias);
            }
        }

        [Fact]
        public void AKeyWithAnEmptyNameIsRefused()
        {
            var manager = Manager();
            int count = manager.PreSharedKeys.Count;

            // With an empty alias, OK can't run, so Add's handler leaves the dialog open without
            // confirming it.
            var dialog = Add(manager, string.Empty, "0123456789ABCDEF0123456789ABCDEF");

            Assert.False(dialog.OKCommand.CanExecute());
            Assert.Equal(ResourcesWrapper.GetResourceValue(nameof(CommonErrorCode.InvalidPreSharedKeyAlias), null),
                dialog.AddKeyContext.PreSharedKey.KeyAliasError);
            // The key list's count must be unchanged after the refusal.
            Assert.Equal(count, manager.PreSharedKeys.Count);
        }
    }
}
