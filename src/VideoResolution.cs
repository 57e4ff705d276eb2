/*
 * Holds measured bandwidth data as a tree of nested dictionaries. BandwidthBaseInfo maps a
 * VideoComplexity to a VideoComplexityInfo. That maps a VideoCodec to a VideoCodecInfo, which maps
 * a VideoResolution to a VideoResolutionInfo. That in turn maps a frame rate to a
 * VideoFrameRateInfo, whose Comp array holds one float per compression level. Each level exposes
 * its dictionary through a get-only property and creates it in every constructor, so callers fill
 * the tree in place. A VideoResolutionInfo built from a resolution also takes its CBR limits and
 * default CBR bitrate from a fixed table of sizes. BandWidthDBDevice is a separate flat record of
 * string fields plus a float bandwidth.
 */
using System.Collections.Generic;

namespace BWcalculator
{
    /// <summary>
    /// Used as the key of BandwidthBaseInfo.ComplexList.
    /// </summary>
    public enum VideoComplexity
    {
        HIGH,
        MEDIUM,
        LOW
    }

    /// <summary>
    /// The member names are shown as codec labels through ChangeH264NameForCodec.
    /// </summary>
    public enum VideoCodec
    {
        H264,
        MJPEG,
        MPEG4,
        UNKNOWN
    }

    /// <summary>
    /// The values 0 to 4 index VideoFrameRateInfo.Comp in the order getCompression uses.
    /// </summary>
    public enum VideoCompression
    {
        Best,
        Comp5,
        Comp10,
        Comp15,
        Worst
    }

    public enum VideoBitrateType
    {
        VBR,
        CBR
    }

    /// <summary>
    /// CBR limits in kbps.
    /// </summary>
    public struct BitrateRange
    {
        public int min;
        public int max;
    }

    /// <summary>
    /// Used as a dictionary key in VideoCodecInfo.ResolutionList; as a struct with only two int
    /// fields, two values with the same width and height compare equal and find the same entry.
    /// </summary>
    public struct VideoResolution
    {
        public int width;
        public int height;

        public override string ToString()
        {
            // For example, width 1920 and height 1080 give "1920x1080", the same form that
            // setResolution reads back.
            return width.ToString() + "x" + height.ToString();
        }

        /// <summary>
        /// Splits on 'x' and parses the first two parts, so "640x480" sets width 640 and height
        /// 480, and any parts after the second are ignored. The string must contain an 'x' so that
        /// a second part exists. A part that is not a whole number leaves that field at 0, because
        /// TryParse writes 0 when it fails.
        /// </summary>
        public void setResolution(string resolution)
        {
            string[] wh = resolution.Split('x');
            int.TryParse(wh[0], out width); 
            int.TryParse(wh[1], out height);
        }
    }

    public class VideoFrameRateInfo
    {
        public int FrameRate;
        /// <summary>
        /// One entry per VideoCompression value, set only by the seven-argument constructor.
        /// </summary>
        public float[] Comp;

        /// <summary>
        /// Bitrate in kbps that was used when the values for this frame rate were measured.
        /// </summary>
        public int TestedVBRKbps;

        public VideoFrameRateInfo(int frameRate,int testedBitrate, float best, float comp5, float comp10, float comp15, float worst)
        {
            // The array length follows the number of VideoCompression members, currently 5, so
            // each casted enum value below is a valid index.
            Comp = new float[System.Enum.GetValues(typeof(VideoCompression)).Length];

            FrameRate = frameRate;
            TestedVBRKbps = testedBitrate;

            Comp[(int)VideoCompression.Best] = best;
            Comp[(int)VideoCompression.Comp5] = comp5;
            Comp[(int)VideoCompression.Comp10] = comp10;
            Comp[(int)VideoCompression.Comp15] = comp15;
            Comp[(int)VideoCompression.Worst] = worst;
        }
        /// <summary>
        /// Leaves Comp null and FrameRate and TestedVBRKbps at 0; callers must assign Comp before
        /// indexing it.
        /// </summary>
        public VideoFrameRateInfo()
        {
        }
    }

    public class VideoResolutionInfo
    {
        public VideoResolution Resolution;
        public BitrateRange CBRRange;
        public int DefaultCBRKbps;

        /// <summary>
        /// Keyed by frame rate; each key's VideoFrameRateInfo normally carries the same number in
        /// FrameRate, though nothing here enforces that.
        /// </summary>
        private Dictionary<int, VideoFrameRateInfo> frameRateList;

        public VideoResolutionInfo(VideoResolution resolution)
        {
            Resolution = resolution;
            // CBRRange and DefaultCBRKbps come only from this call, so the parameterless
            // constructor leaves them at 0 along with a 0x0 Resolution.
            SetCBRRange(resolution);
            frameRateList = new Dictionary<int, VideoFrameRateInfo>();
        }

        public VideoResolutionInfo()
        {
            frameRateList = new Dictionary<int, VideoFrameRateInfo>();
        }

