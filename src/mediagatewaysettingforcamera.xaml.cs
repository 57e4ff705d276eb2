/*
 * Dialog for the maximum number of cameras per media gateway. The constructor seeds the spin box
 * from the ucContents object, wires the spin buttons and the focus-loss event to rewrite the box
 * text from the spin control's numValue, and localizes the labels. OK parses the text and passes
 * it back through settingMediaGatewayForCamera; closing without OK leaves ucContents unchanged.
 */
using System.Windows;
using System.Windows.Input;

namespace BWcalculator
{
    public partial class MediaGatewaySettingForCamera : Window
    {
        private ucContents content;

        public MediaGatewaySettingForCamera(ucContents content)
        {

            InitializeComponent();

            this.content = content;

            // Starts from the value already held by the caller, so reopening the dialog shows the
            // last applied setting.
            Channel_Number.txtSpinValue.Text = this.content.MaxChannelForCamera.ToString();

            Channel_Number.btnUP.Click += new RoutedEventHandler(SpinNumberButtonUp);
            Channel_Number.btnDown.Click += new RoutedEventHandler(SpinNumberButtonDown);

            // PreviewLostKeyboardFocus fires before focus leaves the text box, so typed text is
            // replaced by numValue's text whenever the user tabs or clicks away.
            Channel_Number.txtSpinValue.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(SpinNumberLostKeyboardFocus);

            LocalizeSetting();
        }

        private void LocalizeSetting()
        {
            Max_72.Text = MultilingualOperation.GetTransText("Max 72");
            per_Media_Gateway.Text = MultilingualOperation.GetTransText("per Media Gateway");        
            Maximum_number_of_Cameras.Text = MultilingualOperation.GetTransText("Maximum number of Cameras");
        }

        private void SpinNumberButtonUp(object sender, RoutedEventArgs e)
        {
            // Both spin buttons use the same body; the spin control is expected to have changed
            // numValue itself, and this only mirrors it into the text.
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void SpinNumberButtonDown(object sender, RoutedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void SpinNumberLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Channel_Number.txtSpinValue.Text = Channel_Number.numValue.ToString();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MediaGatewaySettingOK(object sender, RoutedEventArgs e)
        {
            // int.Parse reads the text as shown, so the value applied is whatever the box holds
            // when OK is pressed.
            content.settingMediaGatewayForCamera(int.Parse(Channel_Number.txtSpinValue.Text));
            this.Close();
        }

        private void WindowDragMove(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
