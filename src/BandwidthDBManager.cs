/*
 * Holds one camera entry's settings and turns them into bandwidth and storage figures. Three
 * BandWidthDBDevice objects hold candidate stream bandwidths. The Live, Record and Network
 * selectors choose among them. setStreaming copies the chosen values into the per-camera fields,
 * and setStorage then derives storage from the recording bandwidth. The get methods scale each
 * per-camera figure by CameraNum. TabBandwidthDBManager groups entries under a header, and
 * BandwidthDBManagerList keeps copies of entries in an index-addressed list.
 */
using System;
using System.Collections.Generic;

namespace BWcalculator
{
    public class BandwidthDBManager
    {
        /// <summary>
        /// Sizes RecordingUITable in both constructors; the copy constructor reads exactly this
        /// many entries from the source table.
        /// </summary>
        public const int EVENTRECORDINGITEM = 25;

        #region Setting Value
        /********************************************
         * Camera Setting Value
         ********************************************/
        public string CameraName { get; set; }                //기종 이름
        public string SubName { get; set; }
        public string CameraType { get; set; }
        public string SceneActivity { get; set; }            //SCENE 활동성
        public string Event { get; set; }                    //EVENT 발생비율
        public int ListIndex { get; set; }                   //List Index

        /// <summary>
        /// Live, Record and Network are selectors: in setStreaming, 1, 2 and 3 pick StreamingOne,
        /// StreamingTwo and StreamingThree, and any other value, including the default 0, gives a
        /// bandwidth of 0.
        /// </summary>
        public int Live { get; set; }                        //LIVE Streaming 설정 값
        public int Record { get; set;}                        //Recording Streaming 설정 값
        public int Network { get; set; }                        //Network Streaming 설정 값
        public int NoRecording { get; set; }                    //Recoding Mode 조회/무
        public int EventRecording { get; set; }                //이벤트 Recording 시간
        public int ContinueRecording { get; set; }            //지속 Recording 시간
        public int CameraNum { get; set; }                    //카메라 대수
        public int RecordableDuration { get; set; }            //녹화시간

        /// <summary>
        /// Public field, so it can be replaced by an array of another length; the copy constructor
        /// still assumes EVENTRECORDINGITEM entries.
        /// </summary>
        public int[] RecordingUITable;    // UI 데이터 테이블

        /// <summary>
        /// These four bandwidth fields and StorageSize hold values for a single camera; the
        /// matching get methods return them multiplied by CameraNum.
        /// </summary>
        public float LiveBandwidth { get; set; }            //Live 설정 Streaming의 대역폭
        public float RecordBandwidth { get; set; }            //Recording 설정 Streaming의 대역폭
        public float NetworkBandwidth { get; set; }            //Network 설정 Streaming의 대역폭
        public float StorageSize { get; set; }                //Storage 소모량
        public float FullBandwidth { get; set; }            //Full Bandwidth

        #endregion

        public BandWidthDBDevice StreamingOne; //Streaming 설정 1
        public BandWidthDBDevice StreamingTwo; //Streaming 설정 2
        public BandWidthDBDevice StreamingThree; //Streaming 설정 3

        /// <summary>
        /// Defaults: CameraNum 1 makes the get methods return the per-camera figures unchanged, and
        /// ContinueRecording 24 with EventRecording 0 gives setStorage an hour factor of 24/24 = 1.
        /// </summary>
        public BandwidthDBManager()
        {
            CameraName = "";
            SubName = "";
            CameraType = "";
            SceneActivity = "HIGH";
            Event = "20%";
            ListIndex = 0;

            Live = 0;
            Record = 0;
            Network = 0;
            CameraNum = 1;
            RecordingUITable = new int[EVENTRECORDINGITEM];
            for (int i = 0;i < EVENTRECORDINGITEM; i++)
                RecordingUITable[i] = 0;

            NoRecording = 0;
            ContinueRecording = 24;
            EventRecording = 0;
            RecordableDuration = 7;

            LiveBandwidth = 0;
            RecordBandwidth = 0;
            NetworkBandwidth = 0;
            StorageSize = 0;
            FullBandwidth = 0;

            StreamingOne = new BandWidthDBDevice();
            StreamingTwo = new BandWidthDBDevice();
            StreamingThree = new BandWidthDBDevice();
        }

