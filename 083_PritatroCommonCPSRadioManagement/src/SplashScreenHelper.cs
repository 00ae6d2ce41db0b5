/*
 * Static wrappers that drive the single splash window held in SplashScreen from any thread. Each
 * method does nothing while SplashScreen is null. When called off the window's dispatcher thread,
 * each method marshals its work with a blocking Dispatcher.Invoke and returns. Otherwise it acts
 * directly. Close also clears SplashScreen, so all later calls do nothing until a new window is
 * assigned. ShowStatus from a background thread also advances the progress value and waits for the
 * UI to go idle.
 */
using System;
using System.Windows.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public static class SplashScreenHelper
    {
        /// <summary>
        /// Callers assign the window before using the other methods. Setting it to null turns every
        /// method into a no-op.
        /// </summary>
        public static SplashWindow SplashScreen { get; set; } 
        /// <summary>
        /// Show SplashScreen with dispatcher
        /// </summary>
        public static void Show()
        {
            if (SplashScreen == null)
            {
                return;
            }

            // CheckAccess is false when the caller is not on the window's own UI thread. Window
            // members may only be touched on that thread, hence the Invoke.
            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=> { SplashScreen.Show(); }));
                return;
            }

            SplashScreen.Show();
        }

        /// <summary>
        /// Hide SplashScreen with dispatcher
        /// </summary>
        public static void Hide()
        {
            if (SplashScreen == null)
            {
                return;
            }

            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=> { SplashScreen.Hide(); }));
                return;
            }

            SplashScreen.Hide();
        }

        /// <summary>
        /// Active SplashScreen window.
        /// </summary>
        public static void Active()
        {
            if (SplashScreen == null)
            {
                return;
            }

            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=> { SplashScreen.Activate(); }));
                return;
            }

            SplashScreen.Activate();
        }

        /// <summary>
        /// Close SplashScreen
        /// </summary>
        public static void Close()
        {
            if (SplashScreen == null)
            {
                return;
            }

            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=>
                    {
                        SplashScreen.Close();
                        // The reference is cleared inside the marshalled action, so it is only
                        // dropped after the window has actually closed.
                        SplashScreen = null;
                    }));
                return;
            }

            SplashScreen.Close();
            SplashScreen = null;
        }

        /// <summary>
        /// Stop progress indicator.
        /// </summary>
        public static void StopProgressIndicator()
        {
            if (SplashScreen == null)
            {
                return;
            }

            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=>
                {
                    SplashScreen.progressIndicator.Stop();
                }));
                return;
            }
            SplashScreen.progressIndicator.Stop();
        }

        /// <summary>
        /// Start progress indicator.
        /// </summary>
        public static void StartProgressIndicator()
        {
            if (SplashScreen == null)
            {
                return;
            }

            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=>
                {
                    SplashScreen.progressIndicator.Start();
                }));
                return;
            }
            SplashScreen.progressIndicator.Start();
        }

        /// <summary>
        /// Show status with appended text
        /// </summary>
        public static void ShowStatus(string status)
        {
            if (SplashScreen == null)
            {
                return;
            }

            if (!SplashScreen.Dispatcher.CheckAccess())
            {
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=>
                {
                    SplashScreen.LoadingInfo.Status = status;
                    // Each background call adds 33, so three status updates bring Progress to 99.
                    SplashScreen.LoadingInfo.Progress += 33;

                }));
                // we need to make sure UI got updated before we continue with our loading
                SplashScreen.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => { }));
                // The empty Invoke at ApplicationIdle priority blocks until the dispatcher has
                // finished higher-priority work such as rendering.
                return;
            }
            // On the UI thread only the status text changes. Progress is not advanced and no idle
            // wait happens.
            SplashScreen.LoadingInfo.Status = status;
        }
    }
}
