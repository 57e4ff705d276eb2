/*
 * Loads a bandwidth reference table from a SQLite file at construction. It files each row into a
 * five-level tree of dictionaries: model category, then complexity, then codec, then resolution,
 * then frame rate. Each row's text columns are parsed into enum, number and resolution values
 * before insertion. After loading, callers look up a category subtree by model name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Diagnostics;

namespace BWcalculator
{
    public class BandwidthInfoRepository
    {
        /// <summary>
        /// Keyed by the part of ModelCategory before its underscore; each value holds the nested
        /// complexity, codec, resolution and frame-rate dictionaries.
        /// </summary>
        private Dictionary<string, BandwidthBaseInfo> cameraGroupList;
                
        /// <summary>
        /// The table is read only here, once; no method in this class reloads it.
        /// </summary>
        public BandwidthInfoRepository(string BandwidthBaseInfoDB)
        {
            cameraGroupList = new Dictionary<string, BandwidthBaseInfo>();            
            LoadBandwindInfo(BandwidthBaseInfoDB);

        }

        /// <summary>
        /// Any exception ends loading and is only traced. Rows read before the failure stay, so the
        /// repository may be partly filled or empty. The reader and the connection are closed
        /// either way.
        /// </summary>
        private void LoadBandwindInfo(string BandwidthBaseInfoDB)
        {
            Debug.WriteLine("db import...!!");
            try
            {
                using SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=|DataDirectory|" + BandwidthBaseInfoDB);
                sqlite_conn.Open();
                using SQLiteCommand command = new SQLiteCommand(sqlite_conn);
                command.CommandText = "SELECT * FROM tblBandWidth";
                using SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are found by name; a missing column, a NULL, or a value of another
                    // type throws and ends the whole load.
                    string category = reader.GetString(reader.GetOrdinal("ModelCategory"));
                    string movement = reader.GetString(reader.GetOrdinal("Movement"));
                    string codec = reader.GetString(reader.GetOrdinal("CODEC"));
                    string bitrateControl = reader.GetString(reader.GetOrdinal("BitrateControl"));
                    string targerBitrate = reader.GetString(reader.GetOrdinal("TargetBitrate"));
                    string resolution = reader.GetString(reader.GetOrdinal("Resolution"));
                    int frameRate = reader.GetInt32(reader.GetOrdinal("FrameRate"));
                    float Best = reader.GetFloat(reader.GetOrdinal("Best"));
                    float Comp5 = reader.GetFloat(reader.GetOrdinal("Comp5"));
                    float Comp10 = reader.GetFloat(reader.GetOrdinal("Comp10"));
                    float Comp15 = reader.GetFloat(reader.GetOrdinal("Comp15"));
                    float Worst = reader.GetFloat(reader.GetOrdinal("Worst"));

                    // "X_HIGH" splits into "X" and "HIGH"; a category with no underscore or with
                    // more than one yields a length other than 2, and the row is skipped.
                    string[] words = category.Split('_');
                    string modelCategory = words[0];
                    if (words.Length != 2)
                    {
                        continue;
                    }
 
                    VideoComplexity complexity = VideoComplexityTypeConverter(words[1]);
                    VideoCodec codecType = VideoCodecTypeConverter(codec);

                    targerBitrate = targerBitrate.ToLower();
                    // After lowering, the characters k, b, p and s are trimmed from both ends,
                    // e.g. "4096Kbps" becomes "4096kbps" and then "4096". Any other leftover text
                    // makes Convert.ToInt32 throw, which stops loading.
                    int maxBitrate = Convert.ToInt32(targerBitrate.Trim('k', 'b', 'p', 's'));
                    VideoResolution resolutionInfo = VideoResolutionTypeConverter(resolution);                    
                    AddBandwidthBaseInfo(modelCategory, complexity, codecType, maxBitrate, resolutionInfo, frameRate, Best, Comp5, Comp10, Comp15, Worst);
                }
                reader.Close();
                sqlite_conn.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("exception error" + e.Message); 
               
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "MID" maps to MEDIUM, and any unrecognised text is
        /// traced and treated as LOW.
        /// </summary>
        private static VideoComplexity VideoComplexityTypeConverter(string complexity)
        {
            if (complexity == "HIGH")
            {
                return VideoComplexity.HIGH;
            }
            else if (complexity == "MID")
            {
                return VideoComplexity.MEDIUM;
            }
            else if (complexity == "LOW")
            {
                return VideoComplexity.LOW;
            }
            else
            {
                Trace.WriteLine("Not support complex type:" + complexity);
                return VideoComplexity.LOW;
            }
        }
        
        /// <summary>
        /// Accepts two spellings each for MJPEG and MPEG-4; other codec text is traced and filed
        /// under UNKNOWN rather than skipped.
        /// </summary>
        private static VideoCodec VideoCodecTypeConverter(string codec)
        {
            if (codec == "H.264")
            {
                return VideoCodec.H264;
            }
            else if (codec == "MJPEG" || codec == "MJPG")
            {
                return VideoCodec.MJPEG;
            }
            else if (codec == "MPEG-4" || codec == "MPEG4")
            {
                return VideoCodec.MPEG4;
            }
            else
            {
                Trace.WriteLine("Not support codec type:" + codec);
                return VideoCodec.UNKNOWN;
            }
        }

        /// <summary>
        /// Splits on 'x', 'X' and '(' and uses the first two parts, e.g. "1920x1080(FHD)" gives
        /// width 1920 and height 1080. Text without a separator throws IndexOutOfRangeException,
        /// and non-numeric parts throw FormatException.
        /// </summary>
        private static VideoResolution VideoResolutionTypeConverter(string res)
        {
            VideoResolution v;
            string[] spText = res.Split('x', 'X', '(');
            v.width = Convert.ToInt32(spText[0]);
            v.height = Convert.ToInt32(spText[1]);
            return v;            
        }

        /// <summary>
        /// Creates each missing level on the way down, so rows sharing a prefix share the same
        /// nodes.
        /// </summary>
        private void AddBandwidthBaseInfo(
            string category,
            VideoComplexity complexity, 
            VideoCodec codec, 
            int maxBitrate, 
            VideoResolution resolution, 
            int FrameRate, 
            float Best, 
            float Comp5, 
            float Comp10, 
            float Comp15, 
            float Worst)
        {
            BandwidthBaseInfo _BandwidthBaseInfo;
            if (false == cameraGroupList.TryGetValue(category, out _BandwidthBaseInfo))
            {
                _BandwidthBaseInfo = new BandwidthBaseInfo(category);
                cameraGroupList.Add(category, _BandwidthBaseInfo);
            }


            VideoComplexityInfo videoComplexityInfo;
            if (false == _BandwidthBaseInfo.ComplexList.TryGetValue(complexity, out videoComplexityInfo))
            {
                videoComplexityInfo = new VideoComplexityInfo(complexity);
                _BandwidthBaseInfo.ComplexList.Add(complexity, videoComplexityInfo);
            }
            
            VideoCodecInfo videoCodecInfo;
            if (false == videoComplexityInfo.CodecList.TryGetValue(codec, out videoCodecInfo))
            {
                videoCodecInfo = new VideoCodecInfo(codec);
                videoComplexityInfo.CodecList.Add(codec, videoCodecInfo);
            }

            VideoResolutionInfo videoResolutionInfo;
            if (false == videoCodecInfo.ResolutionList.TryGetValue(resolution, out videoResolutionInfo))
            {
                videoResolutionInfo = new VideoResolutionInfo(resolution);
                videoCodecInfo.ResolutionList.Add(resolution, videoResolutionInfo);
            }

            // Only a new frame rate is added; for a repeated category, complexity, codec,
            // resolution and frame rate, the first row's values are kept and later rows are
            // ignored.
            VideoFrameRateInfo videoFrameRateInfo;
            if (false == videoResolutionInfo.FrameRateList.TryGetValue(FrameRate, out videoFrameRateInfo))
            {
                videoFrameRateInfo = new VideoFrameRateInfo(FrameRate, maxBitrate, Best, Comp5, Comp10, Comp15, Worst);
                videoResolutionInfo.FrameRateList.Add(FrameRate, videoFrameRateInfo);
            }                        
        }

        /// <summary>
        /// Uses only the text before the first underscore, so "X_HIGH" and "X" find the same entry.
        /// When nothing matches, TryGetValue leaves the default value, which is returned.
        /// </summary>
        public BandwidthBaseInfo GetBandwidthModelInfo(string category)
        {
            string[] words = category.Split('_');
            BandwidthBaseInfo temp;
            cameraGroupList.TryGetValue(words[0], out temp);
            return temp;
        }

        /// <summary>
        /// Needs the exact stored key, with no underscore suffix; a miss returns the default value.
        /// </summary>
        public BandwidthBaseInfo GetBandwidthBaseInfo(string category)
        {
            BandwidthBaseInfo temp;
            cameraGroupList.TryGetValue(category, out temp);
            return temp;
        }

    }


}
