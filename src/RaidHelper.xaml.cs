/*
 * Shows a RAID help window that is moved by dragging with the left mouse button and shut with a
 * close button. On construction every help TextBlock gets translated text looked up by name.
 * setRaid5 lets a caller open it on one entry.
 */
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
        public RaidHelper()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the named TextBlocks are only assigned once
            // the XAML has loaded.
            Localization();
        }
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is true inside a MouseLeftButtonDown
            // handler.
            DragMove();
        }

        public void setRaid5()
        {
            // Marks the SRN_4000_1000 element as selected so the window shows that entry.
            SRN_4000_1000.IsSelected = true;
        }
        /// <summary>
        /// Each help text is looked up with its TextBlock's name as the key.
        /// </summary>
        public void Localization()
        {
            // The header uses a fixed key rather than its own name.
            RAIDInformation.Text = MultilingualOperation.GetTransText("RAID help");

            TextBlock[] helpTexts = {
                Striping_method, In_RAID0, Raid_0, Raid_0_Feature, Raid_0_No_HDDs_for_redundancy, Raid_0_Min_HDD, Raid_0_Utilization,
                Mirroring_method, In_RAID1, Raid_1, Raid_1_Feature, Raid_1_No_HDDs_for_redundancy, Raid_1_Min_HDD, Raid_1_Utilization,
                block_level_striping_with_double_distributed_parity_Method, In_RAID4, Raid_4, Raid_4_Feature, Raid_4_No_HDDs_for_redundancy, Raid_4_Min_HDD, Raid_4_Utilization,
                Distribute_Parity_method, In_RAID5, Raid_5, Raid_5_Feature, Raid_5_No_HDDs_for_redundancy, Raid_5_Min_HDD, Raid_5_Utilization,
                Block_level_striping_with_double_distributed_parity_Method, In_RAID6, Raid_6, Raid_6_Feature, Raid_6_No_HDDs_for_redundancy, Raid_6_Min_HDD, Raid_6_Utilization,
                RAID_1000, Full_Mode, Full_Mode_, Hot_Standby_Mode, Hot_Standby_Mode_, RAID_4000, RAID_4000_5, RAID_4000_5_, RAID_4000_6, RAID_4000_6_ };
            // The lookup key is the element's Name, so renaming a TextBlock in the XAML also
            // changes which translation it receives.
            foreach (TextBlock helpText in helpTexts)
                helpText.Text = MultilingualOperation.GetTransText(helpText.Name);
        }

    }
}
