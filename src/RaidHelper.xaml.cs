using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BWcalculator
{
    /// <summary>
    /// RaidHelper.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RaidHelper : System.Windows.Window
    {
        /// <summary>
        /// Help window with no system title bar; it is dragged by its body and closed by its own
        /// button.
        /// </summary>
        public RaidHelper()
        {
            InitializeComponent();
            Localization();
        }
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With WindowStyle None there is no caption to drag, so a left press anywhere moves the
        /// window.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Only selects the SRN-4000 / SRN-1000 tab, despite the name.
        /// </summary>
        public void setRaid5()
        {
            SRN_4000_1000.IsSelected = true;
        }
        public void Localization()
        {
            RAIDInformation.Text = MultilingualOperation.GetTransText("RAID help");
        }

    }
}
