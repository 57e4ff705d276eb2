/*
 * Shows one of three recording indicators and cycles through them on mouse clicks. Setting
 * RecordingUIstate stores the value and makes exactly one indicator visible, and each handler only
 * sets that property, giving continuous, then event, then no, then continuous again.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace BWcalculator
{
    /// <summary>
    /// UserControl that represents a recording state
    /// </summary>
    public partial class ucRecordingItem : UserControl
    {
        /// <summary>
        /// Plain stored value, independent of the displayed state; no code here reads or changes
        /// it.
        /// </summary>
        private int recordingData;
        /// <summary>
        /// Recording state value
        /// </summary>
        public int RecordingData
        {
            get { return recordingData; }
            set { recordingData = value; }
        }

        // 0 = continuous, 1 = event, 2 = no
        private enum UISTATE { Coninuous, Event, No };

        private int recordingUIstate;
        /// <summary>
        /// Display the recording state
        /// </summary>
        public int RecordingUIstate
        {
            get  { return recordingUIstate;  }
            set
            {
                // The raw value is kept before mapping, so out-of-range input such as 7 reads back
                // as 7 while displaying as No.
                recordingUIstate = value;
                if (recordingUIstate == (int)UISTATE.Coninuous)
                {
                    // Hidden, unlike Collapsed, keeps the hidden indicators' space reserved, so
                    // the control's size stays the same in every state.
                    this.NoRecording.Visibility = System.Windows.Visibility.Hidden;
                    this.EventRecording.Visibility = System.Windows.Visibility.Hidden;
                    this.ContinuousRecording.Visibility = System.Windows.Visibility.Visible;
                }
                else if (recordingUIstate == (int)UISTATE.Event)
                {
                    this.NoRecording.Visibility = System.Windows.Visibility.Hidden;
                    this.EventRecording.Visibility = System.Windows.Visibility.Visible;
                    this.ContinuousRecording.Visibility = System.Windows.Visibility.Hidden;
                }
                else // No
                {
                    this.NoRecording.Visibility = System.Windows.Visibility.Visible;
                    this.EventRecording.Visibility = System.Windows.Visibility.Hidden;
                    this.ContinuousRecording.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ucRecordingItem()
        {
            // Must run before RecordingUIstate is set, because the setter uses the elements this
            // creates.
            InitializeComponent();
        }

        private void UserControl_ContinueMouseDown(object sender, MouseButtonEventArgs e)
        {
            // For example, state 0 becomes 1 here.
            this.RecordingUIstate = (int)UISTATE.Event;
        }

        private void UserControl_EventMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.RecordingUIstate = (int)UISTATE.No;
        }

        private void UserControl_NoMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.RecordingUIstate = (int)UISTATE.Coninuous;
        }
    }
}
