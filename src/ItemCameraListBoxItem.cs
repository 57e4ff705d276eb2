/*
 * A WPF list item that shows one camera entry's bandwidth and storage figures. It takes its look
 * from a named style and fills text fields found in that style's template. The text is formatted
 * from a BandwidthDBManager's scaled totals, and storage is rendered with an MB, GB or TB suffix.
 */
using System.Windows.Controls;
using System.Windows;

namespace BWcalculator
{
    public class ItemCameraListBoxItem : ListBoxItem
    {
        public TextBlock txtCameraModel;
        public TextBox txtCameraNUM;
        public TextBlock txtLiveBandwidth;
        public TextBlock txtRecordingBandwidth;
        public TextBlock txtNetworkBandwidth;
        public TextBlock txtTotalBandwidth;
        public TextBlock txtStorage;

        //tem 관리
        public int dbIdxCount = 0;        //데이터베이스 전체 개수 확인용
        public int currentCamItemIdx = 0; //데이터베이스 리스트 중 특정 카메라 인덱스 확인용

        /// <summary>
        /// Mirrors the entry's RecordableDuration as of the last BandwidthSettingValue call.
        /// </summary>
        public int recordDur = 0;

        /// <summary>
        /// ApplyTemplate has to run before FindName so the template's named parts exist. A missing
        /// name or a wrong element type leaves the field null, and the setter methods would then
        /// throw.
        /// </summary>
        public ItemCameraListBoxItem(ResourceDictionary Resources)
        {
            this.Style = Resources["sListBoxItemCamera"] as Style;
            this.ApplyTemplate();
            txtCameraModel = this.Template.FindName("txtCameraModel", this) as TextBlock;
            txtCameraNUM = this.Template.FindName("txtCameraNUM", this) as TextBox;
            txtLiveBandwidth = this.Template.FindName("txtLiveBandwidth", this) as TextBlock;
            txtRecordingBandwidth = this.Template.FindName("txtRecordingBandwidth", this) as TextBlock;
            txtNetworkBandwidth = this.Template.FindName("txtNetworkBandwidth", this) as TextBlock;
            txtTotalBandwidth = this.Template.FindName("txtTotalBandwidth", this) as TextBlock;
            txtStorage = this.Template.FindName("txtStorage", this) as TextBlock;
        }

        /// <summary>
        /// Shows the stored values without recalculating; setStreaming, setStorage and
        /// setFullBandwidth on the entry must run first for current figures. Each figure is already
        /// multiplied by CameraNum.
        /// </summary>
        public void BandwidthSettingValue(BandwidthDBManager bandwidthDBManager)
        {            
            txtCameraModel.Text = bandwidthDBManager.CameraName;
            recordDur = bandwidthDBManager.RecordableDuration;

            string TxtLiveBandwdth = bandwidthDBManager.getliveBandwidth().ToString("N2");
            string TxtRecordingBandwdth = bandwidthDBManager.getRecBandwidth().ToString("N2");
            string TxtNetworkdBandwdth = bandwidthDBManager.getNetworkBandwidth().ToString("N2");
            string TxtFullBandwdth = bandwidthDBManager.getFullBandwidth().ToString("N2");

            float StorageSize = bandwidthDBManager.getStorageSize();

            if (TxtLiveBandwdth == " " || TxtLiveBandwdth == "")
                TxtLiveBandwdth = "0.0";
            if (TxtRecordingBandwdth == " " || TxtRecordingBandwdth == "")
                TxtRecordingBandwdth = "0.0";
            if (TxtNetworkdBandwdth == " " || TxtNetworkdBandwdth == "")
                TxtNetworkdBandwdth = "0.0";
            if (TxtFullBandwdth == " " || TxtFullBandwdth == "")
                TxtFullBandwdth = "0.0";

            txtCameraNUM.Text = bandwidthDBManager.CameraNum.ToString();
            txtLiveBandwidth.Text = TxtLiveBandwdth + " Mbit/s";
            txtRecordingBandwidth.Text = TxtRecordingBandwdth + " Mbit/s";
            txtNetworkBandwidth.Text = TxtNetworkdBandwdth + " Mbit/s";
            txtTotalBandwidth.Text = TxtFullBandwdth + " Mbit/s";

            txtStorage.Text = StorageText(StorageSize);
        }

        /// <summary>
        /// Recalculates storage on the entry itself before display, so the entry's StorageSize
        /// changes as a side effect.
        /// </summary>
        public void StorageSetting(BandwidthDBManager bandwidthDBManager)
        {
            bandwidthDBManager.setStorage();

            txtStorage.Text = StorageText(bandwidthDBManager.getStorageSize());
        }

        /// <summary>
        /// Treats the input as megabytes with decimal steps: 302400 gives "302.40 GB" and 2500000
        /// gives "2.50 TB". Exactly 1000 is not over the limit, so it stays "1,000.00 MB"; N2 adds
        /// group separators by culture.
        /// </summary>
        public static string StorageText(float StorageSize)
        {
            string strStorage = "";

            if (StorageSize > 1000000)
            {
                StorageSize = StorageSize / 1000000;
                strStorage = " TB";
            }
            else if (StorageSize > 1000)
            {
                StorageSize = StorageSize / 1000;
                strStorage = " GB";
            }
            else
            {
                strStorage = " MB";
            }

            return StorageSize.ToString("N2") + strStorage;
        }

    }
}
