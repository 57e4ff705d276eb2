/*
 * A hidden menu that renames the project's tab. The rename button swaps itself for a text box
 * filled with ProjectTabItem's header. PreviewKeyDown caps the name at 20 characters, and Enter
 * hides the menu and writes the text to the header. Close swaps the button back and hides the
 * menu. When ProjectTabItem is null, the header is neither read nor written.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BWcalculator
{
    public partial class fileMenu : UserControl
    {
        public TabItem ProjectTabItem { get; set; }

        public fileMenu()
        {
            this.InitializeComponent();
            // The control starts hidden, and its owner must set Visibility to show it.
            this.Visibility = Visibility.Hidden;

        }

        public void LocalizeSetting()
        {
            this.BtnChangeprojectname.Content = MultilingualOperation.GetTransText("Change project name");
        }

        /// <summary>
        /// Handlers are attached here, after InitializeComponent, because the named controls exist
        /// only from then on.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);


            this.BtnChangeprojectname.Click += BtnChangeprojectname_Click;
            // PreviewKeyDown runs before the TextBox handles the key, so setting e.Handled keeps a
            // character from being typed.
            this.txtEditProjectName.PreviewKeyDown += txtEditProjectName_KeyDown;
            this.BtnClose.Click += BtnClose_Click;


            LocalizeSetting();
        }

        void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.BtnChangeprojectname.Visibility = Visibility.Visible;
            this.txtEditProjectName.Visibility = Visibility.Hidden;
            this.Visibility = Visibility.Hidden;
        }

        void txtEditProjectName_KeyDown(object sender, KeyEventArgs e)
        {
            // limit charactord to enter.
            TextBox textbox = sender as TextBox;
            // The extra space makes the test below true once the text has 20 characters: with 19
            // characters str has length 20 and typing goes on, while with 20 any further typing
            // key is refused.
            string str = textbox.Text + " ";
            // Navigation, editing, Tab, Escape and Enter keys pass through, so a full name can
            // still be moved in, shortened or committed.
            if (e.Key != Key.End && e.Key != Key.Home && e.Key != Key.LeftShift && e.Key != Key.Back && e.Key != Key.Delete
                && e.Key != Key.Left && e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Return && e.Key != Key.Right
                && e.Key != Key.RightShift && e.Key != Key.Tab && e.Key != Key.Escape)
            {
                // When text is selected, the key goes through, because typing replaces the
                // selection.
                if (str.Length > 20 && textbox.SelectedText.Length < 1)
                {
                    // A name past the limit is cut back to its first 20 characters.
                    textbox.Text = textbox.Text.Substring(0, 20);
                    e.Handled = true;
                    MessageBox.Show(MultilingualOperation.GetTransText("Only 20 characters can be entered."));
                }
            }

            // Enter commits the text box content to the tab header and hides the menu.
            if (e.Key == Key.Return)
            {
                this.Visibility = Visibility.Hidden;
                if (null != this.ProjectTabItem)
                    this.ProjectTabItem.Header = textbox.Text;
            }
        }

        private void BtnChangeprojectname_Click(object sender, RoutedEventArgs e)
        {
            this.BtnChangeprojectname.Visibility = Visibility.Hidden;
            this.txtEditProjectName.Visibility = Visibility.Visible;

            // Header is an object, so its string form is what gets edited.
            if (null != this.ProjectTabItem)
                this.txtEditProjectName.Text = this.ProjectTabItem.Header.ToString();

            // Focus goes to the text box so typing can start without a click.
            this.txtEditProjectName.Focus();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

    }
}
