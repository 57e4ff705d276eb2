/*
 * Provides a settings panel for choosing the interface language and a regional database code.
 * SetInfo must be called first. It stores the main window, plays its show animation, checks the
 * radio buttons matching the main window's current values and translates the labels. Each radio
 * button's Checked handler writes its choice into one of two pending fields. Save passes those
 * fields to the main window, relabels the panel and the main window's Contents, and then hides the
 * panel. Hiding clears the main window reference, so SetInfo has to run again before the panel is
 * used the next time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BWcalculator
{
    /// <summary>
    /// SettingLanguage.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SettingLanguage : UserControl
    {
        public MainWindow mainWindow;

        /// <summary>
        /// These fields hold the pending choices until Save. They start as English and HQ and are
        /// overwritten by the Checked handlers, including when SetInfo changes IsChecked.
        /// </summary>
        string LocalizeLanguage = "English";
        string LocalizeDB = "HQ";
        public SettingLanguage()
        {
            InitializeComponent();
        }

        public void SetInfo(MainWindow window)
        {
            this.mainWindow = window;
            // The main window must own a Storyboard resource keyed sbShowSetting. With any other
            // resource type, the as cast gives null and Begin fails.
            Storyboard board = this.mainWindow.Resources["sbShowSetting"] as Storyboard;
            board.Begin();

            // Any language value without a branch here, Romanian included, checks the English
            // button. Checking a button that was not already checked raises its Checked event,
            // which also updates LocalizeLanguage.
            if (mainWindow.LocalizeLanguage == "Korean")
                RadioButton_Language_Korean.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "English")
                RadioButton_Language_English.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "Chinese")
                RadioButton_Language_Chinese.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "Japanese")
                RadioButton_Language_Japanese.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "Polish")
                RadioButton_Language_Polish.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "German")
                RadioButton_Language_German.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "French")
                RadioButton_Language_French.IsChecked = true;
            else if (mainWindow.LocalizeLanguage == "Italian")
                RadioButton_Language_Italian.IsChecked = true;
            else
                RadioButton_Language_English.IsChecked = true;

            // An unrecognised database code falls back to the HQ button, and the Checked event
            // then sets LocalizeDB to HQ.
            if (mainWindow.LocalizeDB == "HQ")
                RadioButton_Local_HQ.IsChecked = true;
            else if (mainWindow.LocalizeDB == "STA")
                RadioButton_Local_STA.IsChecked = true;
            else if (mainWindow.LocalizeDB == "STE")
                RadioButton_Local_STE.IsChecked = true;
            else if (mainWindow.LocalizeDB == "TSTO")
                RadioButton_Local_TSTO.IsChecked = true;
            else
                RadioButton_Local_HQ.IsChecked = true;

            // Relabels the panel from the main window's current setting, not from the pending
            // choice.
            Set_TranslateLanguage(mainWindow.LocalizeLanguage);
        }

        private void btnSaveLocalize_Click(object sender, RoutedEventArgs e)
        {
            // The main window receives both choices before the panel and Contents are relabelled.
            // btnCancel comes last because it sets mainWindow to null, and the calls above still
            // need that reference.
            mainWindow.RefreshLocalize(LocalizeLanguage, LocalizeDB);
            Set_TranslateLanguage(LocalizeLanguage);
            mainWindow.Contents.SetLanguage(LocalizeLanguage);
            btnCancel();
        }

        public void btnCancel()
        {
            // This needs a Storyboard resource keyed sbHideSetting on the main window.
            Storyboard board = this.mainWindow.Resources["sbHideSetting"] as Storyboard;//기존 stack hide
            board.Begin();

            // After this, Save, Cancel and Set_TranslateLanguage need a fresh SetInfo call,
            // because each of them reaches mainWindow.
            this.mainWindow = null;
        }

        private void btnCancelLocalize_Click(object sender, RoutedEventArgs e)
        {
            btnCancel();
        }

        private void RadioButton_Language_Korean_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "Korean";
        }

        private void RadioButton_Language_English_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "English";
        }

        private void RadioButton_Language_Chinese_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "Chinese";
        }

        private void RadioButton_Language_Japanese_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "Japanese";
        }

        private void RadioButton_Language_Romanian_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "Romanian";
        }

        private void RadioButton_Language_Polish_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "Polish";
        }

        private void RadioButton_Language_German_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "German";
        }

        private void RadioButton_Language_French_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "French";
        }

        private void RadioButton_Language_Italian_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeLanguage = "Italian";
        }

        private void RadioButton_Local_HQ_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeDB = "HQ";
        }

        private void RadioButton_Local_STA_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeDB = "STA";
        }

        private void RadioButton_Local_STE_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeDB = "STE";
        }

        private void RadioButton_Local_TSTO_Checked(object sender, RoutedEventArgs e)
        {
            LocalizeDB = "TSTO";
        }

        public void Set_TranslateLanguage(string language)
        {
            // Language names are fixed strings in each language's own script. This keeps every
            // option recognisable whatever the current interface language is.
            RadioButton_Language_Korean.Content = "한국어";
            RadioButton_Language_English.Content = "English";
            RadioButton_Language_Chinese.Content = "中國";
            RadioButton_Language_Japanese.Content = "日本語";
            RadioButton_Language_German.Content = "Deutsch";
            RadioButton_Language_French.Content = "Français";
            RadioButton_Language_Italian.Content = "italiano";
            RadioButton_Language_Polish.Content = "Polski";

            // Region labels, unlike language names, go through the translation table.
            RadioButton_Local_HQ.Content = MultilingualOperation.GetTransText("Asia, Middle East, Africa");
            RadioButton_Local_STA.Content = MultilingualOperation.GetTransText("America");
            RadioButton_Local_STE.Content = MultilingualOperation.GetTransText("Europe");
            RadioButton_Local_TSTO.Content = MultilingualOperation.GetTransText("China");

            // Each heading joins two separately translated keys with a space, for example the
            // Language entry plus the Setting entry.
            TextBox_Language.Text = MultilingualOperation.GetTransText("Language") + " " + MultilingualOperation.GetTransText("Setting");
            TextBox_Local.Text = MultilingualOperation.GetTransText("Local") + " " + MultilingualOperation.GetTransText("Setting");

            btnCancelLocalize.Content = MultilingualOperation.GetTransText("Cancel");
            btnSaveLocalize.Content = MultilingualOperation.GetTransText("Save");

            // Finally asks the main window to retranslate its own text. This requires mainWindow
            // to be set.
            mainWindow.Set_TranslateLanguage();
        }
    }
}