        public Dictionary<int, VideoFrameRateInfo> FrameRateList
        {
            get
            {
                // Returns the same dictionary every time, so entries added through this property
                // are stored in this object.
                return frameRateList; 
            }
        }

        /// <summary>
        /// Matches only exact width and height pairs from the table below. Any other size leaves
        /// CBRRange and DefaultCBRKbps unchanged, which is 0 on a new object. For example,
        /// 1920x1080 gives a range of 2048 to 15360 kbps with a default of 2560, while 1920x1200
        /// matches nothing and keeps 0, 0 and 0.
        /// </summary>
        private void SetCBRRange(VideoResolution resolution)
        {
            if (resolution.width == 2048 && resolution.height == 1536)
            {
                CBRRange.min = 2048;
                CBRRange.max = 6144;
                DefaultCBRKbps = 3072;
            }
            else if (resolution.width == 1920 && resolution.height == 1080)
            {
                CBRRange.min = 2048;
                CBRRange.max = 15360;
                DefaultCBRKbps = 2560;
            }
            else if (resolution.width == 1600 && resolution.height == 1200)
            {
                CBRRange.min = 2048;
                CBRRange.max = 6144;
                DefaultCBRKbps = 3072;
            }
            else if (resolution.width == 1280 && resolution.height == 1024)
            {
                CBRRange.min = 2048;
                CBRRange.max = 6144;
                DefaultCBRKbps = 2560;
            }
            else if (resolution.width == 1280 && resolution.height == 720)
            {
                // The 1280x720, 1280x960 and 1024x768 sizes share one band, which has a lower
                // minimum than the larger sizes above.
                CBRRange.min = 1024;
                CBRRange.max = 10240;
                DefaultCBRKbps = 2560;
            }
            else if (resolution.width == 1280 && resolution.height == 960)
            {
                CBRRange.min = 1024;
                CBRRange.max = 10240;
                DefaultCBRKbps = 2560;
            }
            else if (resolution.width == 1024 && resolution.height == 768)
            {
                CBRRange.min = 1024;
                CBRRange.max = 10240;
                DefaultCBRKbps = 2560;
            }
            else if (resolution.width == 800 && resolution.height == 600)
            {
                CBRRange.min = 512;
                CBRRange.max = 5120;
                DefaultCBRKbps = 1024;
            }
            else if (resolution.width == 800 && resolution.height == 450)
            {
                CBRRange.min = 512;
                CBRRange.max = 5120;
                DefaultCBRKbps = 1024;
            }
            else if (resolution.width == 704 && resolution.height == 576)
            {
                CBRRange.min = 512;
                CBRRange.max = 5120;
                DefaultCBRKbps = 1024;
            }
            else if (resolution.width == 704 && resolution.height == 480)
            {
                CBRRange.min = 512;
                CBRRange.max = 5120;
                DefaultCBRKbps = 1024;
            }
            else if (resolution.width == 640 && resolution.height == 480)
            {
                CBRRange.min = 512;
                CBRRange.max = 5120;
                DefaultCBRKbps = 1024;
            }
            else if (resolution.width == 640 && resolution.height == 360)
            {
                CBRRange.min = 512;
                CBRRange.max = 5120;
                DefaultCBRKbps = 1024;
            }
            else if (resolution.width == 352 && resolution.height == 288)
            {
                // The 352x288, 352x240, 320x240 and 320x180 sizes share the 64 to 2048 kbps band.
                CBRRange.min = 64;
                CBRRange.max = 2048;
                DefaultCBRKbps = 512;
            }
            else if (resolution.width == 352 && resolution.height == 240)
            {
                CBRRange.min = 64;
                CBRRange.max = 2048;
                DefaultCBRKbps = 512;
            }
            else if (resolution.width == 320 && resolution.height == 240)
            {
                CBRRange.min = 64;
                CBRRange.max = 2048;
                DefaultCBRKbps = 512;
            }
            else if (resolution.width == 320 && resolution.height == 180)
            {
                CBRRange.min = 64;
                CBRRange.max = 2048;
                DefaultCBRKbps = 512;
            }
            else if (resolution.width == 160 && resolution.height == 120)
            {
                CBRRange.min = 32;
                CBRRange.max = 1024;
                DefaultCBRKbps = 256;
            }
        }
    }

    public class VideoCodecInfo
    {
        /// <summary>
        /// Keyed by VideoResolution value, so lookups need the exact width and height pair.
        /// </summary>
        private Dictionary<VideoResolution, VideoResolutionInfo> resolutionList;
        private VideoCodec codec;
        public VideoCodec Codec
        {
            get { return codec; }
            set { codec = value; }
        }
        /// <summary>
        /// H264 maps to "H.264"; every other member uses its enum name, so MJPEG gives "MJPEG" and
        /// UNKNOWN gives "UNKNOWN".
        /// </summary>
        public static string GetCodecName(VideoCodec codec)
        {
            if (codec == VideoCodec.H264)
                return "H.264";
            else
                return codec.ToString();
        }

        

