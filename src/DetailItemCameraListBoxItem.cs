/*
 * Builds one row of a detail report list for a camera group: the constructor applies a style from
 * the given resource dictionary, forces its template to build, and looks up named TextBlocks in
 * that template. It then fills the caption cells with translated labels. SettingValue fills the
 * value cells from a BandwidthDBManager: bandwidths, scaled storage, recorded share of the day,
 * scene activity and three streams' settings. The constructor must run before SettingValue,
 * because the value fields are only resolved there.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BWcalculator
{
    public class DetailItemCameraListBoxItem : ListBoxItem
    {
        /// <summary>
        /// Value cells, three per setting for the 01 to 03 streams; SettingValue writes all of
        /// them.
        /// </summary>
        public TextBlock txtCamQty;
        public TextBlock txtLiveBW;
        public TextBlock txtRecordingBW;
        public TextBlock txtNWBW;
        public TextBlock txtTotalBW;
        public TextBlock txtStorage;
        public TextBlock txtEventPercent;
        public TextBlock txtVideoComplex;
        public TextBlock txtSelectStrm01;
        public TextBlock txtSelectStrm02;
        public TextBlock txtSelectStrm03;
        public TextBlock txtCodecStrm01;
        public TextBlock txtCodecStrm02;
        public TextBlock txtCodecStrm03;
        public TextBlock txtSelectResolutionStrm01;
        public TextBlock txtSelectResolutionStrm02;
        public TextBlock txtSelectResolutionStrm03;
        public TextBlock txtSelectFrameStrm01;
        public TextBlock txtSelectFrameStrm02;
        public TextBlock txtSelectFrameStrm03;
        public TextBlock txtSelectVideoComplexStrm01;
        public TextBlock txtSelectVideoComplexStrm02;
        public TextBlock txtSelectVideoComplexStrm03;
        public TextBlock txtCameraModel;
        public TextBlock txtSelectBitrateStrm01;
        public TextBlock txtSelectBitrateStrm02;
        public TextBlock txtSelectBitrateStrm03;
        public TextBlock txtBitrateValue01;
        public TextBlock txtBitrateValue02;
        public TextBlock txtBitrateValue03;

        /// <summary>
        /// Caption cells of the same template, filled by LocalizeSetting with translated labels
        /// when the item is built, and again only when LocalizeSetting is called again.
        /// </summary>
        public TextBlock qty;
        public TextBlock live;
        public TextBlock recording;
        public TextBlock NWtransfeing;
        public TextBlock Totalbandwidth;
        public TextBlock Storage;
        public TextBlock Event;
        public TextBlock SceneActivity;
        public TextBlock codec;
        public TextBlock resolution;
        public TextBlock bitrateControl;
        public TextBlock frameCount;
        public TextBlock Compression;
        public TextBlock streaming1;
        public TextBlock streaming2;
        public TextBlock streaming3;
        public TextBlock maximumbitrate;
        public TextBlock Streamingpurpose;

        /// <summary>
        /// The dictionary must hold a Style keyed sDetailReportListBoxItem whose template contains
        /// every name looked up below as a TextBlock; otherwise the field stays null and the first
        /// write to it throws NullReferenceException.
        /// </summary>
        public DetailItemCameraListBoxItem(ResourceDictionary Resources)
        {
            this.Style = Resources["sDetailReportListBoxItem"] as Style;
            // ApplyTemplate builds the visual tree now, before the item is shown, so that
            // Template.FindName can find the named parts; without it every lookup below returns
            // null.
            this.ApplyTemplate();

            txtCamQty = this.Template.FindName("txtCamQty", this) as TextBlock;
            txtLiveBW = this.Template.FindName("txtLiveBW", this) as TextBlock;
            txtRecordingBW = this.Template.FindName("txtRecordingBW", this) as TextBlock;
            txtNWBW = this.Template.FindName("txtNWBW", this) as TextBlock;
            txtTotalBW = this.Template.FindName("txtTotalBW", this) as TextBlock;
            txtStorage = this.Template.FindName("txtStorage", this) as TextBlock;
            txtEventPercent = this.Template.FindName("txtEventPercent", this) as TextBlock;
            txtVideoComplex = this.Template.FindName("txtVideoComplex", this) as TextBlock;
            txtSelectStrm01 = this.Template.FindName("txtSelectStrm01", this) as TextBlock;
            txtSelectStrm02 = this.Template.FindName("txtSelectStrm02", this) as TextBlock;
            txtSelectStrm03 = this.Template.FindName("txtSelectStrm03", this) as TextBlock;
            txtCodecStrm01 = this.Template.FindName("txtCodecStrm01", this) as TextBlock;
            txtCodecStrm02 = this.Template.FindName("txtCodecStrm02", this) as TextBlock;
            txtCodecStrm03 = this.Template.FindName("txtCodecStrm03", this) as TextBlock;
            txtSelectResolutionStrm01 = this.Template.FindName("txtSelectResolutionStrm01", this) as TextBlock;
            txtSelectResolutionStrm02 = this.Template.FindName("txtSelectResolutionStrm02", this) as TextBlock;
            txtSelectResolutionStrm03 = this.Template.FindName("txtSelectResolutionStrm03", this) as TextBlock;
            txtSelectFrameStrm01 = this.Template.FindName("txtSelectFrameStrm01", this) as TextBlock;
            txtSelectFrameStrm02 = this.Template.FindName("txtSelectFrameStrm02", this) as TextBlock;
            txtSelectFrameStrm03 = this.Template.FindName("txtSelectFrameStrm03", this) as TextBlock;
            txtSelectVideoComplexStrm01 = this.Template.FindName("txtSelectVideoComplexStrm01", this) as TextBlock;
            txtSelectVideoComplexStrm02 = this.Template.FindName("txtSelectVideoComplexStrm02", this) as TextBlock;
            txtSelectVideoComplexStrm03 = this.Template.FindName("txtSelectVideoComplexStrm03", this) as TextBlock;
            txtSelectBitrateStrm01 = this.Template.FindName("txtSelectBitrateStrm01", this) as TextBlock;
            txtSelectBitrateStrm02 = this.Template.FindName("txtSelectBitrateStrm02", this) as TextBlock;
            txtSelectBitrateStrm03 = this.Template.FindName("txtSelectBitrateStrm03", this) as TextBlock;
            txtBitrateValue01 = this.Template.FindName("txtBitrateValue01", this) as TextBlock;
            txtBitrateValue02 = this.Template.FindName("txtBitrateValue02", this) as TextBlock;
            txtBitrateValue03 = this.Template.FindName("txtBitrateValue03", this) as TextBlock;

            txtCameraModel = this.Template.FindName("txtCameraModel", this) as TextBlock;

            // Several template names differ from the field names (Qty, Frame, MaxBitrate,
            // TotalbandWidth), so a rename in the XAML must be matched here by its string.
            qty = this.Template.FindName("Qty", this) as TextBlock;
            live = this.Template.FindName("Live", this) as TextBlock;
            recording = this.Template.FindName("Recording", this) as TextBlock;
            NWtransfeing = this.Template.FindName("NWtransfeing", this) as TextBlock;
            Totalbandwidth = this.Template.FindName("TotalbandWidth", this) as TextBlock;
            Storage = this.Template.FindName("Storage", this) as TextBlock;
            Event = this.Template.FindName("Event", this) as TextBlock;
            SceneActivity = this.Template.FindName("SceneActivity", this) as TextBlock;
            Streamingpurpose = this.Template.FindName("Streamingpurpose", this) as TextBlock;
            codec = this.Template.FindName("Codec", this) as TextBlock;
            resolution = this.Template.FindName("Resolution", this) as TextBlock;
            bitrateControl = this.Template.FindName("BitrateControl", this) as TextBlock;
            frameCount = this.Template.FindName("Frame", this) as TextBlock;
            Compression = this.Template.FindName("Compression", this) as TextBlock;
            streaming1 = this.Template.FindName("Streaming1", this) as TextBlock;
            streaming2 = this.Template.FindName("Streaming2", this) as TextBlock;
            streaming3 = this.Template.FindName("Streaming3", this) as TextBlock;
            maximumbitrate = this.Template.FindName("MaxBitrate", this) as TextBlock;

            // Labels are set last because every caption field must already be resolved.
            LocalizeSetting();
        }

        /// <summary>
        /// Each caption is looked up under its English text, and where the loaded table has no
        /// entry that English key is shown as is.
        /// </summary>
        public void LocalizeSetting()
        {
            qty.Text = MultilingualOperation.GetTransText("Quantity");
            live.Text = MultilingualOperation.GetTransText("Live");
            recording.Text = MultilingualOperation.GetTransText("REC");
            NWtransfeing.Text = MultilingualOperation.GetTransText("N/W Transfering");
            Totalbandwidth.Text = MultilingualOperation.GetTransText("Total Bandwidth");
            Storage.Text = MultilingualOperation.GetTransText("Storage");
            Event.Text = MultilingualOperation.GetTransText("Event");
            SceneActivity.Text = MultilingualOperation.GetTransText("Scene Activity");
            codec.Text = MultilingualOperation.GetTransText("Video Codec");
            resolution.Text = MultilingualOperation.GetTransText("Resolution");
            bitrateControl.Text = MultilingualOperation.GetTransText("Bitrate control");
            frameCount.Text = MultilingualOperation.GetTransText("Framerate");
            Compression.Text = MultilingualOperation.GetTransText("Compression");
            // The stream number is appended after the lookup, so only the word Streaming is
            // translated, giving for example Streaming01.
            streaming1.Text = MultilingualOperation.GetTransText("Streaming")+"01";
            streaming2.Text = MultilingualOperation.GetTransText("Streaming")+"02";
            streaming3.Text = MultilingualOperation.GetTransText("Streaming")+"03";
            maximumbitrate.Text = MultilingualOperation.GetTransText("Bitrate");
            Streamingpurpose.Text = MultilingualOperation.GetTransText("Streaming Purpose");
        }

        /// <summary>
        /// Shows the recorded share of a day: continuous hours count at 100 percent, event hours at
        /// the event percentage, and the sum is divided by 24. Only the text before the first '%'
        /// of eventFrequency is parsed, so "30%" gives 30. float.Parse follows the current culture
        /// and throws if that text is not a number.
        /// </summary>
        public void SetEventFrequency(float continueRec, float eventRec, string eventFrequency)
        {
            string[] temp = eventFrequency.Split('%');

            // Example: continueRec 6, eventRec 12, "50%" gives (600 + 600) / 24 = 50, shown as
            // 50.00 % (Event Recording); continueRec 24 and eventRec 0 give exactly 100.
            float result = (continueRec * 100 + eventRec * float.Parse(temp[0])) / 24;

            // The comparisons are exact on a float, so only exactly 100 or 0 get the whole-number
            // form and the Continue or No Recording label. Any other result, such as 99.99, is
            // shown with two decimals as Event Recording. These suffixes are not translated.
            if (result == 100)
                txtEventPercent.Text = ((int)result).ToString() + " % (Continue Recording)";
            else if (result == 0)
                txtEventPercent.Text = ((int)result).ToString() + " % (No Recording)";
            else
                txtEventPercent.Text = result.ToString("N2") + " % (Event Recording)";
        }

        /// <summary>
        /// Copies one manager's values into the value cells. The texts are set once per call, so
        /// the row is a snapshot and shows later changes to the manager only if SettingValue is
        /// called again.
        /// </summary>
        public void SettingValue(BandwidthDBManager bandwidthDBManager)
        {
            txtCameraModel.Text = bandwidthDBManager.CameraName;

            float live = bandwidthDBManager.getliveBandwidth();
            float rec = bandwidthDBManager.getRecBandwidth();
            float network = bandwidthDBManager.getNetworkBandwidth();

            txtCamQty.Text = bandwidthDBManager.CameraNum.ToString();
            // N2 gives two decimals with the current culture's group separators, for example
            // 1234.5 becomes 1,234.50 Mbit/s.
            txtLiveBW.Text = live.ToString("N2") + " Mbit/s";
            txtRecordingBW.Text = rec.ToString("N2") + " Mbit/s";
            txtNWBW.Text = network.ToString("N2") + " Mbit/s";
            // The total is joined in its default string form, without the N2 rounding used for the
            // other three bandwidths.
            txtTotalBW.Text = bandwidthDBManager.getFullBandwidth() + " Mbit/s";

            float storageTemp = bandwidthDBManager.getStorageSize();
            string gbOrtb = "";
            // Scales by thousands and picks a suffix: 2,500,000 becomes 2.50 TB, 1,500 becomes
            // 1.50 GB, and a value of 1,000 or less is shown with two decimals and no suffix at
            // all.
            if (storageTemp > 1000000)
            {
                storageTemp /= 1000000;
                gbOrtb = " TB";
            }
            else if ( storageTemp > 1000)
            {
                storageTemp /= 1000;
                gbOrtb = " GB";
            }
            txtStorage.Text = storageTemp.ToString("N2") + gbOrtb;

            // Event is the percentage string, for example 30%, that SetEventFrequency parses.
            SetEventFrequency(bandwidthDBManager.ContinueRecording, bandwidthDBManager.EventRecording, bandwidthDBManager.Event);

            string sceneAc = "";
            // The checks are substring matches run in the order HIGH, MID, LOW, so the first one
            // found wins; if none is found, sceneAc stays empty.
            if (bandwidthDBManager.SceneActivity.Contains("HIGH"))
            {
                sceneAc = MultilingualOperation.GetTransText("HIGH");
            }
            else if (bandwidthDBManager.SceneActivity.Contains("MID"))
            {
                sceneAc = MultilingualOperation.GetTransText("MIDDLE");
            }
            else if (bandwidthDBManager.SceneActivity.Contains("LOW"))
            {
                sceneAc = MultilingualOperation.GetTransText("LOW");
            }

            // The already translated word goes through GetTransText a second time; when it is not
            // itself a key, it comes back unchanged.
            txtVideoComplex.Text = MultilingualOperation.GetTransText(sceneAc);

            string streamingOneText = "";
            string streamingTwoText = "";
            string streamingThreeText = "";

            // Live, Record and Network each hold the stream number, 1 to 3, used for that purpose,
            // and each appends its word to that stream's label in the order Live, Recording, N/W.
            // For example, Live=1, Record=1, Network=2 gives stream 1 "Live Recording " and stream
            // 2 "N/W". A number outside 1 to 3 adds its word to no stream, and a stream used for
            // nothing gets an empty label.
            if (bandwidthDBManager.Live == 1)
            {
                streamingOneText += "Live ";
            }
            if (bandwidthDBManager.Live == 2)
            {
                streamingTwoText += "Live ";
            }
            if (bandwidthDBManager.Live == 3)
            {
                streamingThreeText += "Live ";
            }

            if (bandwidthDBManager.Record == 1)
            {
                streamingOneText += "Recording ";
            }
            if (bandwidthDBManager.Record == 2)
            {
                streamingTwoText += "Recording ";
            }
            if (bandwidthDBManager.Record == 3)
            {
                streamingThreeText += "Recording ";
            }

            if (bandwidthDBManager.Network == 1)
            {
                streamingOneText += "N/W";
            }
            if (bandwidthDBManager.Network == 2)
            {
                streamingTwoText += "N/W";
            }
            if (bandwidthDBManager.Network == 3)
            {
                streamingThreeText += "N/W";
            }

            // Each stream's settings are copied as text straight from StreamingOne, StreamingTwo
            // and StreamingThree; the purpose words built above are not translated.
            txtSelectStrm01.Text = streamingOneText;
            txtCodecStrm01.Text = bandwidthDBManager.StreamingOne.Codec;
            txtSelectResolutionStrm01.Text = bandwidthDBManager.StreamingOne.Resolution;
            txtSelectVideoComplexStrm01.Text = bandwidthDBManager.StreamingOne.Compression;
            txtSelectFrameStrm01.Text = bandwidthDBManager.StreamingOne.Framerate;
            txtSelectBitrateStrm01.Text = bandwidthDBManager.StreamingOne.Control;
            txtBitrateValue01.Text = bandwidthDBManager.StreamingOne.Bitrate;

            txtSelectStrm02.Text = streamingTwoText;
            txtCodecStrm02.Text = bandwidthDBManager.StreamingTwo.Codec;
            txtSelectResolutionStrm02.Text = bandwidthDBManager.StreamingTwo.Resolution;
            txtSelectVideoComplexStrm02.Text = bandwidthDBManager.StreamingTwo.Compression;
            txtSelectFrameStrm02.Text = bandwidthDBManager.StreamingTwo.Framerate;
            txtSelectBitrateStrm02.Text = bandwidthDBManager.StreamingTwo.Control;
            txtBitrateValue02.Text = bandwidthDBManager.StreamingTwo.Bitrate;

            txtSelectStrm03.Text = streamingThreeText;
            txtCodecStrm03.Text = bandwidthDBManager.StreamingThree.Codec;
            txtSelectResolutionStrm03.Text = bandwidthDBManager.StreamingThree.Resolution;
            txtSelectVideoComplexStrm03.Text = bandwidthDBManager.StreamingThree.Compression;
            txtSelectFrameStrm03.Text = bandwidthDBManager.StreamingThree.Framerate;
            txtSelectBitrateStrm03.Text = bandwidthDBManager.StreamingThree.Control;
            txtBitrateValue03.Text = bandwidthDBManager.StreamingThree.Bitrate;
        }
    }
}
