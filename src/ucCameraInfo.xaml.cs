/*
 * Edits one camera entry of a bandwidth calculator: its name, scene activity, event frequency, an
 * hourly recording schedule, and up to three video streams. Each stream can serve the live,
 * recording and network purposes and has its own codec, resolution, frame rate, compression and
 * CBR or VBR bitrate. Every edit is written straight into the BandwidthDBManager record in
 * dbManager. BandwidthDataSetting then recalculates each stream in use from a lookup tree in
 * BandwidthInfoRepository, keyed by complexity, codec, resolution and frame rate, and pushes the
 * result to the owning ucContents list and totals. The selected* fields are scratch keys shared by
 * the lookup helpers: StreamingBandwidthData loads one stream into them and GetFrameRateInfo reads
 * them, so both must be called for the same stream, in that order. Handlers are attached and
 * detached in bulk, and InitControl detaches them while it copies stored data into the controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Text;
using System.Windows.Input;

namespace BWcalculator
{
    /// <summary>
    /// ucCameraInfo.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ucCameraInfo : UserControl
    {
        /// <summary>
        /// Position of this camera in the owner's device list. InitControl passes it to GetDevice,
        /// and BandwidthDataSetting refreshes list box entry _ItemIdx − 1 only when it is not 0.
        /// With the default 0, edits update dbManager but neither the list entry nor the totals.
        /// </summary>
        public int _ItemIdx = 0;

        /// <summary>
        /// Values stored per hour in dbManager.RecordingUITable and in each
        /// ucRecordingItem.RecordingUIstate: Coninuous is 0, Event 1 and No 2.
        /// SaveEventRecordingData counts hours by comparing against these values, so any other
        /// number in the table is counted in none of the three totals.
        /// </summary>
        private enum UISTATE
        {
            Coninuous,
            Event,
            No
        }

        /// <summary>
        /// Indexes into the EventFrequency combo rather than a full list of modes. Index 0 is the
        /// "100%(ContinueRecord)" entry and index 10 the "0%" entry, as added by SetEventControl.
        /// ComboBoxEvent_SelectionChanged treats every index in between as event recording, so
        /// these values must follow the order of the items added there.
        /// </summary>
        private enum VIDIOCOMPLEX
        {
            CONINUOUS,
            NO = 10,
        }

        /// <summary>
        /// Size factors expressed in MB with decimal steps: one GB counts as 1000 MB and one TB as
        /// 1000 × 1000 = 1,000,000 MB.
        /// </summary>
        private enum HDD_UNIT_BYTE
        {
            MB = 1,
            GB = 1000,
            TB = 1000 * 1000,
        }

        /// <summary>
        /// Bounds for the hourly schedule. Hours are stored at table indexes 1 through 24, so loops
        /// start at 1 and run while i &lt; TOTAL (25). RecordingEventPlusRange stops each hour
        /// count from growing past MAX (24).
        /// </summary>
        private enum RECORDINGRANGE
        {
            ZERO = 0,
            MAX = 24,
            TOTAL = 25,
        }

        /// <summary>
        /// Stream selector shared by the purpose fields (dbManager.Live, Record and Network), the
        /// bitrate box tags and most helpers. NA (0) means no stream: as a purpose value it leaves
        /// that purpose unassigned, and passed to BandwidthDataSetting it recalculates without
        /// resetting any stream's CBR bitrate. Helpers that branch on 1 and 2 send every other
        /// value, NA included, to stream three.
        /// </summary>
        public enum Streamming
        {
            NA = 0,
            _01 = 1,
            _02 = 2,
            _03 = 3
        }

        /// <summary>
        /// Lookup data for every calculation. GetBandwidthModelInfo(camera type) returns the root
        /// of the complexity → codec → resolution → frame rate tree that the Get*Info helpers walk.
        /// OnInitialized replaces it each time the control is initialised.
        /// </summary>
        private BandwidthInfoRepository bandwidthDB;
        public BandwidthInfoRepository BandwidthDB
        {
            get { return bandwidthDB; }
            set { bandwidthDB = value; }
        }

        /// <summary>
        /// Camera record that every handler reads and writes. This class assigns it only in
        /// SetUcContents and InitControl, so handlers must not run before one of those calls.
        /// </summary>
        public BandwidthDBManager dbManager;
        /// <summary>
        /// Scratch lookup keys holding one stream at a time. StreamingBandwidthData fills codec,
        /// control, frame rate and compression from a stream's stored strings;
        /// StreamingBandwidthData and GetResolutionInfo both set the resolution;
        /// BandwidthDataSetting sets selectedvideo from the scene activity. GetFrameRateInfo and
        /// GetBandwidthCalcultedValue read these keys, so their results describe whichever stream
        /// was loaded last.
        /// </summary>
        public VideoComplexity selectedvideo;
        public VideoCodec selectedcodec;
        public VideoResolution selectedvideoResolution;
        public VideoBitrateType selectedcontrol;
        public int selectedframerate;
        public int selectedcompression;

        /// <summary>
        /// Owning container. It supplies the device list through ListInstance, and
        /// BandwidthDataSetting refreshes its cameraInfoListBox entries and totals.
        /// </summary>
        private ucContents UcContents;

        public ucCameraInfo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets up the control in a fixed order: the lookup repository, cleared rows for streams
        /// two and three, translated labels, and the scene and event combos with their default
        /// selections. Only after all of that are the handlers attached. Attaching last keeps the
        /// default selections from running handlers while dbManager is still unassigned.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            BandwidthDB = new BandwidthInfoRepository("BWDB_test8.prj");
            setDefaultStreamming02Control();
            setDefaultStreamming03Control();
            LocalizeSetting();
            SetVideoComplex();
            SetEventControl();
            // Subscribes the Checked and SelectionChanged handlers of all three streams, the
            // bitrate box handlers and the camera name handlers. The shared Unchecked handlers
            // come from a separate call.
            SetStreammingEventControl();
            ControlEventEnabled();
        }

        /// <summary>
        /// Attaches the owner and points dbManager at device 0 of its list, whereas InitControl
        /// uses _ItemIdx. The controls are not refreshed from the device here.
        /// </summary>
        public void SetUcContents(ucContents ucContents)
        {
            UcContents = ucContents;
            dbManager = ucContents.ListInstance.GetDevice(0);
        }


        /// <summary>
        /// Handles a change of event frequency. It chooses which schedule paint button is active,
        /// stores the chosen label in dbManager.Event, and recalculates without resetting any
        /// bitrate.
        /// </summary>
        private void ComboBoxEvent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            // Example: selecting "100%(ContinueRecord)" (index 0) checks the Continuous button,
            // "0%" (index 10) checks No Recording, and "50%" (index 5) falls through to Event.
            if (cb.SelectedIndex == (int)VIDIOCOMPLEX.CONINUOUS) ContinousButtonclick();
            else if (cb.SelectedIndex == (int)VIDIOCOMPLEX.NO) NoRecordingButtonclick();
            else EventButtonclick();

            // Marks the routed SelectionChanged event handled so it does not bubble on to
            // selectors higher up the element tree.
            e.Handled = true;

            // The stored value is the display label itself, such as "20%", not the matching
            // fraction kept in the combo's Tag.
            dbManager.Event = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming.NA);
        }


        /// <summary>
        /// Validates a typed CBR bitrate when one of the three bitrate boxes loses focus. The box's
        /// Tag (1, 2 or 3, set in SetTxtBit) picks the stream. An out-of-range value shows the
        /// allowed range and is replaced before the text is stored in that stream's Bitrate. The
        /// closing recalculation passes NA, so the stored value is not overwritten by the
        /// resolution default.
        /// </summary>
        private void txtBIT_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {

            TextBox txtBox = sender as TextBox;
            float bitrate = 0;

            // A failed parse leaves bitrate at 0, which is then compared with the range like any
            // other value. Empty text therefore fails whenever the range minimum is above 0.
            float.TryParse(txtBox.Text, out bitrate);


            // Unboxing works because SetTxtBit stores plain ints in Tag. A box whose Tag is null
            // or not an int would throw here.
            if ((int)txtBox.Tag == 1)
            {
                // Each GetResolutionInfo call also rewrites selectedvideoResolution with stream
                // one's resolution, because that lookup goes through the shared field.
                if (bitrate < GetResolutionInfo((int)Streamming._01).CBRRange.min ||
                    bitrate > GetResolutionInfo((int)Streamming._01).CBRRange.max)
                {

                    MessageBox.Show(MultilingualOperation.GetTransText("Enter bitrate between") + GetResolutionInfo((int)Streamming._01).CBRRange.min.ToString() + "-"
                        + GetResolutionInfo((int)Streamming._01).CBRRange.max.ToString() + " (kbps)");

                    // Stream one reverts to its last stored bitrate. For example, with a range of
                    // 512-8192 and an input of 100, the box shows the previously stored value
                    // again.
                    txtBox.Text = dbManager.StreamingOne.Bitrate;
                }
                // Stores the text, possibly reverted, as a kbps string;
                // CBRBandwidthForTarketBitrate later divides it by 1024.
                dbManager.StreamingOne.Bitrate = txtBox.Text.ToString();
            }
            else if ((int)txtBox.Tag == 2)
            {
                if (bitrate < GetResolutionInfo((int)Streamming._02).CBRRange.min ||
                   bitrate > GetResolutionInfo((int)Streamming._02).CBRRange.max)
                {
                    MessageBox.Show(MultilingualOperation.GetTransText("Enter bitrate between") + GetResolutionInfo((int)Streamming._02).CBRRange.min.ToString() + "-"
                        + GetResolutionInfo((int)Streamming._02).CBRRange.max.ToString() + " (kbps)");
                    // Streams two and three revert to the tested VBR value of their own settings,
                    // loaded first into the shared selected* fields.
                    StreamingBandwidthData(dbManager.StreamingTwo);
                    txtBox.Text = GetFrameRateInfo().TestedVBRKbps.ToString();
                }
                dbManager.StreamingTwo.Bitrate = txtBox.Text.ToString();
            }
            else if ((int)txtBox.Tag == 3)
            {

                if (bitrate < GetResolutionInfo((int)Streamming._03).CBRRange.min ||
                    bitrate > GetResolutionInfo((int)Streamming._03).CBRRange.max)
                {
                    MessageBox.Show(MultilingualOperation.GetTransText("Enter bitrate between") + GetResolutionInfo((int)Streamming._03).CBRRange.min.ToString() + "-"
                        + GetResolutionInfo((int)Streamming._03).CBRRange.max.ToString() + " (kbps)");
                    StreamingBandwidthData(dbManager.StreamingThree);
                    txtBox.Text = GetFrameRateInfo().TestedVBRKbps.ToString();

                }
                dbManager.StreamingThree.Bitrate = txtBox.Text.ToString();
            }

            // NA keeps BandwidthDataSetting from replacing the just-entered CBR bitrate with
            // DefaultCBRKbps; bandwidth is recomputed from the stored strings. With NA,
            // SetTarketBitrate refreshes the third bitrate box.
            BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Shared PreviewKeyDown filter for all three bitrate boxes, attached in SetTxtBit. Only
        /// top-row digits, keypad digits and Backspace reach the box.
        /// </summary>
        private void txtBIT01_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = sender as TextBox;


            // Any other key, including arrows, Delete, Tab, minus and decimal point, is marked
            // handled and never reaches the TextBox. Typed text is therefore limited to digits.
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4
                || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
                || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4
                || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9
                || e.Key == Key.Back)
            { }
            else { e.Handled = true; return; }

            // Caps the box at five characters, enough for values up to 99999 such as 30720.
            txtBox.MaxLength = 5;
            if (e.Key == System.Windows.Input.Key.Return)
                BandwidthDataSetting((int)Streamming.NA);

        }

        /// <summary>
        /// Stores the edited camera name when the box loses focus; no recalculation is triggered
        /// here.
        /// </summary>
        private void TxtCameraName_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            dbManager.SubName = txtBox.Text.ToString();
        }

        /// <summary>
        /// Limits the camera name by its encoded size rather than by its character count.
        /// </summary>
        private void TxtCameraName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = sender as TextBox;

            // Counts bytes in Encoding.Default, so characters that encode to several bytes use up
            // the limit faster than ASCII letters do.
            int nLengthByte = Encoding.Default.GetByteCount(txtBox.Text.ToString());

            // Navigation, Backspace and Return always pass, so a full name can still be edited or
            // shortened.
            if (e.Key == Key.Home || e.Key == Key.End ||
                e.Key == Key.LeftShift || e.Key == Key.Back || e.Key == Key.Left
                || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Return || e.Key == Key.Right) { return; }


            // The check uses the text before the pending keystroke. At 15 bytes one more key is
            // allowed, so a multibyte character can take the name past 16. At 16 bytes or more,
            // every other key is swallowed.
            if (nLengthByte >= 16)
            {
                e.Handled = true;
                return;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Switches stream one to constant bitrate. The compression choices are emptied and
        /// disabled, the bitrate box opens, and the range label shows the current resolution's
        /// CBRRange. Passing stream 1 to BandwidthDataSetting then replaces the stored bitrate with
        /// DefaultCBRKbps and copies it into the box.
        /// </summary>
        private void checkBoxCBR01_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            comboBoxCompress01.Items.Clear();
            comboBoxCompress01.IsEnabled = false;
            txtBIT01.IsEnabled = true;
            dbManager.StreamingOne.Control = "CBR";
            tarket01.Text = GetResolutionInfo((int)Streamming._01).CBRRange.min.ToString() + "-"
                          + GetResolutionInfo((int)Streamming._01).CBRRange.max.ToString() + " (kbps)";
            BandwidthDataSetting((int)Streamming._01);
        }

        /// <summary>
        /// Stream two version of checkBoxCBR01_Checked, acting on the 02 controls and
        /// dbManager.StreamingTwo.
        /// </summary>
        private void checkBoxCBR02_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            comboBoxCompress02.Items.Clear();
            comboBoxCompress02.IsEnabled = false;
            txtBIT02.IsEnabled = true;
            dbManager.StreamingTwo.Control = "CBR";
            tarket02.Text = GetResolutionInfo((int)Streamming._02).CBRRange.min.ToString() + "-"
                          + GetResolutionInfo((int)Streamming._02).CBRRange.max.ToString() + " (kbps)";
            BandwidthDataSetting((int)Streamming._02);
        }

        /// <summary>
        /// Stream three version of the CBR switch, acting on the 03 controls and
        /// dbManager.StreamingThree.
        /// </summary>
        private void checkBoxCBR03_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            comboBoxCompress03.Items.Clear();
            comboBoxCompress03.IsEnabled = false;
            txtBIT03.IsEnabled = true;
            dbManager.StreamingThree.Control = "CBR";
            tarket03.Text = GetResolutionInfo((int)Streamming._03).CBRRange.min.ToString() + "-"
                          + GetResolutionInfo((int)Streamming._03).CBRRange.max.ToString() + " (kbps)";
            BandwidthDataSetting((int)Streamming._03);
        }

        /// <summary>
        /// Switches stream one to variable bitrate. The compression combo opens and the bitrate box
        /// locks, because in VBR mode BandwidthDataSetting takes the bitrate from the table's
        /// TestedVBRKbps.
        /// </summary>
        private void checkBoxVBR01_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            comboBoxCompress01.IsEnabled = true;
            txtBIT01.IsEnabled = false;
            dbManager.StreamingOne.Control = "VBR";
            // Rebuilds only the frame-rate list. Because Control is already "VBR",
            // ComboBoxItemSetting also refills the compression choices and selects "10". This has
            // to happen before BandwidthDataSetting reads Compression.
            ComboBoxItemSetting((int)Streamming._01, false, false, true);
            // MJPEG streams keep the label set by StreammingControlSettingAsMJPEG, which shows 64
            // up to the stored bitrate instead of the fixed range.
            if (dbManager.StreamingOne.Codec != "MJPEG")
                tarket01.Text = "64-30720 (kpbs)";
            BandwidthDataSetting((int)Streamming._01);
        }

        /// <summary>
        /// Stream two version of the VBR switch.
        /// </summary>
        private void checkBoxVBR02_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            comboBoxCompress02.IsEnabled = true;
            txtBIT02.IsEnabled = false;
            dbManager.StreamingTwo.Control = "VBR";
            ComboBoxItemSetting((int)Streamming._02, false, false, true);
            if (dbManager.StreamingTwo.Codec != "MJPEG")
                tarket02.Text = "64-30720 (kpbs)";
            BandwidthDataSetting((int)Streamming._02);
        }

        /// <summary>
        /// Stream three version of the VBR switch.
        /// </summary>
        private void checkBoxVBR03_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            comboBoxCompress03.IsEnabled = true;
            txtBIT03.IsEnabled = false;
            dbManager.StreamingThree.Control = "VBR";
            ComboBoxItemSetting((int)Streamming._03, false, false, true);
            if (dbManager.StreamingThree.Codec != "MJPEG")
                tarket03.Text = "64-30720 (kpbs)";
            BandwidthDataSetting((int)Streamming._03);
        }

        /// <summary>
        /// Assigns the network purpose to stream one. Each purpose points at a single stream, so
        /// the other two network boxes are cleared first.
        /// </summary>
        private void checkBoxNetwork01_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Clearing a checked sibling raises the shared network Unchecked handler. For example,
            // if Network02 was checked, that handler sets Network to NA; if stream two is then
            // left without any purpose, CheckControlStates disables and resets it. The assignment
            // below runs afterwards, so its value replaces that NA.
            checkBoxNetwork02.IsChecked = false;
            checkBoxNetwork03.IsChecked = false;
            dbManager.Network = (int)Streamming._01;
            // A stream newly brought into use (not already live or recording) gets fresh codec,
            // resolution and frame-rate lists with first-entry defaults and enabled controls. It
            // also gets the default CBR bitrate if it is CBR. A stream already in use keeps its
            // settings, and only the figures are recomputed.
            if (dbManager.Live != (int)Streamming._01 && dbManager.Record != (int)Streamming._01)
            {
                ComboBoxItemSetting((int)Streamming._01, true, true, true);
                setStreamming01Control();
                BandwidthDataSetting((int)Streamming._01);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Stream two version of the network assignment, with the same sibling clearing and rebuild
        /// rule as checkBoxNetwork01_Checked.
        /// </summary>
        private void checkBoxNetwork02_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxNetwork01.IsChecked = false;
            checkBoxNetwork03.IsChecked = false;
            dbManager.Network = (int)Streamming._02;
            if (dbManager.Live != (int)Streamming._02 && dbManager.Record != (int)Streamming._02)
            {
                ComboBoxItemSetting((int)Streamming._02, true, true, true);
                setStreamming02Control();
                BandwidthDataSetting((int)Streamming._02);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Stream three version of the network assignment.
        /// </summary>
        private void checkBoxNetwork03_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxNetwork01.IsChecked = false;
            checkBoxNetwork02.IsChecked = false;
            dbManager.Network = (int)Streamming._03;
            if (dbManager.Live != (int)Streamming._03 && dbManager.Record != (int)Streamming._03)
            {
                ComboBoxItemSetting((int)Streamming._03, true, true, true);
                setStreamming03Control();
                BandwidthDataSetting((int)Streamming._03);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Assigns the recording purpose to stream one. It uses the same sibling clearing and
        /// rebuild rule as the network handler, but checks the live and network purposes instead.
        /// </summary>
        private void checkBoxRecording01_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxRecording02.IsChecked = false;
            checkBoxRecording03.IsChecked = false;
            dbManager.Record = (int)Streamming._01;
            if (dbManager.Live != (int)Streamming._01 && dbManager.Network != (int)Streamming._01)
            {
                ComboBoxItemSetting((int)Streamming._01, true, true, true);
                setStreamming01Control();
                BandwidthDataSetting((int)Streamming._01);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Stream two version of the recording assignment.
        /// </summary>
        private void checkBoxRecording02_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxRecording01.IsChecked = false;
            checkBoxRecording03.IsChecked = false;
            dbManager.Record = (int)Streamming._02;
            if (dbManager.Live != (int)Streamming._02 && dbManager.Network != (int)Streamming._02)
            {
                ComboBoxItemSetting((int)Streamming._02, true, true, true);
                setStreamming02Control();
                BandwidthDataSetting((int)Streamming._02);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Stream three version of the recording assignment.
        /// </summary>
        private void checkBoxRecording03_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxRecording01.IsChecked = false;
            checkBoxRecording02.IsChecked = false;
            dbManager.Record = (int)Streamming._03;
            if (dbManager.Live != (int)Streamming._03 && dbManager.Network != (int)Streamming._03)
            {
                ComboBoxItemSetting((int)Streamming._03, true, true, true);
                setStreamming03Control();
                BandwidthDataSetting((int)Streamming._03);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Assigns the live purpose to stream one. The stream's lists are rebuilt only if neither
        /// network nor recording already uses it.
        /// </summary>
        private void checkBoxLive01_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxLive02.IsChecked = false;
            checkBoxLive03.IsChecked = false;
            dbManager.Live = (int)Streamming._01;
            if (dbManager.Network != (int)Streamming._01 && dbManager.Record != (int)Streamming._01)
            {
                ComboBoxItemSetting((int)Streamming._01, true, true, true);
                setStreamming01Control();
                BandwidthDataSetting((int)Streamming._01);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Stream two version of the live assignment.
        /// </summary>
        private void checkBoxLive02_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxLive01.IsChecked = false;
            checkBoxLive03.IsChecked = false;
            dbManager.Live = (int)Streamming._02;
            if (dbManager.Network != (int)Streamming._02 && dbManager.Record != (int)Streamming._02)
            {
                ComboBoxItemSetting((int)Streamming._02, true, true, true);
                setStreamming02Control();
                BandwidthDataSetting((int)Streamming._02);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Stream three version of the live assignment.
        /// </summary>
        private void checkBoxLive03_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            checkBoxLive01.IsChecked = false;
            checkBoxLive02.IsChecked = false;
            dbManager.Live = (int)Streamming._03;
            if (dbManager.Network != (int)Streamming._03 && dbManager.Record != (int)Streamming._03)
            {
                ComboBoxItemSetting((int)Streamming._03, true, true, true);
                setStreamming03Control();
                BandwidthDataSetting((int)Streamming._03);
            }
            else BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Shared Unchecked handler for all three network boxes (see ControlEventEnabled), so it
        /// acts on the sender rather than on checkBoxNetwork01. It clears the network purpose. It
        /// then either refuses to leave the camera with no purpose at all, or disables any stream
        /// that lost its last purpose.
        /// </summary>
        private void checkBoxNetwork01_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            dbManager.Network = (int)Streamming.NA;
            // The sender is already unchecked when this runs, so this tests whether all nine
            // purpose boxes across the three streams are now clear.
            if (checkBoxLive01.IsChecked == false && checkBoxRecording01.IsChecked == false
                && checkBoxNetwork01.IsChecked == false
                && checkBoxLive02.IsChecked == false && checkBoxRecording02.IsChecked == false
                && checkBoxNetwork02.IsChecked == false
                && checkBoxLive03.IsChecked == false && checkBoxRecording03.IsChecked == false
                && checkBoxNetwork03.IsChecked == false)
            {
                MessageBox.Show(MultilingualOperation.GetTransText("At least one must set the type of streaming"));
                // Re-checking the sender raises its Checked handler when that handler is attached.
                // The handler points the network purpose back at that stream and, since no other
                // purpose uses it, rebuilds that stream's lists.
                cb.IsChecked = true;
            }
            else
            {
                e.Handled = true;
                // Only streams with no purpose left are disabled; a stream still used for live or
                // recording keeps its settings.
                CheckControlStates();
            }
        }

        /// <summary>
        /// Recording counterpart of checkBoxNetwork01_Unchecked, shared by all three recording
        /// boxes.
        /// </summary>
        private void checkBoxRecording01_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            dbManager.Record = (int)Streamming.NA;
            if (checkBoxLive01.IsChecked == false && checkBoxRecording01.IsChecked == false
                && checkBoxNetwork01.IsChecked == false
                && checkBoxLive02.IsChecked == false && checkBoxRecording02.IsChecked == false
                && checkBoxNetwork02.IsChecked == false
                && checkBoxLive03.IsChecked == false && checkBoxRecording03.IsChecked == false
                && checkBoxNetwork03.IsChecked == false)
            {
                MessageBox.Show(MultilingualOperation.GetTransText("At least one must set the type of streaming"));
                cb.IsChecked = true;
            }
            else
            {
                e.Handled = true;
                CheckControlStates();
            }
        }

        /// <summary>
        /// Live counterpart, shared by all three live boxes, using the same nine-box test.
        /// </summary>
        private void checkBoxLive01_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            dbManager.Live = (int)Streamming.NA;
            if (checkBoxLive01.IsChecked == false && (checkBoxRecording01.IsChecked == false)
                && checkBoxNetwork01.IsChecked == false
                && checkBoxLive02.IsChecked == false && checkBoxRecording02.IsChecked == false
                && checkBoxNetwork02.IsChecked == false
                && checkBoxLive03.IsChecked == false && checkBoxRecording03.IsChecked == false
                && checkBoxNetwork03.IsChecked == false)
            {
                MessageBox.Show(MultilingualOperation.GetTransText("At least one must set the type of streaming"));
                cb.IsChecked = true;
            }
            else
            {
                e.Handled = true;
                CheckControlStates();
            }
        }

        /// <summary>
        /// Stores the new scene activity label ("HIGH", "MIDDLE" or "LOW") and recalculates every
        /// active stream against that complexity branch. The codec lists already shown are not
        /// rebuilt.
        /// </summary>
        private void conboBoxVideoComplex_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            e.Handled = true;
            dbManager.SceneActivity = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Handles a codec change for stream one. It stores the display name and rebuilds the
        /// resolution, frame-rate and, for non-CBR, compression lists from the new codec's branch.
        /// It then applies the MJPEG rule and recalculates with stream 1, so a CBR bitrate returns
        /// to its default.
        /// </summary>
        private void comboBoxCodec01_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;

            // Clearing a combo that has a selection raises SelectionChanged while the list is
            // empty, as happens inside ComboBoxItemSetting and DisabledStreaming01. Returning here
            // avoids reading a null SelectedItem in that case.
            if (cb.Items.Count < 1) return;
            dbManager.StreamingOne.Codec = cb.SelectedItem.ToString();
            // The codec has to be stored first, because GetCodecInfo inside ComboBoxItemSetting
            // finds the resolution list by the stored codec string.
            ComboBoxItemSetting((int)Streamming._01, false, true, true);
            // Runs after the lists are rebuilt. For MJPEG, this means Control is switched to VBR
            // before the recalculation on the next line.
            StreammingControlSettingAsMJPEG((int)Streamming._01, cb.SelectedItem.ToString());
            BandwidthDataSetting((int)Streamming._01);
        }

        private void comboBoxCodec02_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingTwo.Codec = cb.SelectedItem.ToString();
            ComboBoxItemSetting((int)Streamming._02, false, true, true);
            StreammingControlSettingAsMJPEG((int)Streamming._02, cb.SelectedItem.ToString());
            BandwidthDataSetting((int)Streamming._02);
        }

        private void comboBoxCodec03_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingThree.Codec = cb.SelectedItem.ToString();
            ComboBoxItemSetting((int)Streamming._03, false, true, true);
            StreammingControlSettingAsMJPEG((int)Streamming._03, cb.SelectedItem.ToString());
            BandwidthDataSetting((int)Streamming._03);

        }

        /// <summary>
        /// Handles a resolution change for stream one. The frame-rate list, and the compression
        /// list unless the stream is CBR, is rebuilt for the new resolution, because the available
        /// frame rates are keyed per resolution.
        /// </summary>
        private void comboBoxResolution01_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;

            dbManager.StreamingOne.Resolution = cb.SelectedItem.ToString();
            ComboBoxItemSetting((int)Streamming._01, false, false, true);
            // Only a CBR H.264 stream shows the resolution-specific CBRRange; other combinations
            // keep the label set elsewhere.
            if (dbManager.StreamingOne.Control != "VBR"
              && dbManager.StreamingOne.Codec == "H.264")
                tarket01.Text = GetResolutionInfo((int)Streamming._01).CBRRange.min.ToString() + "-"
                          + GetResolutionInfo((int)Streamming._01).CBRRange.max.ToString() + " (kbps)";

            BandwidthDataSetting((int)Streamming._01);

        }

        /// <summary>
        /// Stream two version of the resolution change.
        /// </summary>
        private void comboBoxResolution02_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingTwo.Resolution = cb.SelectedItem.ToString();
            ComboBoxItemSetting((int)Streamming._02, false, false, true);


            if (dbManager.StreamingTwo.Control != "VBR"
              && dbManager.StreamingTwo.Codec == "H.264")
                tarket02.Text = GetResolutionInfo((int)Streamming._02).CBRRange.min.ToString() + "-"
                          + GetResolutionInfo((int)Streamming._02).CBRRange.max.ToString() + " (kbps)";
            BandwidthDataSetting((int)Streamming._02);

        }



        /// <summary>
        /// Stream three version of the resolution change.
        /// </summary>
        private void comboBoxResolution03_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;

            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingThree.Resolution = cb.SelectedItem.ToString();
            ComboBoxItemSetting((int)Streamming._03, false, false, true);


            if (dbManager.StreamingThree.Control != "VBR"
               && dbManager.StreamingThree.Codec == "H.264")
                tarket03.Text = GetResolutionInfo((int)Streamming._03).CBRRange.min.ToString() + "-"
                          + GetResolutionInfo((int)Streamming._03).CBRRange.max.ToString() + " (kbps)";


            BandwidthDataSetting((int)Streamming._03);
        }

        /// <summary>
        /// Stores the frame-rate label. Because stream 1 is passed, a CBR stream's bitrate is reset
        /// to the resolution's DefaultCBRKbps, while a VBR stream takes the TestedVBRKbps of the
        /// new frame rate.
        /// </summary>
        private void comboBoxFrame01_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingOne.Framerate = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming._01);
        }

        private void comboBoxFrame02_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingTwo.Framerate = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming._02);
        }

        private void comboBoxFrame03_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingThree.Framerate = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming._03);
        }

        /// <summary>
        /// Stores the compression label; getCompression later maps it to an index into the
        /// frame-rate entry's Comp values.
        /// </summary>
        private void comboBoxCompress01_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;

            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingOne.Compression = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming._01);
        }

        private void comboBoxCompress02_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingTwo.Compression = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming._02);
        }

        private void comboBoxCompress03_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            ComboBox cb = sender as ComboBox;
            if (cb.Items.Count < 1) return;
            dbManager.StreamingThree.Compression = cb.SelectedItem.ToString();
            BandwidthDataSetting((int)Streamming._03);
        }





        /// <summary>
        /// Maps a stored codec string to its lookup key. Only the exact strings "MPEG4" and "MJPEG"
        /// have their own keys; any other string, including an empty one, maps to H264.
        /// </summary>
        public VideoCodec getCodec(string codec)
        {
            if (codec == "MPEG4") return VideoCodec.MPEG4;
            else if (codec == "MJPEG") return VideoCodec.MJPEG;
            else return VideoCodec.H264;
        }


        /// <summary>
        /// Only the exact string "VBR" maps to VBR; everything else, including an empty Control,
        /// counts as CBR.
        /// </summary>
        public VideoBitrateType getControlType(string _control)
        {
            if (_control == "VBR") return VideoBitrateType.VBR;
            else return VideoBitrateType.CBR;
        }


        /// <summary>
        /// Maps the scene labels from SetVideoComplex: "LOW" to LOW and "MIDDLE" to MEDIUM. Any
        /// other string, "HIGH" included, maps to HIGH.
        /// </summary>
        public VideoComplexity getVideoComplexity(string _video)
        {
            if (_video == "LOW") return VideoComplexity.LOW;
            else if (_video == "MIDDLE") return VideoComplexity.MEDIUM;
            else return VideoComplexity.HIGH;
        }

        #region calcuation Funcion


        /// <summary>
        /// Root of every lookup: the bandwidth model stored for this camera's CameraType.
        /// </summary>
        public BandwidthBaseInfo GetBandwidthBaseInfo()
        {
            return BandwidthDB.GetBandwidthModelInfo(dbManager.CameraType);
        }
        /// <summary>
        /// Returns the complexity branch for the current scene activity. TryGetValue leaves the
        /// result null when the model has no entry for that complexity.
        /// </summary>
        public VideoComplexityInfo GetComplexityInfo()
        {
            VideoComplexityInfo r_videoComplexityInfo = null;
            GetBandwidthBaseInfo().ComplexList.TryGetValue(getVideoComplexity(dbManager.SceneActivity), out r_videoComplexityInfo);
            return r_videoComplexityInfo;
        }
        /// <summary>
        /// Returns one stream's codec branch under the current complexity. An index other than 1 or
        /// 2 reads stream three's codec. The result is null when the codec key is missing from the
        /// branch.
        /// </summary>
        public VideoCodecInfo GetCodecInfo(int _Index)
        {
            VideoCodecInfo r_videoCodecInfo = null;

            if (_Index == (int)Streamming._01)
                GetComplexityInfo().CodecList.TryGetValue(getCodec(dbManager.StreamingOne.Codec), out r_videoCodecInfo);
            else if (_Index == (int)Streamming._02)
                GetComplexityInfo().CodecList.TryGetValue(getCodec(dbManager.StreamingTwo.Codec), out r_videoCodecInfo);
            else
                GetComplexityInfo().CodecList.TryGetValue(getCodec(dbManager.StreamingThree.Codec), out r_videoCodecInfo);

            return r_videoCodecInfo;

        }

        /// <summary>
        /// Returns one stream's resolution entry, which holds CBRRange, DefaultCBRKbps and
        /// FrameRateList. The stream's resolution string is written into the shared
        /// selectedvideoResolution and used as the key. Calling this therefore overwrites whatever
        /// resolution StreamingBandwidthData loaded earlier.
        /// </summary>
        public VideoResolutionInfo GetResolutionInfo(int _Index)
        {
            VideoResolutionInfo r_videoResulotionInfo = null;

            if (_Index == (int)Streamming._01)
                selectedvideoResolution.setResolution(dbManager.StreamingOne.Resolution);
            else if (_Index == (int)Streamming._02)
                selectedvideoResolution.setResolution(dbManager.StreamingTwo.Resolution);
            else
                selectedvideoResolution.setResolution(dbManager.StreamingThree.Resolution);

            GetCodecInfo(_Index).ResolutionList.TryGetValue(selectedvideoResolution, out r_videoResulotionInfo);

            return r_videoResulotionInfo;
        }

        /// <summary>
        /// Returns the frame-rate entry for the stream last loaded into the selected* fields, using
        /// the selectedvideo set by BandwidthDataSetting. It uses indexers, so a missing key throws
        /// KeyNotFoundException instead of yielding null as the TryGetValue lookups do.
        /// </summary>
        public VideoFrameRateInfo GetFrameRateInfo()
        {
            return GetBandwidthBaseInfo().ComplexList[selectedvideo].CodecList[selectedcodec].ResolutionList[selectedvideoResolution].FrameRateList[selectedframerate];
        }

        /// <summary>
        /// Turns a compression label into an index into Comp: "Best" gives 0, "5" gives 1, "15"
        /// gives 3 and "Worst" gives 4. Anything else, including "10" and the empty string that CBR
        /// streams store, gives 2.
        /// </summary>
        public int getCompression(string _compress)
        {

            if (_compress == "Best") return 0;
            else if (_compress == "5") return 1;
            else if (_compress == "15") return 3;
            else if (_compress == "Worst") return 4;
            else return 2;
        }


        /// <summary>
        /// Parses the frame-rate label into the int key of FrameRateList; a non-numeric or empty
        /// label gives 0.
        /// </summary>
        public int getVideoFramerate(string _framerate)
        {
            int r_videoFramerate = 0;
            int.TryParse(_framerate, out r_videoFramerate);
            return r_videoFramerate;
        }

        #endregion

        /// <summary>
        /// Loads device _ItemIdx into the controls. All Checked, SelectionChanged and Unchecked
        /// handlers are detached first, so setting checkboxes and selections here does not run them
        /// and overwrite the stored values with defaults. They are reattached at the end.
        /// </summary>
        public void InitControl(ucContents contents)
        {
            UcContents = contents;
            SetStreammingEventDisabledControl();
            ControlEventDisabled();
            // Must follow the detach: from here on, every control assignment mirrors stored data
            // instead of triggering edits.
            dbManager = contents.ListInstance.GetDevice(_ItemIdx);
            txtCameraName.Text = dbManager.SubName;

            // Each purpose field holds at most one stream number, so at most one box per purpose
            // row is checked; NA checks none.
            if (dbManager.Live == (int)Streamming._01) checkBoxLive01.IsChecked = true;
            else if (dbManager.Live == (int)Streamming._02) checkBoxLive02.IsChecked = true;
            else if (dbManager.Live == (int)Streamming._03) checkBoxLive03.IsChecked = true;

            if (dbManager.Record == (int)Streamming._01) checkBoxRecording01.IsChecked = true;
            else if (dbManager.Record == (int)Streamming._02) checkBoxRecording02.IsChecked = true;
            else if (dbManager.Record == (int)Streamming._03) checkBoxRecording03.IsChecked = true;


            if (dbManager.Network == (int)Streamming._01) checkBoxNetwork01.IsChecked = true;
            else if (dbManager.Network == (int)Streamming._02) checkBoxNetwork02.IsChecked = true;
            else if (dbManager.Network == (int)Streamming._03) checkBoxNetwork03.IsChecked = true;

            // Selects the combo entry whose text equals the stored string; if none matches, the
            // current selection is kept.
            foreach (string s in conboBoxVideoComplex.Items)
            {
                if (s == dbManager.SceneActivity) conboBoxVideoComplex.SelectedItem = s;
            }


            foreach (string s in EventFrequency.Items)
            {
                if (s == dbManager.Event) EventFrequency.SelectedItem = s;
            }

            // Copies the stored 24-hour schedule into the hour items before any stream is filled.
            setRecordingSchedule();

            // Only streams used by at least one purpose get their lists filled and selections
            // restored; unused streams are not touched here.
            if (dbManager.Live == (int)Streamming._01 || dbManager.Record == (int)Streamming._01 || dbManager.Network == (int)Streamming._01)
            {
                setControlStream01ItemIndex();
                setStreamming01Control();
            }


            if (dbManager.Live == (int)Streamming._02 || dbManager.Record == (int)Streamming._02 || dbManager.Network == (int)Streamming._02)
            {
                setControlStream02ItemIndex();
                setStreamming02Control();
            }


            if (dbManager.Live == (int)Streamming._03 || dbManager.Record == (int)Streamming._03 || dbManager.Network == (int)Streamming._03)
            {
                setControlStream03ItemIndex();
                setStreamming03Control();
            }


            // Reattaches the handlers. Paired with the detach at the start, this keeps each
            // handler subscribed once.
            SetStreammingEventControl();
            ControlEventEnabled();
        }

        #region SetControl

        /// <summary>
        /// Fills stream one's codec, resolution and frame-rate lists, each only if it is still
        /// empty, so reloading a device does not duplicate items.
        /// </summary>
        public void setControlStreamComboBoxItemIndex01(string _resolution)
        {
            Dictionary<int, VideoFrameRateInfo> FrameList = null;

            if (comboBoxCodec01.Items.Count < 1)
            {
                foreach (var codecInfo in GetComplexityInfo().CodecList)
                {
                    CodecControlComboBoxItemSetting((int)Streamming._01, codecInfo.Key.ToString());
                }
            }

            if (comboBoxResolution01.Items.Count < 1)
            {
                foreach (var resolutionInfo in GetCodecInfo((int)Streamming._01).ResolutionList)
                {
                    // The frame-rate list starts as the first resolution's entries and switches to
                    // those of the resolution whose text matches _resolution. The frame rates
                    // shown therefore belong to the stored resolution whenever the model contains
                    // it.
                    if (FrameList == null)
                        FrameList = resolutionInfo.Value.FrameRateList;
                    if (resolutionInfo.Key.ToString() == _resolution)
                        FrameList = resolutionInfo.Value.FrameRateList;

                    ResolutionControlComboBoxItemSetting((int)Streamming._01, resolutionInfo.Key.ToString());
                }
            }

            if (comboBoxFrame01.Items.Count < 1)
            {
                foreach (var frameInfo in FrameList)
                {
                    FrameControlComboBoxItemSetting((int)Streamming._01, frameInfo.Key.ToString());
                }
            }
        }

        /// <summary>
        /// Stream two version of setControlStreamComboBoxItemIndex01.
        /// </summary>
        public void setControlStreamComboBoxItemIndex02(string _resolution)
        {
            Dictionary<int, VideoFrameRateInfo> FrameList = null;

            if (comboBoxCodec02.Items.Count < 1)
            {
                foreach (var codecInfo in GetComplexityInfo().CodecList)
                {
                    CodecControlComboBoxItemSetting((int)Streamming._02, codecInfo.Key.ToString());
                }
            }

            if (comboBoxResolution02.Items.Count < 1)
            {
                foreach (var resolutionInfo in GetCodecInfo((int)Streamming._02).ResolutionList)
                {

                    if (FrameList == null)
                        FrameList = resolutionInfo.Value.FrameRateList;
                    if (resolutionInfo.Key.ToString() == _resolution)
                        FrameList = resolutionInfo.Value.FrameRateList;

                    ResolutionControlComboBoxItemSetting((int)Streamming._02, resolutionInfo.Key.ToString());
                }
            }

            if (comboBoxFrame02.Items.Count < 1)
            {
                foreach (var frameInfo in FrameList)
                {
                    FrameControlComboBoxItemSetting((int)Streamming._02, frameInfo.Key.ToString());
                }
            }
        }

        /// <summary>
        /// Stream three version of setControlStreamComboBoxItemIndex01.
        /// </summary>
        public void setControlStreamComboBoxItemIndex03(string _resolution)
        {
            Dictionary<int, VideoFrameRateInfo> FrameList = null;

            if (comboBoxCodec03.Items.Count < 1)
            {
                foreach (var codecInfo in GetComplexityInfo().CodecList)
                {
                    CodecControlComboBoxItemSetting((int)Streamming._03, codecInfo.Key.ToString());
                }
            }

            if (comboBoxResolution03.Items.Count < 1)
            {
                foreach (var resolutionInfo in GetCodecInfo((int)Streamming._03).ResolutionList)
                {

                    if (FrameList == null)
                        FrameList = resolutionInfo.Value.FrameRateList;
                    if (resolutionInfo.Key.ToString() == _resolution)
                        FrameList = resolutionInfo.Value.FrameRateList;

                    ResolutionControlComboBoxItemSetting((int)Streamming._03, resolutionInfo.Key.ToString());
                }
            }

            if (comboBoxFrame03.Items.Count < 1)
            {
                foreach (var frameInfo in FrameList)
                {
                    FrameControlComboBoxItemSetting((int)Streamming._03, frameInfo.Key.ToString());
                }
            }
        }

        /// <summary>
        /// Restores stream one's stored choices. It fills the lists, selects the entries matching
        /// the stored codec, resolution, frame rate and compression, and copies the stored bitrate
        /// into the box.
        /// </summary>
        private void setControlStream01ItemIndex()
        {
            setControlStreamComboBoxItemIndex01(dbManager.StreamingOne.Resolution);
            foreach (string s in comboBoxCodec01.Items)
            {
                // The stored codec is converted to its display name before comparing, so a raw key
                // name such as "MPEG4" finds the "MPEG-4" item.
                if (s == ChangeH264NameForCodec(dbManager.StreamingOne.Codec))
                    comboBoxCodec01.SelectedItem = ChangeH264NameForCodec(s);
            }

            foreach (string s in comboBoxResolution01.Items)
            {
                if (s == dbManager.StreamingOne.Resolution)
                    comboBoxResolution01.SelectedItem = s;
            }

            foreach (string s in comboBoxFrame01.Items)
            {
                if (s == dbManager.StreamingOne.Framerate)
                    comboBoxFrame01.SelectedItem = s;
            }
            // The compression list is rebuilt before matching, because
            // setControlStreamComboBoxItemIndex01 does not fill it. For a CBR stream the stored
            // Compression is empty and matches nothing, so no entry is selected.
            SetCompressControl((int)Streamming._01);
            foreach (string s in comboBoxCompress01.Items)
            {
                if (s == dbManager.StreamingOne.Compression)
                    comboBoxCompress01.SelectedItem = s;
            }
            txtBIT01.Text = dbManager.StreamingOne.Bitrate;

        }

        /// <summary>
        /// Stream two version of the restore; here the codec item is compared with the stored
        /// string as it is.
        /// </summary>
        private void setControlStream02ItemIndex()
        {
            setControlStreamComboBoxItemIndex02(dbManager.StreamingTwo.Resolution);

            foreach (string s in comboBoxCodec02.Items)
            {
                if (s == dbManager.StreamingTwo.Codec)
                    comboBoxCodec02.SelectedItem = ChangeH264NameForCodec(s);
            }

            foreach (string s in comboBoxResolution02.Items)
            {
                if (s == dbManager.StreamingTwo.Resolution)
                    comboBoxResolution02.SelectedItem = s;
            }

            foreach (string s in comboBoxFrame02.Items)
            {
                if (s == dbManager.StreamingTwo.Framerate)
                    comboBoxFrame02.SelectedItem = s;
            }
            SetCompressControl((int)Streamming._02);
            foreach (string s in comboBoxCompress02.Items)
            {
                if (s == dbManager.StreamingTwo.Compression)
                    comboBoxCompress02.SelectedItem = s;
            }
            txtBIT02.Text = dbManager.StreamingTwo.Bitrate;
        }


        /// <summary>
        /// Stream three version of the restore, also comparing the codec with the stored string as
        /// it is.
        /// </summary>
        private void setControlStream03ItemIndex()
        {
            setControlStreamComboBoxItemIndex03(dbManager.StreamingThree.Resolution);
            foreach (string s in comboBoxCodec03.Items)
            {
                if (s == dbManager.StreamingThree.Codec)
                    comboBoxCodec03.SelectedItem = ChangeH264NameForCodec(s);
            }

            foreach (string s in comboBoxResolution03.Items)
            {
                if (s == dbManager.StreamingThree.Resolution)
                    comboBoxResolution03.SelectedItem = s;
            }

            foreach (string s in comboBoxFrame03.Items)
            {
                if (s == dbManager.StreamingThree.Framerate)
                    comboBoxFrame03.SelectedItem = s;
            }
            SetCompressControl((int)Streamming._03);
            foreach (string s in comboBoxCompress03.Items)
            {
                if (s == dbManager.StreamingThree.Compression)
                    comboBoxCompress03.SelectedItem = s;
            }
            txtBIT03.Text = dbManager.StreamingThree.Bitrate;
        }

        /// <summary>
        /// Rebuilds a stream's lists in dependency order: codec from the complexity branch,
        /// resolution from the codec branch, frame rate from the resolution entry, and compression
        /// last if the stream is not CBR. Each rebuilt list selects a default and writes it to the
        /// stream record before the next lookup, because each lookup reads the value stored by the
        /// step before.
        /// </summary>
        public void ComboBoxItemSetting(int _Index, bool _codec, bool _resolution, bool _frame)
        {
            if (_codec == true)
            {
                CodecControlComboBoxItemClear(_Index);
                foreach (var codecInfo in GetComplexityInfo().CodecList)
                {
                    CodecControlComboBoxItemSetting(_Index, codecInfo.Key.ToString());
                }
                // With handlers attached, this selection raises the codec SelectionChanged
                // handler, which calls back into this method for the lower lists. Those lists may
                // therefore be rebuilt more than once, and the final selections come from the last
                // pass.
                CodecControlComboBoxDefaultItem(_Index);
            }

            if (_resolution == true)
            {
                ResolutionControlComboBoxItemClear(_Index);
                foreach (var resolutionInfo in GetCodecInfo(_Index).ResolutionList)
                {
                    ResolutionControlComboBoxItemSetting(_Index, resolutionInfo.Key.ToString());
                }
                ResolutionControlComboBoxDefaultItem(_Index);
            }

            if (_frame == true)
            {
                FrameControlComboBoxItemClear(_Index);
                foreach (var frameInfo in GetResolutionInfo(_Index).FrameRateList)
                {
                    FrameControlComboBoxItemSetting(_Index, frameInfo.Key.ToString());
                }
                FrameControlComboBoxDefaultItem(_Index);
            }

            // Only non-CBR streams get a compression list here; for CBR the combo is left as it
            // is.
            if (SettingAsBitrateControl(_Index) != "CBR")
            {
                SetCompressControl(_Index);
                CompressControlComboBoxDefaultItem(_Index);
            }
        }

        /// <summary>
        /// Returns a stream's stored Control string; any index other than 1 or 2 reads stream
        /// three.
        /// </summary>
        public string SettingAsBitrateControl(int index)
        {
            if (index == (int)Streamming._01)
            {
                return dbManager.StreamingOne.Control;
            }
            else if (index == (int)Streamming._02)
            {
                return dbManager.StreamingTwo.Control;
            }
            else
            {
                return dbManager.StreamingThree.Control;
            }
        }

        /// <summary>
        /// Copies the stored bitrate string into the stream's box. 0 (NA), and any other index that
        /// is not 1 or 2, updates the third box.
        /// </summary>
        public void SetTarketBitrate(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01)
            {
                txtBIT01.Text = dbManager.StreamingOne.Bitrate;
            }
            else if (_comboBoxStreamIndex == (int)Streamming._02)
            {
                txtBIT02.Text = dbManager.StreamingTwo.Bitrate;
            }
            else
            {
                txtBIT03.Text = dbManager.StreamingThree.Bitrate;
            }
        }

        /// <summary>
        /// Selects the third compression entry and stores it. When the list comes from
        /// SetCompressControl this is "10", which getCompression maps to index 2.
        /// </summary>
        public void CompressControlComboBoxDefaultItem(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01)
            {
                comboBoxCompress01.SelectedIndex = 2;
                dbManager.StreamingOne.Compression = comboBoxCompress01.SelectedItem.ToString();
            }
            else if (_comboBoxStreamIndex == (int)Streamming._02)
            {
                comboBoxCompress02.SelectedIndex = 2;
                dbManager.StreamingTwo.Compression = comboBoxCompress02.SelectedItem.ToString();
            }
            else
            {
                comboBoxCompress03.SelectedIndex = 2;
                dbManager.StreamingThree.Compression = comboBoxCompress03.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Selects the first codec of the rebuilt list and stores it as the stream's default.
        /// </summary>
        public void CodecControlComboBoxDefaultItem(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01)
            {
                comboBoxCodec01.SelectedIndex = 0;
                dbManager.StreamingOne.Codec = comboBoxCodec01.SelectedItem.ToString();
            }
            else if (_comboBoxStreamIndex == (int)Streamming._02)
            {
                comboBoxCodec02.SelectedIndex = 0;
                dbManager.StreamingTwo.Codec = comboBoxCodec02.SelectedItem.ToString();
            }
            else
            {
                comboBoxCodec03.SelectedIndex = 0;
                dbManager.StreamingThree.Codec = comboBoxCodec03.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Selects the first resolution of the rebuilt list and stores it as the stream's default.
        /// </summary>
        public void ResolutionControlComboBoxDefaultItem(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01)
            {
                comboBoxResolution01.SelectedIndex = 0;
                dbManager.StreamingOne.Resolution = comboBoxResolution01.SelectedItem.ToString();
            }
            else if (_comboBoxStreamIndex == (int)Streamming._02)
            {
                comboBoxResolution02.SelectedIndex = 0;
                dbManager.StreamingTwo.Resolution = comboBoxResolution02.SelectedItem.ToString();
            }
            else
            {
                comboBoxResolution03.SelectedIndex = 0;
                dbManager.StreamingThree.Resolution = comboBoxResolution03.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// True when the stream's codec is not MJPEG; an index other than 1 or 2 checks stream
        /// three.
        /// </summary>
        bool getCodecforIndex(int _Index)
        {
            if (_Index == (int)Streamming._01)
            {
                if (dbManager.StreamingOne.Codec != "MJPEG")
                    return true;
            }
            else if (_Index == (int)Streamming._02)
            {
                if (dbManager.StreamingTwo.Codec != "MJPEG")
                    return true;
            }
            else
            {
                if (dbManager.StreamingThree.Codec != "MJPEG")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the default frame rate and stores its label. Camera types containing "6004" or
        /// "5000S" get the seventh entry (index 6) when the codec is not MJPEG; all others get the
        /// first entry.
        /// </summary>
        public void FrameControlComboBoxDefaultItem(int _comboBoxStreamIndex)
        {
            int i = 0;
            // && binds tighter than ||, so this reads as (6004 and not MJPEG) or (5000S and not
            // MJPEG).
            if (dbManager.CameraType.Contains("6004") && getCodecforIndex(_comboBoxStreamIndex) ||
                dbManager.CameraType.Contains("5000S") && getCodecforIndex(_comboBoxStreamIndex)) i = 6;

            if (_comboBoxStreamIndex == (int)Streamming._01)
            {
                comboBoxFrame01.SelectedIndex = i;
                dbManager.StreamingOne.Framerate = comboBoxFrame01.SelectedItem.ToString();
            }
            else if (_comboBoxStreamIndex == (int)Streamming._02)
            {
                comboBoxFrame02.SelectedIndex = i;
                dbManager.StreamingTwo.Framerate = comboBoxFrame02.SelectedItem.ToString();
            }
            else
            {
                comboBoxFrame03.SelectedIndex = i;
                dbManager.StreamingThree.Framerate = comboBoxFrame03.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Empties one stream's codec list. Clearing a combo that has a selection raises
        /// SelectionChanged, which the handler's empty-list guard absorbs.
        /// </summary>
        public void CodecControlComboBoxItemClear(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01) comboBoxCodec01.Items.Clear();
            else if (_comboBoxStreamIndex == (int)Streamming._02) comboBoxCodec02.Items.Clear();
            else comboBoxCodec03.Items.Clear();
        }

        public void ResolutionControlComboBoxItemClear(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01) comboBoxResolution01.Items.Clear();
            else if (_comboBoxStreamIndex == (int)Streamming._02) comboBoxResolution02.Items.Clear();
            else comboBoxResolution03.Items.Clear();
        }

        public void FrameControlComboBoxItemClear(int _comboBoxStreamIndex)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01) comboBoxFrame01.Items.Clear();
            else if (_comboBoxStreamIndex == (int)Streamming._02) comboBoxFrame02.Items.Clear();
            else comboBoxFrame03.Items.Clear();
        }

        /// <summary>
        /// Converts codec key names to the labels shown in the codec combos. "MJPEG" stays as it is
        /// and "MPEG4" becomes "MPEG-4"; any other input, "H.264" included, becomes "H.264".
        /// </summary>
        public string ChangeH264NameForCodec(string codec)
        {
            if (codec == "MJPEG") return "MJPEG";
            else if (codec == "MPEG4") return "MPEG-4";
            else return "H.264";
        }

        /// <summary>
        /// Adds the display name of a codec key; items are appended in the order the model's
        /// dictionary enumerates them.
        /// </summary>
        public void CodecControlComboBoxItemSetting(int _comboBoxStreamIndex, string _codec)
        {
            _codec = ChangeH264NameForCodec(_codec);
            if (_comboBoxStreamIndex == (int)Streamming._01) comboBoxCodec01.Items.Add(_codec);
            else if (_comboBoxStreamIndex == (int)Streamming._02) comboBoxCodec02.Items.Add(_codec);
            else comboBoxCodec03.Items.Add(_codec);
        }

        public void ResolutionControlComboBoxItemSetting(int _comboBoxStreamIndex, string _resolution)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01) comboBoxResolution01.Items.Add(_resolution);
            else if (_comboBoxStreamIndex == (int)Streamming._02) comboBoxResolution02.Items.Add(_resolution);
            else comboBoxResolution03.Items.Add(_resolution);
        }

        public void FrameControlComboBoxItemSetting(int _comboBoxStreamIndex, string _fps)
        {
            if (_comboBoxStreamIndex == (int)Streamming._01) comboBoxFrame01.Items.Add(_fps);
            else if (_comboBoxStreamIndex == (int)Streamming._02) comboBoxFrame02.Items.Add(_fps);
            else comboBoxFrame03.Items.Add(_fps);
        }

        #endregion

        /// <summary>
        /// Returns the table bandwidth for the loaded stream's compression index. For example,
        /// "Best" reads Comp[0] and "Worst" reads Comp[4].
        /// </summary>
        public float GetBandwidthCalcultedValue()
        {
            return GetFrameRateInfo().Comp[selectedcompression];
        }

        /// <summary>
        /// Caps the table bandwidth at the bitrate divided by 1024. Example: bitrate "2048" gives
        /// 2.0, so a table value of 3.5 returns 2.0 and a table value of 1.5 returns 1.5. An
        /// unparsable bitrate gives 0, which is returned for any positive table value.
        /// </summary>
        public float BandwidthForTarketBitrate(string tarketBitrate, float bandwidth)
        {
            float returntarketBitrate = 0;

            float.TryParse(tarketBitrate, out returntarketBitrate);
            returntarketBitrate /= 1024;

            if (bandwidth > returntarketBitrate) return returntarketBitrate;
            else return bandwidth;

        }

        /// <summary>
        /// CBR bandwidth is the entered bitrate divided by 1024: "4096" gives 4.0, and empty or
        /// non-numeric text gives 0.
        /// </summary>
        public float CBRBandwidthForTarketBitrate(string tarketBitrate)
        {
            float returntarketBitrate = 0;

            float.TryParse(tarketBitrate, out returntarketBitrate);
            return returntarketBitrate / 1024;
        }

        /// <summary>
        /// Loads one stream's stored strings into the shared selected* keys. Call it before
        /// GetFrameRateInfo or GetBandwidthCalcultedValue for the same stream.
        /// </summary>
        public void StreamingBandwidthData(BandWidthDBDevice _device)
        {
            selectedvideoResolution.setResolution(_device.Resolution);
            selectedcodec = getCodec(_device.Codec);
            selectedcontrol = getControlType(_device.Control);
            selectedframerate = getVideoFramerate(_device.Framerate);
            selectedcompression = getCompression(_device.Compression);

        }

        /// <summary>
        /// Recalculates bitrate and bandwidth for every stream in use. It then has dbManager update
        /// its streaming, full bandwidth and storage figures, in that order, and pushes the result
        /// to the list entry and totals. The stream argument names the one stream whose CBR bitrate
        /// is reset to the resolution default; NA resets none. Streams not in use keep their stored
        /// values.
        /// </summary>
        public void BandwidthDataSetting(int stream)
        {

            // Within this class the scene complexity key is set only here, so GetFrameRateInfo
            // depends on this method having run since the last scene change.
            selectedvideo = getVideoComplexity(dbManager.SceneActivity);

            if (dbManager.Live == (int)Streamming._01 || dbManager.Record == (int)Streamming._01 || dbManager.Network == (int)Streamming._01)
            {
                // Stream one is used by some purpose, so its keys are loaded before any table
                // read.
                StreamingBandwidthData(dbManager.StreamingOne);

                if (dbManager.StreamingOne.Control != "VBR")
                {
                    // In CBR mode, compression is cleared (getCompression then yields 2) and
                    // bandwidth comes straight from the bitrate. The default bitrate is applied
                    // only to the stream named by the argument, so bitrates typed for other
                    // streams are kept.
                    dbManager.StreamingOne.Compression = "";
                    if (stream == (int)Streamming._01)
                        dbManager.StreamingOne.Bitrate = GetResolutionInfo((int)Streamming._01).DefaultCBRKbps.ToString();
                    dbManager.StreamingOne.Bandwidth = CBRBandwidthForTarketBitrate(dbManager.StreamingOne.Bitrate);
                }
                else
                {
                    // In VBR mode, the bitrate is always taken from TestedVBRKbps for the loaded
                    // frame rate, and bandwidth is the table's Comp value capped by that bitrate.
                    // Example: TestedVBRKbps 3072 gives a cap of 3.0, so a Comp value of 2.5 stays
                    // 2.5.
                    dbManager.StreamingOne.Bitrate = GetFrameRateInfo().TestedVBRKbps.ToString();
                    dbManager.StreamingOne.Bandwidth = BandwidthForTarketBitrate(dbManager.StreamingOne.Bitrate, GetBandwidthCalcultedValue());
                }
            }

            if (dbManager.Live == (int)Streamming._02 || dbManager.Record == (int)Streamming._02 || dbManager.Network == (int)Streamming._02)
            {
                StreamingBandwidthData(dbManager.StreamingTwo);

                if (dbManager.StreamingTwo.Control != "VBR")
                {
                    dbManager.StreamingTwo.Compression = "";
                    if (stream == (int)Streamming._02)
                        dbManager.StreamingTwo.Bitrate = GetResolutionInfo((int)Streamming._02).DefaultCBRKbps.ToString();
                    dbManager.StreamingTwo.Bandwidth = CBRBandwidthForTarketBitrate(dbManager.StreamingTwo.Bitrate);
                }
                else
                {
                    dbManager.StreamingTwo.Bitrate = GetFrameRateInfo().TestedVBRKbps.ToString();
                    dbManager.StreamingTwo.Bandwidth = BandwidthForTarketBitrate(dbManager.StreamingTwo.Bitrate, GetBandwidthCalcultedValue());
                }
            }

            if (dbManager.Live == (int)Streamming._03 || dbManager.Record == (int)Streamming._03 || dbManager.Network == (int)Streamming._03)
            {
                StreamingBandwidthData(dbManager.StreamingThree);

                if (dbManager.StreamingThree.Control != "VBR")
                {
                    dbManager.StreamingThree.Compression = "";
                    if (stream == (int)Streamming._03)
                        dbManager.StreamingThree.Bitrate = GetResolutionInfo((int)Streamming._03).DefaultCBRKbps.ToString();
                    dbManager.StreamingThree.Bandwidth = CBRBandwidthForTarketBitrate(dbManager.StreamingThree.Bitrate);
                }
                else
                {
                    dbManager.StreamingThree.Bitrate = GetFrameRateInfo().TestedVBRKbps.ToString();
                    dbManager.StreamingThree.Bandwidth = BandwidthForTarketBitrate(dbManager.StreamingThree.Bitrate, GetBandwidthCalcultedValue());
                }
            }

            // Shows the named stream's stored bitrate; with NA the third box is refreshed.
            SetTarketBitrate(stream);

            dbManager.setStreaming();
            dbManager.setFullBandwidth();
            dbManager.setStorage();

            // List entries sit one below the device index, so _ItemIdx 3 updates list box item 2.
            // With 0, only dbManager is updated.
            if (_ItemIdx != 0)
            {
                ItemCameraListBoxItem item = UcContents.cameraInfoListBox.Items[_ItemIdx - 1] as ItemCameraListBoxItem;
                item.BandwidthSettingValue(dbManager);
                UcContents.TotalCameraData();
            }

        }
        /// <summary>
        /// Disables each stream whose live, recording and network boxes are all unchecked. Each
        /// DisabledStreaming call resets that stream and recalculates, so up to three
        /// recalculations can run.
        /// </summary>
        public void CheckControlStates()
        {
            if (checkBoxLive01.IsChecked == false && checkBoxRecording01.IsChecked == false
                        && checkBoxNetwork01.IsChecked == false)
            {
                DisabledStreaming01();
            }
            if (checkBoxLive02.IsChecked == false && checkBoxRecording02.IsChecked == false
                        && checkBoxNetwork02.IsChecked == false)
            {
                DisabledStreaming02();
            }
            if (checkBoxLive03.IsChecked == false && checkBoxRecording03.IsChecked == false
                        && checkBoxNetwork03.IsChecked == false)
            {
                DisabledStreaming03();
            }
        }

        /// <summary>
        /// Applies the codec rule for bitrate control. A non-MJPEG codec re-enables the CBR choice
        /// and shows the fixed range text. MJPEG forces VBR in both the checkboxes and the stored
        /// Control, and disables CBR.
        /// </summary>
        private void StreammingControlSettingAsMJPEG(int _stream, string _codec)
        {
            if (_stream == (int)Streamming._01)
            {
                if (_codec != "MJPEG")
                {
                    checkBoxCBR01.IsEnabled = true;
                    tarket01.Text = "64-30720 (kbps)";
                }
                else
                {
                    checkBoxVBR01.IsChecked = true;
                    checkBoxCBR01.IsChecked = false;
                    checkBoxCBR01.IsEnabled = false;
                    comboBoxCompress01.IsEnabled = true;
                    dbManager.StreamingOne.Control = "VBR";
                    // The MJPEG label's upper bound is the stream's stored bitrate at the time of
                    // the call; with 4096 stored it reads "64-4096 (kpbs)".
                    tarket01.Text = "64-" + dbManager.StreamingOne.Bitrate.ToString() + " (kpbs)";
                }
            }
            else if (_stream == (int)Streamming._02)
            {
                if (_codec != "MJPEG")
                {
                    checkBoxCBR02.IsEnabled = true;
                    tarket02.Text = "64-30720 (kbps)";
                }
                else
                {
                    checkBoxVBR02.IsChecked = true;
                    checkBoxCBR02.IsChecked = false;
                    checkBoxCBR02.IsEnabled = false;
                    comboBoxCompress02.IsEnabled = true;
                    dbManager.StreamingTwo.Control = "VBR";
                    tarket02.Text = "64-" + dbManager.StreamingTwo.Bitrate.ToString() + " (kpbs)";
                }
            }
            else
            {
                if (_codec != "MJPEG")
                {
                    checkBoxCBR03.IsEnabled = true;
                    tarket03.Text = "64-30720 (kbps)";
                }
                else
                {
                    checkBoxVBR03.IsChecked = true;
                    checkBoxCBR03.IsChecked = false;
                    checkBoxCBR03.IsEnabled = false;
                    comboBoxCompress03.IsEnabled = true;
                    dbManager.StreamingThree.Control = "VBR";
                    tarket03.Text = "64-" + dbManager.StreamingThree.Bitrate.ToString() + " (kpbs)";
                }
            }
        }

        /// <summary>
        /// Puts the control into a starting layout. Stream one serves all three purposes with VBR
        /// and default list positions, streams two and three are cleared, and handlers are
        /// attached. Assignments made while handlers are already subscribed run those handlers.
        /// </summary>
        public void ComboBoxDefaultSettingControl()
        {
            int i = 0;
            conboBoxVideoComplex.SelectedIndex = 8;
            checkBoxLive01.IsChecked = true;
            checkBoxRecording01.IsChecked = true;
            checkBoxNetwork01.IsChecked = true;
            setDefaultStreamming02Control();
            setDefaultStreamming03Control();
            comboBoxCodec01.SelectedIndex = 0;
            comboBoxResolution01.SelectedIndex = 0;

            // The same model rule as FrameControlComboBoxDefaultItem, without the MJPEG check.
            if (dbManager.CameraType.Contains("6004") || dbManager.CameraType.Contains("5000S")) i = 6;
            comboBoxFrame01.SelectedIndex = i;
            comboBoxCompress01.SelectedIndex = 2;
            checkBoxVBR01.IsEnabled = true;
            checkBoxCBR01.IsEnabled = true;
            checkBoxVBR01.IsChecked = true;
            checkBoxCBR01.IsChecked = false;
            txtBIT01.IsEnabled = false;
            tarket01.Text = "64-30720 (kbps)";

            SetStreammingEventControl();
            ControlEventEnabled();
        }


        /// <summary>
        /// Enables stream one's settings and makes the checkboxes agree with the stored Control and
        /// codec. For non-MJPEG codecs only a stored "CBR" stays CBR; any other value, empty
        /// included, is set to "VBR".
        /// </summary>
        private void setStreamming01Control()
        {
            comboBoxCodec01.IsEnabled = true;
            comboBoxResolution01.IsEnabled = true;
            comboBoxFrame01.IsEnabled = true;
            comboBoxCompress01.IsEnabled = true;
            txtBIT01.IsEnabled = false;
            if (dbManager.StreamingOne.Codec != "MJPEG")
            {
                if (dbManager.StreamingOne.Control != "CBR")
                {
                    checkBoxVBR01.IsChecked = true;
                    checkBoxCBR01.IsChecked = false;
                    tarket01.Text = "64-30720 (kpbs)";
                    dbManager.StreamingOne.Control = "VBR";
                }
                else
                {
                    checkBoxCBR01.IsChecked = true;
                    checkBoxVBR01.IsChecked = false;
                    // CBR has no compression, so the list and the stored value are cleared
                    // together and the bitrate box opens for input.
                    comboBoxCompress01.Items.Clear();
                    dbManager.StreamingOne.Compression = "";
                    comboBoxCompress01.IsEnabled = false;
                    txtBIT01.IsEnabled = true;
                    dbManager.StreamingOne.Control = "CBR";
                    tarket01.Text = GetResolutionInfo((int)Streamming._01).CBRRange.min.ToString() + "-" + GetResolutionInfo((int)Streamming._01).CBRRange.max.ToString() + " (kbps)";

                }
                checkBoxVBR01.IsEnabled = true;
                checkBoxCBR01.IsEnabled = true;
            }
            else
            {
                // MJPEG allows VBR only: VBR is checked and CBR is locked. The stored Control is
                // not written here; StreammingControlSettingAsMJPEG sets it when the codec
                // changes.
                checkBoxVBR01.IsChecked = true;
                checkBoxVBR01.IsEnabled = true;
                checkBoxCBR01.IsChecked = false;
                checkBoxCBR01.IsEnabled = false;
            }
        }

        /// <summary>
        /// Stream two version of setStreamming01Control.
        /// </summary>
        private void setStreamming02Control()
        {
            comboBoxCodec02.IsEnabled = true;
            comboBoxResolution02.IsEnabled = true;
            comboBoxFrame02.IsEnabled = true;
            comboBoxCompress02.IsEnabled = true;
            txtBIT02.IsEnabled = false;
            if (dbManager.StreamingTwo.Codec != "MJPEG")
            {
                if (dbManager.StreamingTwo.Control != "CBR")
                {
                    checkBoxVBR02.IsChecked = true;
                    checkBoxCBR02.IsChecked = false;
                    tarket02.Text = "64-30720 (kpbs)";
                    dbManager.StreamingTwo.Control = "VBR";
                }
                else
                {
                    checkBoxCBR02.IsChecked = true;
                    checkBoxVBR02.IsChecked = false;
                    comboBoxCompress02.Items.Clear();
                    dbManager.StreamingTwo.Compression = "";
                    comboBoxCompress02.IsEnabled = false;
                    txtBIT02.IsEnabled = true;
                    dbManager.StreamingTwo.Control = "CBR";
                    tarket02.Text = GetResolutionInfo((int)Streamming._02).CBRRange.min.ToString() + "-" + GetResolutionInfo((int)Streamming._02).CBRRange.max.ToString() + " (kbps)";
                }
                checkBoxVBR02.IsEnabled = true;
                checkBoxCBR02.IsEnabled = true;
            }
            else
            {
                checkBoxVBR02.IsChecked = true;
                checkBoxVBR02.IsEnabled = true;
                checkBoxCBR02.IsChecked = false;
                checkBoxCBR02.IsEnabled = false;
            }
        }

        /// <summary>
        /// Stream three version of setStreamming01Control.
        /// </summary>
        private void setStreamming03Control()
        {
            comboBoxCodec03.IsEnabled = true;
            comboBoxResolution03.IsEnabled = true;
            comboBoxFrame03.IsEnabled = true;
            comboBoxCompress03.IsEnabled = true;
            txtBIT03.IsEnabled = false;
            if (dbManager.StreamingThree.Codec != "MJPEG")
            {
                if (dbManager.StreamingThree.Control != "CBR")
                {
                    checkBoxVBR03.IsChecked = true;
                    checkBoxCBR03.IsChecked = false;
                    tarket03.Text = "64-30720 (kbps)";
                    dbManager.StreamingThree.Control = "VBR";
                }
                else
                {
                    checkBoxCBR03.IsChecked = true;
                    checkBoxVBR03.IsChecked = false;
                    comboBoxCompress03.Items.Clear();
                    dbManager.StreamingThree.Compression = "";
                    comboBoxCompress03.IsEnabled = false;
                    txtBIT03.IsEnabled = true;
                    dbManager.StreamingThree.Control = "CBR";
                    tarket03.Text = GetResolutionInfo((int)Streamming._03).CBRRange.min.ToString() + "-" + GetResolutionInfo((int)Streamming._03).CBRRange.max.ToString() + " (kpbs)";
                }
                checkBoxVBR03.IsEnabled = true;
                checkBoxCBR03.IsEnabled = true;
            }
            else
            {
                checkBoxVBR03.IsChecked = true;
                checkBoxVBR03.IsEnabled = true;
                checkBoxCBR03.IsChecked = false;
                checkBoxCBR03.IsEnabled = false;
            }
        }

        /// <summary>
        /// Resets stream one's row: the purpose boxes are cleared and enabled, and all stream
        /// settings are disabled. Stored stream data is left unchanged.
        /// </summary>
        private void setDefaultStreamming01Control()
        {
            checkBoxLive01.IsChecked = false;
            checkBoxLive01.IsEnabled = true;
            checkBoxRecording01.IsChecked = false;
            checkBoxRecording01.IsEnabled = true;
            checkBoxNetwork01.IsChecked = false;
            checkBoxNetwork01.IsEnabled = true;
            checkBoxCBR01.IsEnabled = false;
            checkBoxCBR01.IsChecked = false;
            checkBoxVBR01.IsEnabled = false;
            checkBoxVBR01.IsChecked = false;
            comboBoxCodec01.IsEnabled = false;
            comboBoxResolution01.IsEnabled = false;
            comboBoxFrame01.IsEnabled = false;
            comboBoxCompress01.IsEnabled = false;
            txtBIT01.IsEnabled = false;

        }

        private void setDefaultStreamming02Control()
        {
            checkBoxLive02.IsChecked = false;
            checkBoxLive02.IsEnabled = true;
            checkBoxRecording02.IsChecked = false;
            checkBoxRecording02.IsEnabled = true;
            checkBoxNetwork02.IsChecked = false;
            checkBoxNetwork02.IsEnabled = true;
            checkBoxCBR02.IsEnabled = false;
            checkBoxCBR02.IsChecked = false;
            checkBoxVBR02.IsEnabled = false;
            checkBoxVBR02.IsChecked = false;
            comboBoxCodec02.IsEnabled = false;
            comboBoxResolution02.IsEnabled = false;
            comboBoxFrame02.IsEnabled = false;
            comboBoxCompress02.IsEnabled = false;
            txtBIT02.IsEnabled = false;
        }

        private void setDefaultStreamming03Control()
        {
            checkBoxLive03.IsChecked = false;
            checkBoxLive03.IsEnabled = true;
            checkBoxRecording03.IsChecked = false;
            checkBoxRecording03.IsEnabled = true;
            checkBoxNetwork03.IsChecked = false;
            checkBoxNetwork03.IsEnabled = true;
            checkBoxCBR03.IsEnabled = false;
            checkBoxCBR03.IsChecked = false;
            checkBoxVBR03.IsEnabled = false;
            checkBoxVBR03.IsChecked = false;
            comboBoxCodec03.IsEnabled = false;
            comboBoxResolution03.IsEnabled = false;
            comboBoxFrame03.IsEnabled = false;
            comboBoxCompress03.IsEnabled = false;
            txtBIT03.IsEnabled = false;
        }

        /// <summary>
        /// Retires stream one once no purpose uses it. The lists are emptied, the controls disabled
        /// and blanked, the stored stream reset, and the figures recalculated with NA.
        /// </summary>
        public void DisabledStreaming01()
        {
            comboBoxCodec01.Items.Clear();
            comboBoxResolution01.Items.Clear();
            comboBoxFrame01.Items.Clear();
            comboBoxCompress01.Items.Clear();
            comboBoxCodec01.IsEnabled = false;
            comboBoxResolution01.IsEnabled = false;
            comboBoxFrame01.IsEnabled = false;
            comboBoxCompress01.IsEnabled = false;
            checkBoxCBR01.IsEnabled = false;
            checkBoxCBR01.IsChecked = false;
            checkBoxVBR01.IsEnabled = false;
            checkBoxVBR01.IsChecked = false;
            txtBIT01.IsEnabled = false;
            txtBIT01.Text = "";
            tarket01.Text = "";

            // BandwidthDataSetting skips streams that have no purpose, so this reset is where the
            // retired stream's stored values change.
            dbManager.StreamingOne.InitBandWidthDBDevice();
            BandwidthDataSetting((int)Streamming.NA);
        }
        /// <summary>
        /// Stream two version of DisabledStreaming01.
        /// </summary>
        public void DisabledStreaming02()
        {
            comboBoxCodec02.Items.Clear();
            comboBoxResolution02.Items.Clear();
            comboBoxFrame02.Items.Clear();
            comboBoxCompress02.Items.Clear();
            comboBoxCodec02.IsEnabled = false;
            comboBoxResolution02.IsEnabled = false;
            comboBoxFrame02.IsEnabled = false;
            comboBoxCompress02.IsEnabled = false;
            checkBoxCBR02.IsEnabled = false;
            checkBoxCBR02.IsChecked = false;
            checkBoxVBR02.IsChecked = false;
            checkBoxVBR02.IsEnabled = false;
            txtBIT02.IsEnabled = false;
            txtBIT02.Text = "";
            tarket02.Text = "";
            dbManager.StreamingTwo.InitBandWidthDBDevice();
            BandwidthDataSetting((int)Streamming.NA);
        }
        /// <summary>
        /// Stream three version of DisabledStreaming01.
        /// </summary>
        public void DisabledStreaming03()
        {
            comboBoxCodec03.Items.Clear();
            comboBoxResolution03.Items.Clear();
            comboBoxFrame03.Items.Clear();
            comboBoxCompress03.Items.Clear();
            comboBoxCodec03.IsEnabled = false;
            comboBoxResolution03.IsEnabled = false;
            comboBoxFrame03.IsEnabled = false;
            comboBoxCompress03.IsEnabled = false;
            checkBoxCBR03.IsEnabled = false;
            checkBoxCBR03.IsChecked = false;
            checkBoxVBR03.IsChecked = false;
            checkBoxVBR03.IsEnabled = false;
            txtBIT03.IsEnabled = false;
            txtBIT03.Text = "";
            tarket03.Text = "";
            dbManager.StreamingThree.InitBandWidthDBDevice();
            BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Subscribes the camera name key filter and the store on focus loss;
        /// SetStreammingEventControl calls this on every attach.
        /// </summary>
        private void SetCameraNameControl()
        {
            txtCameraName.PreviewKeyDown += TxtCameraName_PreviewKeyDown;
            txtCameraName.PreviewLostKeyboardFocus += TxtCameraName_PreviewLostKeyboardFocus;
        }

        /// <summary>
        /// Each += adds a further subscription, so a handler attached twice runs twice per
        /// selection change.
        /// </summary>
        private void SetCodecControl()
        {
            comboBoxCodec01.SelectionChanged += comboBoxCodec01_SelectionChanged;
            comboBoxCodec02.SelectionChanged += comboBoxCodec02_SelectionChanged;
            comboBoxCodec03.SelectionChanged += comboBoxCodec03_SelectionChanged;
        }

        private void SetResolutionControl()
        {
            comboBoxResolution01.SelectionChanged += comboBoxResolution01_SelectionChanged;
            comboBoxResolution02.SelectionChanged += comboBoxResolution02_SelectionChanged;
            comboBoxResolution03.SelectionChanged += comboBoxResolution03_SelectionChanged;
        }



        /// <summary>
        /// Fills the scene activity combo and selects "MIDDLE" (index 1), which getVideoComplexity
        /// maps to MEDIUM. Items are appended, so each call adds another three.
        /// </summary>
        public void SetVideoComplex()
        {
            conboBoxVideoComplex.Items.Add("HIGH");
            conboBoxVideoComplex.Items.Add("MIDDLE");
            conboBoxVideoComplex.Items.Add("LOW");
            conboBoxVideoComplex.SelectedIndex = 1;
        }

        /// <summary>
        /// Fills the event frequency combo with eleven labels from 100% down to 0%. The matching
        /// fractions, 1.0 down to 0.0, are kept in the same order in Tag, so item i corresponds to
        /// Frequency[i].
        /// </summary>
        public void SetEventControl()
        {
            List<float> Frequency = new List<float>();
            Frequency.Add(1.0f);
            Frequency.Add(0.9f);
            Frequency.Add(0.8f);
            Frequency.Add(0.7f);
            Frequency.Add(0.6f);
            Frequency.Add(0.5f);
            Frequency.Add(0.4f);
            Frequency.Add(0.3f);
            Frequency.Add(0.2f);
            Frequency.Add(0.1f);
            Frequency.Add(0.0f);


            EventFrequency.Items.Add("100%(ContinueRecord)");
            EventFrequency.Items.Add("90%");
            EventFrequency.Items.Add("80%");
            EventFrequency.Items.Add("70%");
            EventFrequency.Items.Add("60%");
            EventFrequency.Items.Add("50%");
            EventFrequency.Items.Add("40%");
            EventFrequency.Items.Add("30%");
            EventFrequency.Items.Add("20%");
            EventFrequency.Items.Add("10%");
            EventFrequency.Items.Add("0%");
            EventFrequency.Tag = Frequency;
            // The default is index 8: the "20%" label, fraction 0.2.
            EventFrequency.SelectedIndex = 8;
        }

        /// <summary>
        /// Refills one stream's compression combo with five choices in a fixed order.
        /// getCompression and CompressControlComboBoxDefaultItem depend on this order, which puts
        /// "10" at index 2.
        /// </summary>
        private void SetCompressControl(int _stream)
        {
            if (_stream == (int)Streamming._01)
            {
                comboBoxCompress01.Items.Clear();
                comboBoxCompress01.Items.Add("Best");
                comboBoxCompress01.Items.Add("5");
                comboBoxCompress01.Items.Add("10");
                comboBoxCompress01.Items.Add("15");
                comboBoxCompress01.Items.Add("Worst");
            }
            if (_stream == (int)Streamming._02)
            {
                comboBoxCompress02.Items.Clear();
                comboBoxCompress02.Items.Add("Best");
                comboBoxCompress02.Items.Add("5");
                comboBoxCompress02.Items.Add("10");
                comboBoxCompress02.Items.Add("15");
                comboBoxCompress02.Items.Add("Worst");
            }
            if (_stream == (int)Streamming._03)
            {
                comboBoxCompress03.Items.Clear();
                comboBoxCompress03.Items.Add("Best");
                comboBoxCompress03.Items.Add("5");
                comboBoxCompress03.Items.Add("10");
                comboBoxCompress03.Items.Add("15");
                comboBoxCompress03.Items.Add("Worst");
            }
        }

        /// <summary>
        /// Wires the three bitrate boxes to one key filter and one focus-loss validator. The int
        /// Tags 1, 2 and 3 are how those shared handlers tell the boxes apart.
        /// </summary>
        private void SetTxtBit()
        {
            txtBIT01.PreviewKeyDown += txtBIT01_KeyDown;
            txtBIT02.PreviewKeyDown += txtBIT01_KeyDown;
            txtBIT03.PreviewKeyDown += txtBIT01_KeyDown;
            txtBIT01.PreviewLostKeyboardFocus += txtBIT_PreviewLostKeyboardFocus;
            txtBIT02.PreviewLostKeyboardFocus += txtBIT_PreviewLostKeyboardFocus;
            txtBIT03.PreviewLostKeyboardFocus += txtBIT_PreviewLostKeyboardFocus;

            txtBIT01.Tag = 1;
            txtBIT02.Tag = 2;
            txtBIT03.Tag = 3;
        }




        /// <summary>
        /// Attaches every edit handler for the camera, all three streams, the bitrate boxes and the
        /// name box. Pair each call with SetStreammingEventDisabledControl; otherwise handlers end
        /// up subscribed more than once.
        /// </summary>
        public void SetStreammingEventControl()
        {
            //camera
            conboBoxVideoComplex.SelectionChanged += conboBoxVideoComplex_SelectionChanged;
            EventFrequency.SelectionChanged += ComboBoxEvent_SelectionChanged;
            SetStreamming01EventControl();
            SetStreamming02EventControl();
            SetStreamming03EventControl();
            SetTxtBit();

            SetCameraNameControl();
        }

        /// <summary>
        /// The camera name handlers are detached here too, so SetCameraNameControl does not add
        /// another copy each time SetStreammingEventControl runs.
        /// </summary>
        public void SetStreammingEventDisabledControl()
        {
            //camera
            conboBoxVideoComplex.SelectionChanged -= conboBoxVideoComplex_SelectionChanged;
            EventFrequency.SelectionChanged -= ComboBoxEvent_SelectionChanged;
            SetStreamming01EventControlDisabled();
            SetStreamming02EventControlDisabled();
            SetStreamming03EventControlDisabled();

            txtBIT01.PreviewKeyDown -= txtBIT01_KeyDown;
            txtBIT02.PreviewKeyDown -= txtBIT01_KeyDown;
            txtBIT03.PreviewKeyDown -= txtBIT01_KeyDown;
            txtBIT01.PreviewLostKeyboardFocus -= txtBIT_PreviewLostKeyboardFocus;
            txtBIT02.PreviewLostKeyboardFocus -= txtBIT_PreviewLostKeyboardFocus;
            txtBIT03.PreviewLostKeyboardFocus -= txtBIT_PreviewLostKeyboardFocus;

            txtCameraName.PreviewKeyDown -= TxtCameraName_PreviewKeyDown;
            txtCameraName.PreviewLostKeyboardFocus -= TxtCameraName_PreviewLostKeyboardFocus;
        }
        /// <summary>
        /// Stream one's Checked and SelectionChanged subscriptions. The matching Unchecked handlers
        /// are shared and attached by ControlEventEnabled.
        /// </summary>
        public void SetStreamming01EventControl()
        {
            checkBoxLive01.Checked += checkBoxLive01_Checked;
            checkBoxRecording01.Checked += checkBoxRecording01_Checked;
            checkBoxNetwork01.Checked += checkBoxNetwork01_Checked;
            checkBoxVBR01.Checked += checkBoxVBR01_Checked;
            checkBoxCBR01.Checked += checkBoxCBR01_Checked;
            comboBoxCodec01.SelectionChanged += comboBoxCodec01_SelectionChanged;
            comboBoxResolution01.SelectionChanged += comboBoxResolution01_SelectionChanged;
            comboBoxFrame01.SelectionChanged += comboBoxFrame01_SelectionChanged;
            comboBoxCompress01.SelectionChanged += comboBoxCompress01_SelectionChanged;
        }

        public void SetStreamming02EventControl()
        {
            checkBoxLive02.Checked += checkBoxLive02_Checked;
            checkBoxRecording02.Checked += checkBoxRecording02_Checked;
            checkBoxNetwork02.Checked += checkBoxNetwork02_Checked;
            checkBoxVBR02.Checked += checkBoxVBR02_Checked;
            checkBoxCBR02.Checked += checkBoxCBR02_Checked;
            comboBoxCodec02.SelectionChanged += comboBoxCodec02_SelectionChanged;
            comboBoxResolution02.SelectionChanged += comboBoxResolution02_SelectionChanged;
            comboBoxFrame02.SelectionChanged += comboBoxFrame02_SelectionChanged;
            comboBoxCompress02.SelectionChanged += comboBoxCompress02_SelectionChanged;
        }

        public void SetStreamming03EventControl()
        {
            checkBoxLive03.Checked += checkBoxLive03_Checked;
            checkBoxRecording03.Checked += checkBoxRecording03_Checked;
            checkBoxNetwork03.Checked += checkBoxNetwork03_Checked;
            checkBoxVBR03.Checked += checkBoxVBR03_Checked;
            checkBoxCBR03.Checked += checkBoxCBR03_Checked;
            comboBoxCodec03.SelectionChanged += comboBoxCodec03_SelectionChanged;
            comboBoxResolution03.SelectionChanged += comboBoxResolution03_SelectionChanged;
            comboBoxFrame03.SelectionChanged += comboBoxFrame03_SelectionChanged;
            comboBoxCompress03.SelectionChanged += comboBoxCompress03_SelectionChanged;
        }

        /// <summary>
        /// Removes what SetStreamming01EventControl added; removing a handler that is not
        /// subscribed does nothing.
        /// </summary>
        public void SetStreamming01EventControlDisabled()
        {
            checkBoxLive01.Checked -= checkBoxLive01_Checked;
            checkBoxRecording01.Checked -= checkBoxRecording01_Checked;
            checkBoxNetwork01.Checked -= checkBoxNetwork01_Checked;
            checkBoxVBR01.Checked -= checkBoxVBR01_Checked;
            checkBoxCBR01.Checked -= checkBoxCBR01_Checked;
            comboBoxCodec01.SelectionChanged -= comboBoxCodec01_SelectionChanged;
            comboBoxResolution01.SelectionChanged -= comboBoxResolution01_SelectionChanged;
            comboBoxFrame01.SelectionChanged -= comboBoxFrame01_SelectionChanged;
            comboBoxCompress01.SelectionChanged -= comboBoxCompress01_SelectionChanged;
        }

        public void SetStreamming02EventControlDisabled()
        {
            checkBoxLive02.Checked -= checkBoxLive02_Checked;
            checkBoxRecording02.Checked -= checkBoxRecording02_Checked;
            checkBoxNetwork02.Checked -= checkBoxNetwork02_Checked;
            checkBoxVBR02.Checked -= checkBoxVBR02_Checked;
            checkBoxCBR02.Checked -= checkBoxCBR02_Checked;
            comboBoxCodec02.SelectionChanged -= comboBoxCodec02_SelectionChanged;
            comboBoxResolution02.SelectionChanged -= comboBoxResolution02_SelectionChanged;
            comboBoxFrame02.SelectionChanged -= comboBoxFrame02_SelectionChanged;
            comboBoxCompress02.SelectionChanged -= comboBoxCompress02_SelectionChanged;
        }
        public void SetStreamming03EventControlDisabled()
        {
            checkBoxLive03.Checked -= checkBoxLive03_Checked;
            checkBoxRecording03.Checked -= checkBoxRecording03_Checked;
            checkBoxNetwork03.Checked -= checkBoxNetwork03_Checked;
            checkBoxVBR03.Checked -= checkBoxVBR03_Checked;
            checkBoxCBR03.Checked -= checkBoxCBR03_Checked;
            comboBoxCodec03.SelectionChanged -= comboBoxCodec03_SelectionChanged;
            comboBoxResolution03.SelectionChanged -= comboBoxResolution03_SelectionChanged;
            comboBoxFrame03.SelectionChanged -= comboBoxFrame03_SelectionChanged;
            comboBoxCompress03.SelectionChanged -= comboBoxCompress03_SelectionChanged;
        }

        /// <summary>
        /// One Unchecked handler per purpose serves all three streams, so each handler acts on its
        /// sender rather than on the box in its name.
        /// </summary>
        public void ControlEventEnabled()
        {
            checkBoxLive01.Unchecked += checkBoxLive01_Unchecked;
            checkBoxLive02.Unchecked += checkBoxLive01_Unchecked;
            checkBoxLive03.Unchecked += checkBoxLive01_Unchecked;
            checkBoxRecording01.Unchecked += checkBoxRecording01_Unchecked;
            checkBoxRecording02.Unchecked += checkBoxRecording01_Unchecked;
            checkBoxRecording03.Unchecked += checkBoxRecording01_Unchecked;
            checkBoxNetwork01.Unchecked += checkBoxNetwork01_Unchecked;
            checkBoxNetwork02.Unchecked += checkBoxNetwork01_Unchecked;
            checkBoxNetwork03.Unchecked += checkBoxNetwork01_Unchecked;
        }

        /// <summary>
        /// Detach counterpart, used by InitControl while it checks boxes from stored data.
        /// </summary>
        public void ControlEventDisabled()
        {
            checkBoxLive01.Unchecked -= checkBoxLive01_Unchecked;
            checkBoxLive02.Unchecked -= checkBoxLive01_Unchecked;
            checkBoxLive03.Unchecked -= checkBoxLive01_Unchecked;
            checkBoxRecording01.Unchecked -= checkBoxRecording01_Unchecked;
            checkBoxRecording02.Unchecked -= checkBoxRecording01_Unchecked;
            checkBoxRecording03.Unchecked -= checkBoxRecording01_Unchecked;
            checkBoxNetwork01.Unchecked -= checkBoxNetwork01_Unchecked;
            checkBoxNetwork02.Unchecked -= checkBoxNetwork01_Unchecked;
            checkBoxNetwork03.Unchecked -= checkBoxNetwork01_Unchecked;
        }

        #region recording

        /// <summary>
        /// Copies hours 1 to 24 of the stored table into the 24 hour items; table index 0 is not
        /// used.
        /// </summary>
        private void setRecordingSchedule()
        {
            Item1.RecordingUIstate = dbManager.RecordingUITable[1];
            Item2.RecordingUIstate = dbManager.RecordingUITable[2];
            Item3.RecordingUIstate = dbManager.RecordingUITable[3];
            Item4.RecordingUIstate = dbManager.RecordingUITable[4];
            Item5.RecordingUIstate = dbManager.RecordingUITable[5];
            Item6.RecordingUIstate = dbManager.RecordingUITable[6];
            Item7.RecordingUIstate = dbManager.RecordingUITable[7];
            Item8.RecordingUIstate = dbManager.RecordingUITable[8];
            Item9.RecordingUIstate = dbManager.RecordingUITable[9];
            Item10.RecordingUIstate = dbManager.RecordingUITable[10];
            Item11.RecordingUIstate = dbManager.RecordingUITable[11];
            Item12.RecordingUIstate = dbManager.RecordingUITable[12];
            Item13.RecordingUIstate = dbManager.RecordingUITable[13];
            Item14.RecordingUIstate = dbManager.RecordingUITable[14];
            Item15.RecordingUIstate = dbManager.RecordingUITable[15];
            Item16.RecordingUIstate = dbManager.RecordingUITable[16];
            Item17.RecordingUIstate = dbManager.RecordingUITable[17];
            Item18.RecordingUIstate = dbManager.RecordingUITable[18];
            Item19.RecordingUIstate = dbManager.RecordingUITable[19];
            Item20.RecordingUIstate = dbManager.RecordingUITable[20];
            Item21.RecordingUIstate = dbManager.RecordingUITable[21];
            Item22.RecordingUIstate = dbManager.RecordingUITable[22];
            Item23.RecordingUIstate = dbManager.RecordingUITable[23];
            Item24.RecordingUIstate = dbManager.RecordingUITable[24];
        }

        private void ContinousButton_click(object sender, RoutedEventArgs e)
        {
            //UI 변경
            ContinousButtonclick();
        }

        private void NoRecordingButton_click(object sender, RoutedEventArgs e)
        {
            //UI 변경
            NoRecordingButtonclick();
        }

        private void EventButton_click(object sender, RoutedEventArgs e)
        {
            //UI 변경
            EventButtonclick();
        }


        /// <summary>
        /// Makes Continuous the active paint mode. The three toggles stay mutually exclusive
        /// because all three are set each time.
        /// </summary>
        private void ContinousButtonclick()
        {
            continousButton.IsChecked = true;
            noRecordingButton.IsChecked = false;
            eventButton.IsChecked = false;
        }

        private void NoRecordingButtonclick()
        {
            continousButton.IsChecked = false;
            noRecordingButton.IsChecked = true;
            eventButton.IsChecked = false;
        }

        private void EventButtonclick()
        {
            continousButton.IsChecked = false;
            noRecordingButton.IsChecked = false;
            eventButton.IsChecked = true;
        }


        /// <summary>
        /// On release, stores the clicked hour's state, recounts the schedule and recalculates.
        /// </summary>
        private void EventRecording_MouseUp(object sender, MouseButtonEventArgs e)
        {
            //값 수정
            SaveEventRecording(sender as ucRecordingItem);
            SaveEventRecordingData();
            BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// While the left button is held, the hour under the pointer takes the mode of the checked
        /// toggle button, and its new state is stored in the table.
        /// </summary>
        private void EventRecording_MouseMove(object sender, MouseEventArgs e)
        {
            ucRecordingItem item = sender as ucRecordingItem;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (continousButton.IsChecked == true)
                {
                    item.RecordingUIstate = (int)UISTATE.Coninuous;
                }
                else if (eventButton.IsChecked == true)
                {
                    item.RecordingUIstate = (int)UISTATE.Event;
                }
                else if (noRecordingButton.IsChecked == true)
                {
                    item.RecordingUIstate = (int)UISTATE.No;
                }
                //값 수정
                SaveEventRecording(item);
            }

            // Runs on every mouse move over an hour item, whether or not the button is pressed, so
            // the counts and bandwidth are recomputed as the pointer moves.
            SaveEventRecordingData();
            BandwidthDataSetting((int)Streamming.NA);
        }

        /// <summary>
        /// Marks the press handled so it goes no further up the element tree; the state change
        /// itself happens in MouseMove and MouseUp.
        /// </summary>
        private void EventRecording_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Writes the item's state into the table at the hour given by its Tag, which must be one
        /// of the strings "1" to "24"; any other Tag stores nothing.
        /// </summary>
        private void SaveEventRecording(ucRecordingItem item)
        {
            for (int i = 1; i < (int)RECORDINGRANGE.TOTAL; i++)
            {
                if ((string)item.Tag == i.ToString())
                {
                    dbManager.RecordingUITable[i] = item.RecordingUIstate;
                }
            }

        }

        #endregion
        /// <summary>
        /// Counts the 24 hours by state and stores the three totals in dbManager. Example: 16
        /// continuous, 6 event and 2 no-recording hours give ContinueRecording 16, EventRecording 6
        /// and NoRecording 2. Hours holding any other value add to no total.
        /// </summary>
        private void SaveEventRecordingData()
        {
            int continueRecording = 0;
            int eventrecording = 0;
            int noRecording = 0;

            for (int i = 1; i < (int)RECORDINGRANGE.TOTAL; i++)
            {
                if (dbManager.RecordingUITable[i] == (int)UISTATE.Event)
                {
                    eventrecording = RecordingEventPlusRange(eventrecording);
                }
                else if (dbManager.RecordingUITable[i] == (int)UISTATE.No)
                {
                    noRecording = RecordingEventPlusRange(noRecording);
                }
                else if (dbManager.RecordingUITable[i] == (int)UISTATE.Coninuous)
                {
                    continueRecording = RecordingEventPlusRange(continueRecording);
                }
            }
            dbManager.ContinueRecording = continueRecording;
            dbManager.NoRecording = noRecording;
            dbManager.EventRecording = eventrecording;

        }

        /// <summary>
        /// Increments a count only while it lies between 0 and 23. A count can therefore reach 24
        /// but not exceed it, and a negative count is left unchanged.
        /// </summary>
        private int RecordingEventPlusRange(int recording)
        {
            if (recording >= (int)RECORDINGRANGE.ZERO && recording < (int)RECORDINGRANGE.MAX)
                return recording + 1;
            else return recording;
        }

        /// <summary>
        /// Applies translated text to every label and button; the stream labels append "01", "02"
        /// and "03" to the translated word.
        /// </summary>
        public void LocalizeSetting()
        {
            LangName.Text = MultilingualOperation.GetTransText("Name");
            LangEventfrequency.Text = MultilingualOperation.GetTransText("Recording Settings");
            LangSceneactivity.Text = MultilingualOperation.GetTransText("Scene Activity");
            LangStreamingpurpose.Text = MultilingualOperation.GetTransText("Streaming Purpose");
            LangVideocodec.Text = MultilingualOperation.GetTransText("Video Codec");
            LangResolution.Text = MultilingualOperation.GetTransText("Resolution");
            LangBitratecontrol.Text = MultilingualOperation.GetTransText("Bitrate control");

            LangFramerate.Text = MultilingualOperation.GetTransText("Framerate");
            // Translations longer than 12 characters get font size 10; shorter ones use 11.333.
            if (LangFramerate.Text.Length > 12) LangFramerate.FontSize = 10;
            else LangFramerate.FontSize = 11.333;

            LangCompression.Text = MultilingualOperation.GetTransText("Compression");
            LangBitrate.Text = MultilingualOperation.GetTransText("Bitrate");
            LangStreaming01.Text = MultilingualOperation.GetTransText("Streaming") + "01";
            LangStreaming02.Text = MultilingualOperation.GetTransText("Streaming") + "02";
            LangStreaming03.Text = MultilingualOperation.GetTransText("Streaming") + "03";

            // Each mode button shows the translated name of the mode it paints.
            eventButton.Content = MultilingualOperation.GetTransText("Event Recording");
            continousButton.Content = MultilingualOperation.GetTransText("Continuous");
            noRecordingButton.Content = MultilingualOperation.GetTransText("No Recording");
            TEXTEventFrequency.Text = MultilingualOperation.GetTransText("Event Frequency");
        }
        }
}