        public VideoCodecInfo(VideoCodec codec)
        {
            Codec = codec;
            resolutionList = new Dictionary<VideoResolution, VideoResolutionInfo>();
        }

        /// <summary>
        /// Leaves Codec at its default value, H264, the first enum member.
        /// </summary>
        public VideoCodecInfo()
        {
            resolutionList = new Dictionary<VideoResolution, VideoResolutionInfo>();
        }

        public Dictionary<VideoResolution, VideoResolutionInfo> ResolutionList
        {
            get
            {
                return resolutionList;
            }
        }


    }

    public class VideoComplexityInfo
    {
        private Dictionary<VideoCodec, VideoCodecInfo> codecList;

        private VideoComplexity complex;
        public VideoComplexity Complexity
        {
            get { return complex; }
            set { complex = value; }
        }

        public VideoComplexityInfo(VideoComplexity complexity)
        {
            Complexity = complexity;
            codecList = new Dictionary<VideoCodec, VideoCodecInfo>();
        }

        /// <summary>
        /// Leaves Complexity at its default value, HIGH, the first enum member.
        /// </summary>
        public VideoComplexityInfo()
        {
            codecList = new Dictionary<VideoCodec, VideoCodecInfo>();
        }

        public Dictionary<VideoCodec, VideoCodecInfo> CodecList
        {
            get
            {
                return codecList;
            }
        }
    }

    /// <summary>
    /// Root of the bandwidth tree for one camera group.
    /// </summary>
    public class BandwidthBaseInfo
    {
        private Dictionary<VideoComplexity, VideoComplexityInfo> complexList;

        private string cameraGroupName;
        public string CameraGroupName
        {
            get { return cameraGroupName; }
            set { cameraGroupName = value; }
        }

        public BandwidthBaseInfo(string groupName)
        {
            CameraGroupName = groupName;
            complexList = new Dictionary<VideoComplexity, VideoComplexityInfo>();
        }

        public BandwidthBaseInfo()
        {
            // A group built without a name is labelled "Unknown".
            CameraGroupName = "Unknown";
            complexList = new Dictionary<VideoComplexity, VideoComplexityInfo>();
        }

        public Dictionary<VideoComplexity, VideoComplexityInfo> ComplexList
        {
            get
            {
                return complexList;
            }
        }

    }

    // Bandwidth DB
    public class BandWidthDBDevice
    {
        /// <summary>
        /// Every field except bandwidth is kept as text exactly as given, with no parsing or
        /// checking.
        /// </summary>
        private string codec;
        private string control;
        private string compression;
        /// <summary>
        /// Exposed under the name Resolution rather than a property named after this field.
        /// </summary>
        private string imgSize;
        private string frameRate;
        private string bitrate;
        private float bandwidth; 

        public string Codec
        {
            get { return codec; }
            set { codec = value; }
        }
        public string Control
        {
            get { return control; }
            set { control = value; }
        }
        public string Compression
        {
            get { return compression; }
            set { compression = value; }
        }
        public string Resolution
        {
            get { return imgSize; }
            set { imgSize = value; }
        }
        public string Framerate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }
        public string Bitrate
        {
            get { return bitrate; }
            set { bitrate = value; }
        }
        
        public float Bandwidth
        {
            get { return bandwidth; }
            set { bandwidth = value; }
        }

        public BandWidthDBDevice()
        {
            Codec = "";
            Control = "";
            Compression = "";
            Resolution = "";
            Framerate = "";
            Bitrate = "";
            Bandwidth = 0;
        }


        /// <summary>
        /// Takes each value from the given device; strings are immutable, so later changes to
        /// either object do not affect the other.
        /// </summary>
        public BandWidthDBDevice(BandWidthDBDevice dbDevice)
        {
            Codec = dbDevice.Codec;
            Control = dbDevice.Control;
            Compression = dbDevice.Compression;
            Resolution = dbDevice.Resolution;
            Framerate = dbDevice.Framerate;
            Bitrate = dbDevice.Bitrate;
            Bandwidth = dbDevice.Bandwidth;
        }

        /// <summary>
        /// Bandwidth is taken as an int here and widened to the float property, so this overload
        /// cannot set a fractional value.
        /// </summary>
        public BandWidthDBDevice(string _codec, string _contol, string _compression, string _resolution, string _framerate, string _bitrate, int _bandwidth)
        {
            Codec = _codec;
            Control = _contol;
            Compression = _compression;
            Resolution = _resolution;
            Framerate = _framerate;
            Bitrate = _bitrate;
            Bandwidth = _bandwidth;
        }

        /// <summary>
        /// Puts the object back into the same state the parameterless constructor produces: empty
        /// strings and zero bandwidth.
        /// </summary>
        public void InitBandWidthDBDevice()
        {
            Codec = "";
            Control = "";
            Compression = "";
            Resolution = "";
            Framerate = "";
            Bitrate = "";
            Bandwidth = 0;
        }
    }

}
