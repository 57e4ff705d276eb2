/*
 * Shows the wait cursor until the application's dispatcher next goes idle. SetBusyState sets the
 * override cursor and starts a zero-interval timer at ApplicationIdle priority, so its tick runs
 * only after higher-priority queued work; the tick clears the cursor and stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace BWcalculator
{
    public static class UiServices
    {
        private static bool IsBusy;

        public static void SetBusyState()
        {
            SetBusyState(true);
        }

        private static void SetBusyState(bool busy)
        {
            // Repeat calls while already busy do nothing, so only one timer runs at a time.
            if (busy != IsBusy)
            {
                IsBusy = busy;
                Mouse.OverrideCursor = busy ? Cursors.Wait : null;

                if (IsBusy)
                {
                    new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick, Application.Current.Dispatcher);
                }
            }
        }

        private static void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var dispatcherTimer = sender as DispatcherTimer;
            if (dispatcherTimer != null)
            {
                SetBusyState(false);
                dispatcherTimer.Stop();
            }
        }
    }
}