        /// <summary>
        /// Builds a new table and new BandWidthDBDevice objects from the source's, so writing to
        /// this copy's table leaves the source's untouched. A source table shorter than
        /// EVENTRECORDINGITEM throws IndexOutOfRangeException.
        /// </summary>
        public BandwidthDBManager(BandwidthDBManager device)
        {
            this.CameraName            = device.CameraName;
            this.SubName               = device.SubName;
            this.CameraType            = device.CameraType;
            this.SceneActivity         = device.SceneActivity;
            this.Event                 = device.Event;
            this.ListIndex             = device.ListIndex;
            this.Live                  = device.Live;
            this.Record                = device.Record;
            this.Network               = device.Network;
            this.CameraNum             = device.CameraNum;
            this.RecordingUITable = new int[EVENTRECORDINGITEM];
            for (int i = 0; i < EVENTRECORDINGITEM; i++)
                this.RecordingUITable[i] = device.RecordingUITable[i];
            this.NoRecording           = device.NoRecording;
            this.ContinueRecording     = device.ContinueRecording;
            this.EventRecording        = device.EventRecording;
            this.RecordableDuration    = device.RecordableDuration;
            this.LiveBandwidth         = device.LiveBandwidth;
            this.RecordBandwidth       = device.RecordBandwidth;
            this.NetworkBandwidth      = device.NetworkBandwidth;
            this.StorageSize           = device.StorageSize;
            this.FullBandwidth         = device.FullBandwidth;

            this.StreamingOne = new BandWidthDBDevice(device.StreamingOne);
            this.StreamingTwo = new BandWidthDBDevice(device.StreamingTwo);
            this.StreamingThree = new BandWidthDBDevice(device.StreamingThree);
        }

        #region Set Count
        /// <summary>
        /// Adds one on every call, with no upper bound and no reset in this class.
        /// </summary>
        public void setListIndex()
        {
            ++ListIndex;
        }
        public int getListIndex()
        {
            return ListIndex;
        }
        #endregion
        
        public string getCameraType()
        {
            return CameraType;
        }

        public void setLiveBandwidth(float _bandwidth)
        {
            LiveBandwidth = _bandwidth;
        }
        public void setNetworkBandwidth(float _bandwidth)
        {
            NetworkBandwidth = _bandwidth;
        }
        public void setRecBandwidth(float _bandwidth)
        {
            RecordBandwidth = _bandwidth;
        }

        /// <summary>
        /// Must run after the three devices' Bandwidth values are set and before setStorage, which
        /// reads the RecordBandwidth written here.
        /// </summary>
        public void setStreaming()
        {
            if (Live == 1)
                setLiveBandwidth(StreamingOne.Bandwidth);
            else if (Live == 2)
                setLiveBandwidth(StreamingTwo.Bandwidth);
            else if (Live == 3)
                setLiveBandwidth(StreamingThree.Bandwidth);
            else
                LiveBandwidth = 0.0f;

            if (Record == 1)
                setRecBandwidth(StreamingOne.Bandwidth);
            else if (Record == 2)
                setRecBandwidth(StreamingTwo.Bandwidth);
            else if (Record == 3)
                setRecBandwidth(StreamingThree.Bandwidth);
            else
                RecordBandwidth = 0.0f;

            if (Network == 1)
                setNetworkBandwidth(StreamingOne.Bandwidth);
            else if (Network == 2)
                setNetworkBandwidth(StreamingTwo.Bandwidth);
            else if (Network == 3)
                setNetworkBandwidth(StreamingThree.Bandwidth);
            else
                NetworkBandwidth = 0.0f;
        }

        /// <summary>
        /// Reads the number before the first '%': "20%" splits into "20" and "", giving 20 / 100 =
        /// 0.2; an empty Event also gives 0.2. Text that float.Parse cannot read throws
        /// FormatException, and a null Event throws on Split.
        /// </summary>
        public float SetEvent()
        {
            if (Event != "")
            {
                string[] words = Event.Split('%');
                return float.Parse(words[0]) / 100.0f;
            }
            return 0.2f;
        }

