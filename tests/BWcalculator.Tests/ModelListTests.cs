/*
 * Reads the model list from the test database in the same order ucContents uses, then checks the
 * shown names and their type lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace BWcalculator.Tests
{
    public class ModelListTests
    {
        [Fact]
        public void ModelListShowsListedModelsAndTheirTypes()
        {
            BandwidthCalcDB db = BandwidthCalcDB.Instance;
            db.DBFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BWDB_test8.prj");

            // The order ucContents uses: readTblModel opens its own connection.
            db.DBModelList = db.readTblModel();
            List<string> models = new List<string>();
            db.BeginDB();
            db.SelectModelTable(models);
            db.EndDB();

            // Sorted by the stored name, the encoders shown as "(1CH)", the "_" row hidden.
            Assert.Equal(new[] { "BOX-2000", "BULLET-6004", "DOME-2100", "PTZ-5000S", "SPE-1600R(1CH)", "SPE-400(1CH)", "SPE-400B(1CH)" }, models);
            // DBModelList keeps models that the shown list leaves out.
            Assert.True(db.DBModelList.ContainsKey("LEGACY-100"));

            Assert.Equal("6004", db.getModeltype("BULLET-6004"));
            Assert.Equal("5000S", db.getModeltype("SPE-1600R(1CH)"));
            Assert.Equal("6004", db.getModeltype("SPE-400B(1CH)"));
            // A name missing from the table falls back to the "7001" type.
            Assert.Equal("7001", db.getModeltype("NOT-LISTED"));
        }
    }
}
