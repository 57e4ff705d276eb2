/*
 * Shows a disclaimer overlay that the user must agree to before going on. SetParent must be called
 * first, because ShowHandlerDialog and HideHandlerDialog both use _parent. ShowHandlerDialog
 * disables the parent and then keeps the calling thread in a loop that pumps dispatcher work. The
 * loop ends when the OK handler sees the Agree box ticked: it sets _result and _hideRequest, hides
 * the overlay and enables the parent again. The exit button ends the whole process instead of
 * returning a value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;

namespace BWcalculator
{
    public partial class popupTest : UserControl
    {
        UIElement _parent;
        private bool _hideRequest = false;
        /// <summary>
        /// Set only to true, never back to false, so once the user has agreed, any later
        /// ShowHandlerDialog call also returns true.
        /// </summary>
        private bool _result = false;
        public popupTest()
        {
            InitializeComponent();

            this.Visibility = Visibility.Visible;

            textBlock1.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            textBlock2.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            checkBox1.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);

            // Each click handler is added on every call, so calling SetInfo twice makes one button
            // click run its handler twice.
            btnExit.Click += new RoutedEventHandler(btnExit_Click);
            LocalizeSetting();
        }
        private void LocalizeSetting()
        {
            OkButton.Content = MultilingualOperation.GetTransText("OK");
            checkBox1.Content = MultilingualOperation.GetTransText("Agree");
            LangNotiTitle.Text = MultilingualOperation.GetTransText("The Bandwidth calculator is provided for guidance only.");
            LangNoti0.Text = MultilingualOperation.GetTransText("Disclaimer");
            LangNoti.Text = MultilingualOperation.GetTransText("BW_SoftwareDeclaimer");
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Ends the process with exit code 0, so ShowHandlerDialog never returns on this path.
            Environment.Exit(0);
            Process.GetCurrentProcess().Kill();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Blocks the caller until HideHandlerDialog sets _hideRequest, while the
        /// Background-priority Invoke lets queued input and rendering run so the OK button can
        /// still be clicked.
        /// </summary>
        public bool ShowHandlerDialog(string message)
        {
            this.Visibility = Visibility.Visible;
            // Throws if SetParent was not called, because _parent is still null.
            _parent.IsEnabled = false;
            _hideRequest = false;
            while (!_hideRequest)
            {
                // HACK: Stop the thread if the application is about to close
                if (this.Dispatcher.HasShutdownStarted || this.Dispatcher.HasShutdownFinished)
                {
                    break;
                }

                // HACK: Simulate "DoEvents"
                this.Dispatcher.Invoke(DispatcherPriority.Background,
                new System.Threading.ThreadStart(delegate { }));
                // A 20 ms pause between pumps keeps the loop from spinning a CPU core while it
                // waits.
                System.Threading.Thread.Sleep(20);
            }
            // If the loop was left because the dispatcher began shutting down, this returns
            // whatever _result holds, which is false unless the user agreed earlier.
            return _result;
        }
        private void HideHandlerDialog()
        {
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            _parent.IsEnabled = true;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OkButton_Click_1(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so only an explicit false is refused; an indeterminate
            // (null) box falls to the else branch and counts as agreed.
            if (checkBox1.IsChecked == false)
            {
                MessageBox.Show(MultilingualOperation.GetTransText("Check 'Agree'"), MultilingualOperation.GetTransText("Error"));
            }
            else
            {
                _result = true;
                HideHandlerDialog();
            }
        }

        private void richTextBox1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
    }
}
