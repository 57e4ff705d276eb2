/*
 * A numeric spin box keeps an integer in numValue and shows it in txtSpinValue. The up and down
 * buttons step the value by one, within 1 to 9999. Typed text is parsed on each change. Key
 * presses and focus loss check the range: out-of-range or non-numeric text is reset to 1 or 9999,
 * and a translated message is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace BWcalculator
{
    public partial class ucSpin : UserControl
    {
        /// <summary>
        /// Writing this field directly does not update the text box; only the NumValue setter does.
        /// </summary>
        public int numValue = 0;
        public int NumValue
        {
            get { return numValue; }
            set
            {
                numValue = value;
                this.txtSpinValue.Text = value.ToString();
            }
        }

        public ucSpin()
        {
            InitializeComponent();
            // Shows the starting value 0 before any handler is attached, so no validation runs on
            // it.
            this.txtSpinValue.Text = numValue.ToString();
        }


        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            this.btnUP.Click += new RoutedEventHandler(btnUp_Click);
            this.btnDown.Click += new RoutedEventHandler(btnDown_Click);
            this.txtSpinValue.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtSpinValue_TextChanged);
            this.txtSpinValue.PreviewKeyDown += new KeyEventHandler(txtSpinValue_PreviewKeyDown);
            this.txtSpinValue.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(txtSpinValue_PreviewLostKeyboardFocus);
            this.txtSpinValue.KeyDown += new System.Windows.Input.KeyEventHandler(SpinNumberKeyDown);
        }

        void txtSpinValue_TextChanged(object sender, RoutedEventArgs e)
        {
            // TryParse writes 0 into numValue when it fails, so bad text is replaced by "0", which
            // raises TextChanged once more with valid text. An empty box is left empty while the
            // user types a new number; focus loss resets it.
            if (!int.TryParse(this.txtSpinValue.Text, out numValue) && this.txtSpinValue.Text.Length > 0)
                this.txtSpinValue.Text = numValue.ToString();
        }

        /// <summary>
        /// Stops at 9999, the same upper bound the key and focus checks enforce.
        /// </summary>
        void btnUp_Click(object sender, RoutedEventArgs e)
        {
            if (numValue >= 9999)
                return;
            NumValue++;
        }

        /// <summary>
        /// Stops at 1, so the buttons never reach 0 or below. The value can still start at 0 before
        /// the first edit.
        /// </summary>
        void btnDown_Click(object sender, RoutedEventArgs e)
        {
            if (numValue <= 1)
                return;
            NumValue--;
        }


        void txtSpinValue_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        TextBox tbox = sender as TextBox;
        // If user enters emply string, get focus back
            float temp = 0;
            // Parses as float, so a value like "0.5" is caught by the lower bound. Values already
            // between 1 and 9999 keep the numValue set by TextChanged.
            if (float.TryParse(tbox.Text, out temp))
            {
                if (temp < 1)
                {
                    MessageBox.Show(MultilingualOperation.GetTransText("Enter positive number only."));
                    tbox.Text = "1";
                    numValue = 1;
                }
                if (temp > 9999)
                {
                    MessageBox.Show(MultilingualOperation.GetTransText("You can enter up to 9999"));
                    tbox.Text = "9999";
                    numValue = 9999;
                }
            }
            else
            {
                // Non-numeric text, including an empty box, is reset to 1 after the message, and
                // focus returns to the box.
                if (MessageBox.Show(MultilingualOperation.GetTransText("Enter numbers (0-9) only.")) == MessageBoxResult.OK)
                {
                    tbox.Text = "1";
                    numValue = 1;

                    tbox.Focus();
                }
            }
        }


        void txtSpinValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tbox = sender as TextBox;
            float fTemp = 0;
            // Runs before the pressed key changes the text, so it checks the value typed so far.
            // After typing "10000", the next key press resets it to 9999.
            if (float.TryParse(tbox.Text, out fTemp))
            {
                if (fTemp < 1)
                {
                    MessageBox.Show(MultilingualOperation.GetTransText("Enter positive number only."));
                    tbox.Text = "1";
                    numValue = 1;
                    // The key is not applied to the text that has just been reset to 1.
                    e.Handled = true;
                }
                if (fTemp > 9999)
                {
                    MessageBox.Show(MultilingualOperation.GetTransText("You can enter up to 9999"));
                    numValue = 9999;
                    tbox.Text = "9999";
                    e.Handled = true;
                }
            }
        }


        private void SpinNumberKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tbox = sender as TextBox;
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
             || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
            {
                //Do not Handle
            }
            else
            {
            }
        }


    }//Class
}
