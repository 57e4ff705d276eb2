/*
 * Holds one project: the camera models to pick from, the cameras listed, and the totals and
 * equipment counts worked out from them. Device 0 of ListInstance backs the model panel and is
 * reset whenever a model is chosen; Add Camera lists it under the next index with its own row and
 * ucCameraInfo editor. Editing a row's quantity or the recording duration updates the matching
 * device and row. Each of these changes ends in TotalCameraData, which adds up every device but
 * device 0. It uses the chosen NVR model, the RAID type and the Max limits that the setting
 * dialogs change through the setting methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BWcalculator
{
    /// <summary>
    /// ucContents.xaml에 대한 상호 작용 논리
    /// One project: the camera list, its totals and the equipment it needs.
    /// </summary>
    public partial class ucContents : UserControl
    {
        /// <summary>
        /// Device 0 is the camera being prepared and has no row. Row n - 1 shows device n.
        /// </summary>
        public BandwidthDBManagerList ListInstance = new BandwidthDBManagerList();

        // The defaults are the "Max" labels of the setting dialogs.
        public int MaxChannelForCamera = 72;
        /// <summary>
        /// Set by settingMediaGatewayForNVR: the number of NVRs one media gateway takes.
        /// </summary>
        public int MaxForNVR = 36;
        /// <summary>
        /// Set by settingMediaGatewayForNVR: the camera channels one media gateway takes when they
        /// come through NVRs.
        /// </summary>
        public int MaxChannelForNVR = 288;
        /// <summary>
        /// Set by settingSystemManager: the media gateways one system manager takes.
        /// </summary>
        public int MaxMediaGatewayForSystemManager = 4;

        // NVR models in the order of comboBoxNVRmodel, with their channels and recording bandwidth
        // in Mbit/s.
        private readonly string[] NVRModels = { "SRN-4000", "SRN-1000" };
        /// <summary>
        /// Both arrays are indexed by comboBoxNVRmodel.SelectedIndex, so they must stay in step
        /// with NVRModels, which fills that combo box.
        /// </summary>
        private readonly int[] NVRChannels = { 64, 64 };
        private readonly float[] NVRRecordingBandwidth = { 400, 200 };

        // One HDD holds 4 TB, counted in MB like the storage sizes.
        private const float HDDSize = 4000000;

        /// <summary>
        /// Bound to device 0; choosing a model resets it to that model's defaults.
        /// </summary>
        private ucCameraInfo newCameraInfo;

        public ucContents()
        {
            InitializeComponent();

            // Device 0 has to exist before anything reads GetDevice(0): the spin control below, a
            // model selection or Add Camera.
            ListInstance.AddDevice(new BandwidthDBManager());
            newCameraInfo = new ucCameraInfo();
            newCameraInfo.SetUcContents(this);

            // The model list box is filled only after device 0 and newCameraInfo exist, because
            // choosing a model writes into both.
            LoadModelList();

            foreach (string model in NVRModels)
                comboBoxNVRmodel.Items.Add(model);
            // TotalCameraData indexes the NVR arrays with this selection, so it must not be left
            // at -1.
            comboBoxNVRmodel.SelectedIndex = 0;
            RaidTypeComboBox.SelectedIndex = 0;

            recDurSpinControl.NumValue = ListInstance.GetDevice(0).RecordableDuration;
            // The handler is attached only after the start value has been written.
            recDurSpinControl.txtSpinValue.TextChanged += recDurSpinControl_TextChanged;

            // SetLanguage relabels newCameraInfo, so it runs last.
            SetLanguage(MultilingualOperation.Language);
        }

        /// <summary>
        /// readTblModel opens its own connection, so it runs before BeginDB.
        /// </summary>
        private void LoadModelList()
        {
            List<string> modelList = new List<string>();
            BandwidthCalcDB.Instance.DBModelList = BandwidthCalcDB.Instance.readTblModel();
            // BeginDB and EndDB bracket SelectModelTable, which fills modelList in place.
            BandwidthCalcDB.Instance.BeginDB();
            BandwidthCalcDB.Instance.SelectModelTable(modelList);
            BandwidthCalcDB.Instance.EndDB();

            foreach (string model in modelList)
                modelListBox.Items.Add(model);
        }

        private void modelListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string model = modelListBox.SelectedItem as string;
            btnAddCamera.IsEnabled = model != null;
            if (model == null)
                return;
            // Clearing the camera selection makes its handler return early, so the two lists do
            // not keep clearing each other.
            cameraInfoListBox.SelectedIndex = -1;

            BandwidthDBManager device = ListInstance.GetDevice(0);
            device.CameraName = model;
            // getModeltype maps the shown name to its type key. Per ModelListTests, an unlisted
            // name falls back to "7001".
            device.CameraType = BandwidthCalcDB.Instance.getModeltype(model);
            device.SceneActivity = newCameraInfo.conboBoxVideoComplex.SelectedItem.ToString();
            // Live, recording and network transfer all start on stream 1 with VBR.
            device.Live = (int)ucCameraInfo.Streamming._01;
            device.Record = (int)ucCameraInfo.Streamming._01;
            device.Network = (int)ucCameraInfo.Streamming._01;
            device.StreamingOne.Control = "VBR";
            // setFullBandwidth adds all three profiles, so the unused ones must hold nothing.
            device.StreamingTwo.InitBandWidthDBDevice();
            device.StreamingThree.InitBandWidthDBDevice();

            // ComboBoxDefaultSettingControl turns the control's events back on.
            newCameraInfo.SetStreammingEventDisabledControl();
            newCameraInfo.ControlEventDisabled();
            newCameraInfo.ComboBoxItemSetting((int)ucCameraInfo.Streamming._01, true, true, true);
            newCameraInfo.ComboBoxDefaultSettingControl();
            // Once the combos hold their defaults, stream 1's bandwidth data is set again for the
            // chosen model.
            newCameraInfo.BandwidthDataSetting((int)ucCameraInfo.Streamming._01);

            // The panel now edits device 0, not a listed camera.
            cameraInfoPanel.Content = newCameraInfo;
        }

        /// <summary>
        /// Lists a copy of device 0 as camera n, with its own row and its own ucCameraInfo.
        /// </summary>
        private void btnAddCamera_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();

            BandwidthDBManager device = ListInstance.GetDevice(0);
            // The count includes device 0, so the new camera gets index n. Example: device 0 plus
            // two cameras gives n = 3, shown in row 2.
            int n = ListInstance.GetDeviceList().Count;
            // The copy keeps index n; device 0 goes back to 0, which the totals and the report
            // leave out.
            device.ListIndex = n;
            ListInstance.AddDevice(device);
            device.ListIndex = 0;

            ItemCameraListBoxItem item = new ItemCameraListBoxItem(this.Resources);
            cameraInfoListBox.Items.Add(item);

            ucCameraInfo cameraInfo = new ucCameraInfo();
            // _ItemIdx ties this editor to device n.
            cameraInfo._ItemIdx = n;
            cameraInfo.InitControl(this);
            // The row's Tag carries the editor. Selecting the row shows it, and SetLanguage
            // relabels it.
            item.Tag = cameraInfo;

            // The row is filled from the stored device n rather than from device 0, which is reset
            // on the next model choice.
            item.BandwidthSettingValue(ListInstance.GetDevice(n));
            item.txtCameraNUM.TextChanged += txtCameraNUM_TextChanged;
            TotalCameraData();
        }

        private void cameraInfoListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ItemCameraListBoxItem item = cameraInfoListBox.SelectedItem as ItemCameraListBoxItem;
            if (item == null)
                return;
            modelListBox.SelectedIndex = -1;
            cameraInfoPanel.Content = item.Tag;
        }

        private void txtCameraNUM_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The sender is the quantity box inside a row's template. Its TemplatedParent is the
            // row itself.
            TextBox txtBox = sender as TextBox;
            ItemCameraListBoxItem item = txtBox.TemplatedParent as ItemCameraListBoxItem;
            int cameraNum;
            // Text that is empty or not a number leaves CameraNum and the totals as they were.
            if (!int.TryParse(txtBox.Text, out cameraNum))
                return;

            // Row position + 1 gives the device index, because device 0 has no row. Example: the
            // first row edits device 1.
            BandwidthDBManager device = ListInstance.GetDevice(cameraInfoListBox.Items.IndexOf(item) + 1);
            device.CameraNum = cameraNum;
            item.BandwidthSettingValue(device);
            TotalCameraData();
        }

        /// <summary>
        /// The duration in days goes to every device, device 0 included, so cameras added later
        /// keep it.
        /// </summary>
        private void recDurSpinControl_TextChanged(object sender, TextChangedEventArgs e)
        {
            foreach (BandwidthDBManager device in ListInstance.GetDeviceList())
                device.RecordableDuration = recDurSpinControl.numValue;
            // Device 0 has no row to refresh, so its storage is recomputed directly. The listed
            // devices are refreshed through their rows below.
            ListInstance.GetDevice(0).setStorage();

            for (int i = 0; i < cameraInfoListBox.Items.Count; i++)
                (cameraInfoListBox.Items[i] as ItemCameraListBoxItem).StorageSetting(ListInstance.GetDevice(i + 1));
            TotalCameraData();
        }

        private void Setting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change of NVR model or RAID type only needs the totals redone.
            TotalCameraData();
        }

        private static int CountFor(double total, double perUnit)
        {
            // Rounds up, so any remainder needs one more unit. Example: 65 cameras on 64 channels
            // gives 2, and 0 gives 0.
            return (int)Math.Ceiling(total / perUnit);
        }

        /// <summary>
        /// Totals the listed cameras and works out the NVRs, HDDs, media gateways and system
        /// managers they need. Every figure is 0 with no camera.
        /// </summary>
        public void TotalCameraData()
        {
            int cameraNum = 0;
            float fullBandwidth = 0;
            float recBandwidth = 0;
            float storageSize = 0;

            foreach (BandwidthDBManager device in ListInstance.GetDeviceList())
            {
                // ListIndex 0 marks device 0, the unlisted camera being prepared.
                if (device.ListIndex != 0)
                {
                    cameraNum += device.CameraNum;
                    fullBandwidth += device.getFullBandwidth();
                    recBandwidth += device.getRecBandwidth();
                    storageSize += device.getStorageSize();
                }
            }

            // An NVR is limited both by its channels and by the bandwidth it can record.
            int nvr = comboBoxNVRmodel.SelectedIndex;
            // Example: 40 cameras at 450 Mbit/s on SRN-4000 need 1 NVR by channels (64) but 2 by
            // bandwidth (ceil 1.125). So 2 NVRs.
            int nvrNum = Math.Max(CountFor(cameraNum, NVRChannels[nvr]), CountFor(recBandwidth, NVRRecordingBandwidth[nvr]));

            // RAID 5 spends one HDD of each NVR on parity, RAID 6 two.
            int hddNum = CountFor(storageSize, HDDSize);
            // Example: 10,000,000 MB needs 3 HDDs; RAID 5 across 2 NVRs makes it 5. Any other RAID
            // entry adds nothing.
            if (RaidTypeComboBox.SelectedItem as string == "RAID 5")
                hddNum += nvrNum;
            else if (RaidTypeComboBox.SelectedItem as string == "RAID 6")
                hddNum += nvrNum * 2;

            // Live streams come from the cameras, recorded ones through the NVRs.
            int mediaGatewayNum = Math.Max(CountFor(cameraNum, MaxChannelForCamera),
                Math.Max(CountFor(nvrNum, MaxForNVR), CountFor(cameraNum, MaxChannelForNVR)));
            // Example with the default limits 72, 36 and 288: 100 cameras on 2 NVRs need max(2, 1,
            // 1) = 2 gateways, and ceil(2 / 4) = 1 system manager.
            int systemManagerNum = CountFor(mediaGatewayNum, MaxMediaGatewayForSystemManager);

            totalNum.Text = cameraNum.ToString();
            totalBW.Text = fullBandwidth.ToString("N2") + " Mbit/s";
            totalStorage.Text = ItemCameraListBoxItem.StorageText(storageSize);
            // txtTotalHDDQty receives the NVR count, and txtEsataNUM receives the HDD count.
            txtTotalHDDQty.Text = nvrNum.ToString();
            txtEsataNUM.Text = hddNum.ToString();
            txtMG.Text = mediaGatewayNum.ToString();
            txtSM.Text = systemManagerNum.ToString();
        }

        /// <summary>
        /// The setting dialogs call these three methods, and each one recomputes the totals at
        /// once.
        /// </summary>
        public void settingMediaGatewayForCamera(int cameras)
        {
            MaxChannelForCamera = cameras;
            TotalCameraData();
        }

        public void settingMediaGatewayForNVR(int cameras, int nvrs)
        {
            MaxChannelForNVR = cameras;
            MaxForNVR = nvrs;
            TotalCameraData();
        }

        public void settingSystemManager(int gateways)
        {
            MaxMediaGatewayForSystemManager = gateways;
            TotalCameraData();
        }

        private void ShowOwnedDialog(Window dialog)
        {
            // With the main window as Owner, the dialog stays above it. ShowDialog blocks until
            // the dialog closes.
            dialog.Owner = Window.GetWindow(this);
            dialog.ShowDialog();
        }

        private void btnSystemManager_Click(object sender, RoutedEventArgs e)
        {
            ShowOwnedDialog(new SystemManagerSetting(this));
        }

        private void btnMediaGatewayCamera_Click(object sender, RoutedEventArgs e)
        {
            ShowOwnedDialog(new MediaGatewaySettingForCamera(this));
        }

        private void btnMediaGatewayNVR_Click(object sender, RoutedEventArgs e)
        {
            ShowOwnedDialog(new MediaGatewaySettingForNVR(this));
        }

        private void btnDetailReport_Click(object sender, RoutedEventArgs e)
        {
            DetailReport report = new DetailReport();
            // SetInfo receives this control so the report can read the project before it is shown.
            report.SetInfo(this);
            ShowOwnedDialog(report);
        }

        private void btnPCRecommendation_Click(object sender, RoutedEventArgs e)
        {
            PCrecommendation recommendation = new PCrecommendation();
            recommendation.SetInfo();
            ShowOwnedDialog(recommendation);
        }

        private void btnRaidHelp_Click(object sender, RoutedEventArgs e)
        {
            RaidHelper raidHelper = new RaidHelper();
            // Only RAID 5 switches the helper's content; every other choice shows its default.
            if (RaidTypeComboBox.SelectedItem as string == "RAID 5")
                raidHelper.setRaid5();
            ShowOwnedDialog(raidHelper);
        }

        /// <summary>
        /// The language is already loaded; this relabels the page and every camera control on it.
        /// </summary>
        public void SetLanguage(string language)
        {
            LangCameraModel.Text = MultilingualOperation.GetTransText("Camera Model");
            btnAddCamera.Content = MultilingualOperation.GetTransText("Add Camera");
            LangNVRModel.Text = MultilingualOperation.GetTransText("Selected NVR");
            LangRaid.Text = MultilingualOperation.GetTransText("RAID");
            btnRaidHelp.Content = MultilingualOperation.GetTransText("RAID help");
            LangRecDuration.Text = MultilingualOperation.GetTransText("REC Duration");
            LangDays.Text = MultilingualOperation.GetTransText("days");
            btnSystemManager.Content = MultilingualOperation.GetTransText("System Manager");
            btnMediaGatewayCamera.Content = MultilingualOperation.GetTransText("Media Gateway (Camera)");
            btnMediaGatewayNVR.Content = MultilingualOperation.GetTransText("Media Gateway (NVR)");
            btnDetailReport.Content = MultilingualOperation.GetTransText("Project Detailed Report");
            btnPCRecommendation.Content = MultilingualOperation.GetTransText("PC RECOMMENDATION");

            LangHeaderModel.Text = MultilingualOperation.GetTransText("Camera Model");
            LangHeaderQty.Text = MultilingualOperation.GetTransText("Quantity");
            LangHeaderLive.Text = MultilingualOperation.GetTransText("Live");
            LangHeaderREC.Text = MultilingualOperation.GetTransText("REC");
            LangHeaderNW.Text = MultilingualOperation.GetTransText("N/W Transfering");
            LangHeaderTotal.Text = MultilingualOperation.GetTransText("Total Bandwidth");
            LangHeaderStorage.Text = MultilingualOperation.GetTransText("Storage");

            LangTotalCamera.Text = MultilingualOperation.GetTransText("Total Camera Qty");
            LangTotalBandwidth.Text = MultilingualOperation.GetTransText("Total Bandwidth");
            LangTotalStorage.Text = MultilingualOperation.GetTransText("Total Storage");
            LangTotalNVR.Text = MultilingualOperation.GetTransText("Total NVR Quantity");
            LangTotalHDD.Text = MultilingualOperation.GetTransText("Total HDD Quantity");
            LangMediaGateway.Text = MultilingualOperation.GetTransText("Media Gateway");
            LangSystemManager.Text = MultilingualOperation.GetTransText("System Manager");

            // The editors held in row Tags are not inside the panel, so each one is relabelled
            // directly along with newCameraInfo.
            newCameraInfo.LocalizeSetting();
            foreach (ItemCameraListBoxItem item in cameraInfoListBox.Items)
                (item.Tag as ucCameraInfo).LocalizeSetting();
        }
    }
}
