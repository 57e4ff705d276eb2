/*
 * Dialog for two media gateway limits: the maximum number of NVRs and the maximum number of
 * cameras. Each limit has its own spin control, seeded from ucContents, and its own button and
 * focus-loss handlers that copy that control's numValue into its text box. Labels are localized
 * after wiring. OK parses both boxes and hands them to settingMediaGatewayForNVR in a fixed
 * argument order, then closes; the close button discards any edits.
 */
using System.Windows;
using System.Windows.Input;


namespace BWcalculator
{
    public partial class MediaGatewaySettingForNVR : Window
    {
        private ucContents content;

        public MediaGatewaySettingForNVR(ucContents content)
        {
            InitializeComponent();

            this.content = content;

            // NVR_Number is seeded from MaxForNVR and Channel_Number from MaxChannelForNVR; the
            // two controls never read each other.
            NVR_Number.txtSpinValue.Text = this.content.MaxForNVR.ToString();
            NVR_Number.btnUP.Click += new RoutedEventHandler(NVRSpinNumberButtonUp);
            NVR_Number.btnDown.Click += new RoutedEventHandler(NVRSpinNumberButtonDown);
            // Focus loss rewrites the NVR text from numValue, so text typed into the box is
            // replaced by the control's value when focus moves away.
            NVR_Number.txtSpinValue.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(NVRSpinNumberLostKeyboardFocus);

            Channel_Number.txtSpinValue.Text = this.content.MaxChannelForNVR.ToString();
            Channel_Number.btnUP.Click += new RoutedEventHandler(channelSpinNumberButtonUp);
            Channel_Number.btnDown.Click += new RoutedEventHandler(channelSpinNumberButtonDown);
            Channel_Number.txtSpinValue.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(channelSpinNumberLostKeyboardFocus);

            LocalizeSetting();
        }

        private void LocalizeSetting()
        {
            Max_36.Text = MultilingualOperation.GetTransText("Max 36");
            Max_288.Text = MultilingualOperation.GetTransText("Max 288");
            per_media_gateway.Text = MultilingualOperation.GetTransText("per Media Gateway");
            Maximun_number_of_NVR.Text = MultilingualOperation.GetTransText("Maximum number of NVR");
            Maximun_number_of_Cameras.Text = MultilingualOperation.GetTransText("Maximum number of Cameras");            
        }

        private void NVRSpinNumberButtonUp(object sender, RoutedEventArgs e)
        {
            // The up and down handlers have the same body; numValue is changed by the spin
            // control, and this only refreshes the visible text.
            NVR_Number.txtSpinValue.Text = NVR_Number.numValue.ToString();
        }

        private void NVRSpinNumberButtonDown(object sender, RoutedEventArgs e)
        {
            NVR_Number.txtSpinValue.Text = NVR_Number.numValue.ToString();
        }

        private void NVRSpinNumberLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            NVR_Number.txtSpinValue.Text = NVR_Number.numValue.ToString();
        }

        /// <summary>
        /// These three handlers mirror the NVR handlers above but act only on Channel_Number.
        /// </summary>
        private void channelSpinNumberButtonUp(object sender, RoutedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void channelSpinNumberButtonDown(object sender, RoutedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void channelSpinNumberLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MediaGatewaySettingOK(object sender, RoutedEventArgs e)
        {
            // Arguments go in the order channel count first, NVR count second; swapping them would
            // apply each value to the other limit.
            content.settingMediaGatewayForNVR(int.Parse(Channel_Number.txtSpinValue.Text), int.Parse(NVR_Number.txtSpinValue.Text));
            this.Close();
        }

        private void WindowDragMove(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the borderless window be moved by dragging, and it only works while
            // the left mouse button is held.
            this.DragMove();
        }
    }
}
