/*
 * Runs a given action synchronously on the WPF application's dispatcher thread and blocks the
 * caller until it finishes.
 */
namespace Pritatro.CommonCPS.RadioManagement.Services
{
    using Pritatro.Common.Communication.CommonUtil;
    using System;
    using System.Windows;

    public class MainThreadDelegator : IMainThreadDelegator
    {
        public void Invoke(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }
    }
}
