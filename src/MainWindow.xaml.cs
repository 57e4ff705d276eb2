using System;
using System.Windows;

namespace BWcalculator
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The language and region that the settings panel shows as chosen.
        /// </summary>
        public string LocalizeLanguage;
        public string LocalizeDB = "HQ";

        public MainWindow()
        {
            // Loads the saved language before any control localises itself.
            MultilingualOperation.Init();
            LocalizeLanguage = MultilingualOperation.Language;

            InitializeComponent();

            fileMenu.ProjectTabItem = ProjectTabItem;
            Set_TranslateLanguage();
        }

        /// <summary>
        /// The disclaimer blocks here until it is accepted; Exit ends the program.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            disclaimer.SetParent(LayoutRoot);
            disclaimer.ShowHandlerDialog(MultilingualOperation.GetTransText("Disclaimer"));
        }

        public void RefreshLocalize(string language, string db)
        {
            LocalizeLanguage = language;
            LocalizeDB = db;
            MultilingualOperation.Language = language;
        }

        public void Set_TranslateLanguage()
        {
            Title = MultilingualOperation.GetTransText("Bandwidth Calculator");
            txtTitle.Text = MultilingualOperation.GetTransText("Bandwidth Calculator");
            btnProjectName.Content = MultilingualOperation.GetTransText("Change project name");
            btnSetting.Content = MultilingualOperation.GetTransText("Setting");
            fileMenu.LocalizeSetting();
        }

        private void btnProjectName_Click(object sender, RoutedEventArgs e)
        {
            fileMenu.Visibility = Visibility.Visible;
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            settingLanguage.SetInfo(this);
        }
    }
}
