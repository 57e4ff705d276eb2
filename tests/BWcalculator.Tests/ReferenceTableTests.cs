/*
 * Builds BandwidthInfoRepository from the test database and checks what it holds. Every listed
 * model type must have frame rates for each complexity and codec. Sample rows must hold their
 * known values. Category and codec rules are tested with rows added to a copy.
 * BandwidthDBManager's stream, bandwidth, storage and event figures are traced from table values.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace BWcalculator.Tests
{
    public class ReferenceTableTests
    {
        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Walks HIGH complexity, then codec, then resolution, then frame rate to one table row.
        /// </summary>
        private static VideoFrameRateInfo Row(BandwidthInfoRepository repository, string type, VideoCodec codec, int width, int height, int frameRate)
        {
            VideoResolution resolution = new VideoResolution { width = width, height = height };
            return repository.GetBandwidthModelInfo(type).ComplexList[VideoComplexity.HIGH].CodecList[codec].ResolutionList[resolution].FrameRateList[frameRate];
        }

        [Fact]
        public void RepositoryHoldsEveryListedModelType()
        {
            BandwidthCalcDB db = BandwidthCalcDB.Instance;
            db.DBFileName = Path.Combine(BaseDirectory, "BWDB_test8.prj");
            BandwidthInfoRepository repository = new BandwidthInfoRepository("BWDB_test8.prj");

            // The values of DBModelList are type keys; "_" is skipped as in the shown model list.
            foreach (string type in db.readTblModel().Values)
            {
                if (type == "_")
                    continue;
                BandwidthBaseInfo model = repository.GetBandwidthModelInfo(type);
                // These types default to the seventh frame rate.
                int least = type.Contains("6004") || type.Contains("5000S") ? 7 : 1;
                foreach (VideoComplexity complexity in new[] { VideoComplexity.HIGH, VideoComplexity.MEDIUM, VideoComplexity.LOW })
                {
                    foreach (VideoCodec codec in new[] { VideoCodec.H264, VideoCodec.MJPEG })
                    {
                        foreach (VideoResolutionInfo resolution in model.ComplexList[complexity].CodecList[codec].ResolutionList.Values)
                        {
                            // The message names the type, codec and resolution that came up short.
                            Assert.True(resolution.FrameRateList.Count >= least, type + " " + codec + " " + resolution.Resolution);
                        }
                    }
                }
            }

            VideoFrameRateInfo row = Row(repository, "7001", VideoCodec.H264, 1920, 1080, 30);
            Assert.Equal(7372, row.TestedVBRKbps);
            Assert.Equal(new[] { 8.0f, 6.4f, 4.8f, 3.6f, 2.4f }, row.Comp);

            VideoResolutionInfo fullHD = repository.GetBandwidthModelInfo("7001").ComplexList[VideoComplexity.HIGH].CodecList[VideoCodec.H264].ResolutionList[new VideoResolution { width = 1920, height = 1080 }];
            Assert.Equal(2048, fullHD.CBRRange.min);
            Assert.Equal(15360, fullHD.CBRRange.max);
            Assert.Equal(2560, fullHD.DefaultCBRKbps);
        }

        [Fact]
        public void RepositoryCategoryAndCodecRules()
        {
            // Rows are added to a copy so the shared test database stays unchanged.
            string copy = Path.Combine(BaseDirectory, "rules_test.prj");
            File.Copy(Path.Combine(BaseDirectory, "BWDB_test8.prj"), copy, true);
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + copy))
            {
                connection.Open();
                string[,] rows = {
                    { "RULE_MID", "H.265", "1000" },        // unknown codec
                    { "RULE_MID", "H.265", "2000" },        // same frame rate again: the first row stays
                    { "RULE_LOW_EXTRA", "H.264", "1000" },  // two '_': skipped
                    { "RULEONLY", "H.264", "1000" } };      // no '_': skipped
                for (int i = 0; i < rows.GetLength(0); i++)
                {
                    // Columns: category, complexity, codec, control, target rate as text with
                    // "Kbps", resolution, frame rate and the five figures.
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO tblBandWidth VALUES (@category, 'MID', @codec, 'VBR', @target, '1280x720', 30, 4, 3, 2, 1, 0.5)", connection);
                    command.Parameters.AddWithValue("@category", rows[i, 0]);
                    command.Parameters.AddWithValue("@codec", rows[i, 1]);
                    command.Parameters.AddWithValue("@target", rows[i, 2] + "Kbps");
                    command.ExecuteNonQuery();
                }
            }

            BandwidthInfoRepository repository = new BandwidthInfoRepository("rules_test.prj");
            // The copy is deleted right after loading, and the lookups below still work, so the
            // constructor reads everything it needs up front.
            File.Delete(copy);

            BandwidthBaseInfo rule = repository.GetBandwidthBaseInfo("RULE");
            // The type is the part before '_' and the complexity comes from 'MID'. The
            // RULE_LOW_EXTRA row added nothing.
            Assert.Equal(VideoComplexity.MEDIUM, Assert.Single(rule.ComplexList.Keys));
            VideoCodecInfo unknown = rule.ComplexList[VideoComplexity.MEDIUM].CodecList[VideoCodec.UNKNOWN];
            // "1000Kbps" is read as 1000, and the second 30 fps row (2000) did not replace the
            // first.
            Assert.Equal(1000, unknown.ResolutionList[new VideoResolution { width = 1280, height = 720 }].FrameRateList[30].TestedVBRKbps);
            Assert.Null(repository.GetBandwidthBaseInfo("RULEONLY"));
            // The rows before the added ones are all there.
            Assert.NotNull(repository.GetBandwidthBaseInfo("5000S"));
        }

        [Fact]
        public void CameraFiguresFromTableRows()
        {
            BandwidthInfoRepository repository = new BandwidthInfoRepository("BWDB_test8.prj");
            BandwidthDBManager device = new BandwidthDBManager();
            device.StreamingOne.Bandwidth = Row(repository, "7001", VideoCodec.H264, 1920, 1080, 30).Comp[(int)VideoCompression.Comp10];
            device.StreamingTwo.Bandwidth = Row(repository, "7001", VideoCodec.MJPEG, 640, 480, 10).Comp[(int)VideoCompression.Best];
            // Live and network transfer use stream 2; recording uses stream 1.
            device.Live = 2;
            device.Record = 1;
            device.Network = 2;
            device.Event = "50%";
            device.ContinueRecording = 12;
            device.EventRecording = 12;
            device.CameraNum = 3;

            device.setStreaming();
            device.setFullBandwidth();
            device.setStorage();

            Assert.Equal(4.8f, device.RecordBandwidth);
            Assert.Equal(device.StreamingTwo.Bandwidth, device.LiveBandwidth);
            Assert.Equal(device.StreamingTwo.Bandwidth, device.NetworkBandwidth);
            // Live and network transfer share stream 2, and it is counted once: 4.8 + stream 2.
            Assert.Equal(4.8f + device.StreamingTwo.Bandwidth, device.FullBandwidth, 4);
            // 4.8 Mbit/s * 10800 * 7 days * (12 continuous hours + 12 event hours * 0.5) / 24
            Assert.Equal(272160f, device.StorageSize, 0);

            // The get methods multiply by CameraNum 3: 4.8 × 3 = 14.4 and 272160 × 3 = 816480.
            Assert.Equal(14.4f, device.getRecBandwidth(), 4);
            Assert.Equal(3 * device.FullBandwidth, device.getFullBandwidth(), 4);
            Assert.Equal(816480f, device.getStorageSize(), 0);
        }

        [Fact]
        public void StreamSelectorAndEventShareFallbacks()
        {
            BandwidthDBManager device = new BandwidthDBManager();
            device.StreamingThree.Bandwidth = 2;
            // Selector 3 picks stream 3 and 4 picks none, giving 0. Network was never set and also
            // gives 0.
            device.Live = 3;
            device.Record = 4;
            device.setStreaming();
            Assert.Equal(2f, device.LiveBandwidth);
            Assert.Equal(0f, device.RecordBandwidth);
            Assert.Equal(0f, device.NetworkBandwidth);

            device.Event = "35";
            // "35" without a percent sign still reads as 35%.
            Assert.Equal(0.35f, device.SetEvent(), 4);
            device.Event = "";
            // An empty event value falls back to 0.2.
            Assert.Equal(0.2f, device.SetEvent(), 4);
        }
    }
}