        public void setStorage()
        {
            // All float arithmetic, so the division by 24 does not truncate. Example:
            // RecordBandwidth 4, RecordableDuration 7, ContinueRecording 24, EventRecording 0
            // gives 4*10800*7*24/24 = 302400. With ContinueRecording 12, EventRecording 12 and
            // Event "20%", the hour factor is (12 + 12*0.2)/24 = 0.6.
            StorageSize = (RecordBandwidth * 10800) * RecordableDuration * (ContinueRecording + (EventRecording * SetEvent())) / 24;
        }

        /// <summary>
        /// Sums all three devices whatever the selectors are, so unselected streams count too.
        /// </summary>
        public void setFullBandwidth()
        {
            FullBandwidth = StreamingOne.Bandwidth + StreamingTwo.Bandwidth + StreamingThree.Bandwidth;
        }

        /// <summary>
        /// Totals across cameras, e.g. a per-camera 4.0 with CameraNum 3 returns 12.0.
        /// </summary>
        public float getliveBandwidth()
        {
            return (LiveBandwidth * getCameraNumber());
        }
        public float getRecBandwidth()
        {
            return (RecordBandwidth * getCameraNumber());
        }
        public float getNetworkBandwidth()
        {
            return (NetworkBandwidth * getCameraNumber());
        }
        public float getStorageSize()
        {
            return (StorageSize * getCameraNumber());
        }

        public float getFullBandwidth()
        {
            return (FullBandwidth * getCameraNumber());
        }
        /// <summary>
        /// CameraNum is not validated here; 0 makes every total 0 and a negative count makes them
        /// negative.
        /// </summary>
        public int getCameraNumber()
        {
            return CameraNum;
        }
    }

    #region Tab to DBManager
    /// <summary>
    /// Pairs a list of camera entries with a header and a count; the parameterless constructor
    /// leaves Header null and TabCount 0 but still creates the list.
    /// </summary>
    public class TabBandwidthDBManager
    {
        public int TabCount { get; set; }
        public string Header{ get; set; }
        public List<BandwidthDBManager> DBManagerList { get; set; }

        public TabBandwidthDBManager(string header, int tabCount)
        {
            DBManagerList = new List<BandwidthDBManager>();

            Header = header;
            TabCount = tabCount;
        }
        public TabBandwidthDBManager()
        {
            DBManagerList = new List<BandwidthDBManager>();
        }
    }
    #endregion

    #region BandwidthDBManagerList

    /// <summary>
    /// Wraps a private list; indexes passed to its methods must lie in range or List&lt;T&gt;
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public class BandwidthDBManagerList
    {
        List<BandwidthDBManager> totalList = null;

        public BandwidthDBManagerList()
        {
            totalList = new List<BandwidthDBManager>();
        }

        /// <summary>
        /// Stores a copy made by the copy constructor, so later changes to the argument do not
        /// reach the stored entry.
        /// </summary>
        public void AddDevice(BandwidthDBManager device)
        {
            totalList.Add(new BandwidthDBManager(device));
        }

        /// <summary>
        /// Returns the internal list itself, so adding or removing through it changes this
        /// collection.
        /// </summary>
        public List<BandwidthDBManager> GetDeviceList()
        {
            return totalList;
        }
        public BandwidthDBManager GetDevice(int index)
        {
            return totalList[index];
        }

        /// <summary>
        /// Unlike AddDevice, stores the given instance without copying, so the caller and the list
        /// share it.
        /// </summary>
        public void SetDevice(int index, BandwidthDBManager manager)
        {
            totalList[index] = manager;
        }

        /// <summary>
        /// Looks up the element at the index, then removes that element from the list.
        /// </summary>
        public void DeleteDevice(int index)
        {
            totalList.Remove(totalList[index]);
        }

        public void DeleteAllDevice()
        {
            totalList.Clear();
        }
    }
    #endregion
}
