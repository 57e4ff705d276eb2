/*
 * Dialog for the maximum number of media gateways per system manager. The constructor seeds the
 * spin box from ucContents, wires the spin buttons and focus loss to copy numValue into the text,
 * and localizes the labels and the OK button. OK parses the text, applies it through
 * settingSystemManager, and then closes the window.
 */
using System.Windows;
using System.Windows.Input;

namespace BWcalculator
{

    public partial class SystemManagerSetting : Window
    {
        private ucContents content;

        public SystemManagerSetting(ucContents content)
        {

            InitializeComponent();

            this.content = content;

            // Although the control is named Channel_Number, here it holds the media gateway count
            // taken from MaxMediaGatewayForSystemManager.
            Channel_Number.txtSpinValue.Text = this.content.MaxMediaGatewayForSystemManager.ToString();

            Channel_Number.btnUP.Click += new RoutedEventHandler(SpinNumberButtonUp);
            Channel_Number.btnDown.Click += new RoutedEventHandler(SpinNumberButtonDown);

            Channel_Number.txtSpinValue.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(SpinNumberLostKeyboardFocus);

            LocalizeSetting();
        }

        private void LocalizeSetting()
        {
            Max_4.Text = MultilingualOperation.GetTransText("Max 4");
            per_System_Manager.Text = MultilingualOperation.GetTransText("per System Manager");
            Maximum_number_of_Media_Gateway.Text = MultilingualOperation.GetTransText("Maximum number of Media Gateways");
            
            // Unlike the two media gateway dialogs, this one also translates the OK button
            // caption.
            thisOK.Content = MultilingualOperation.GetTransText("OK");
        }


        private void SpinNumberButtonUp(object sender, RoutedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void SpinNumberButtonDown(object sender, RoutedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void SpinNumberLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Replaces typed text with numValue's text as focus leaves, so the box matches the
            // spin control's value from then on.
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SystemManagerSettingOK(object sender, RoutedEventArgs e)
        {
            // The parsed value goes only to settingSystemManager; the window closes afterward, so
            // it is shown once per setting change.
            content.settingSystemManager(int.Parse(Channel_Number.txtSpinValue.Text));
            this.Close();
        }

        private void WindowDragMove(object sender, MouseButtonEventArgs e)
        {
            // Moves the window while the left mouse button is held down on it.
            this.DragMove();
        }


    }
}
