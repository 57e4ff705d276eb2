/*
 * Exercises BandwidthCalcDB's saved-project table on a throwaway copy of the test database. The
 * test inserts rows, reads them back, updates one and saves the database file. The shared Instance
 * gets its file names pointed at the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BWcalculator.Tests
{
    public class ProjectStoreTests
    {
        /// <summary>
        /// Parameter positions bound as floats. Every other position is bound as text.
        /// </summary>
        private static readonly List<int> FloatIndexes = new List<int> { 3, 4, 5, 6, 7, 9, 10, 13, 14, 15, 16, 17, 18 };

        private static List<object> SavedRow(string indexCount, string cameraName)
        {
            List<object> row = new List<object>();
            // Position i holds i / 2 at a float position and i as text elsewhere. Example: 3 holds
            // 1.5f, and 8 holds "8".
            for (int i = 0; i < 27; i++)
                row.Add(FloatIndexes.Contains(i) ? (object)(i / 2f) : i.ToString());
            row[0] = indexCount;
            row[1] = cameraName;
            return row;
        }

        [Fact]
        public void ProjectStoreInsertsSelectsAndUpdatesRows()
        {
            string copy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "store_test.prj");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BWDB_test8.prj"), copy, true);
            BandwidthCalcDB db = BandwidthCalcDB.Instance;
            db.DBFileName = copy;
            // 27 placeholders, one for each column of tblSaveBWData.
            string insert = "INSERT INTO tblSaveBWData VALUES (" + string.Join(", ", Enumerable.Repeat("?", 27)) + ")";

            db.BeginDB();
            Assert.Equal(0, db.GetTableCount());
            // MAX over the empty table is NULL, read as 0.
            Assert.Equal(0, db.GetMaxIndexCount());

            db.InsertTable(SavedRow("1", "BOX-2000"), insert, FloatIndexes);
            Assert.Equal(1, db.GetTableCount());
            db.InsertTable(SavedRow("5", "DOME-2100"), insert, FloatIndexes);
            Assert.Equal(2, db.GetTableCount());
            Assert.Equal(5, db.GetMaxIndexCount());

            List<object> table = db.SelectTable("SELECT * FROM tblSaveBWData ORDER BY IndexCount");
            // SelectTable returns all cells in one flat list, 27 per row. Two rows give 54 cells,
            // and the second row starts at 27.
            Assert.Equal(54, table.Count);
            Assert.Equal("BOX-2000", table[1]);
            Assert.Equal(1.5f, table[3]);
            Assert.Equal("8", table[8]);
            Assert.Equal("5", table[27]);
            Assert.Equal("DOME-2100", table[28]);

            // The last two lists pick out @index (position 2) and @storage (position 1), the
            // values that are not strings.
            db.UpdateTable(new List<string> { "@name", "@storage", "@index" }, new List<object> { "PTZ-5000S", 9.25f, 5 },
                "UPDATE tblSaveBWData SET CameraName = @name, StorageSize = @storage WHERE IndexCount = @index",
                new List<int> { 2 }, new List<int> { 1 });
            // The update's parameters stay on the shared command; the next insert binds its own.
            db.InsertTable(SavedRow("7", "BOX-2000"), insert, FloatIndexes);
            table = db.SelectTable("SELECT * FROM tblSaveBWData WHERE IndexCount = 5");
            List<object> inserted = db.SelectTable("SELECT * FROM tblSaveBWData WHERE IndexCount = 7");
            db.EndDB();

            // Started from its own folder, the working database and the saved copy are one file.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            db.OrgFilename = "store_test.prj";
            db.SavedDB();
            // Instance is shared, so its original name is put back for the other tests.
            db.OrgFilename = "BWDB_test8.prj";
            // The length is read before the copy is deleted.
            long savedLength = new FileInfo(copy).Length;
            File.Delete(copy);

            Assert.Equal("PTZ-5000S", table[1]);
            Assert.Equal(9.25f, table[6]);
            // Exactly one row, 27 cells, came back for index 7.
            Assert.Equal(27, inserted.Count);
            Assert.Equal("BOX-2000", inserted[1]);
            Assert.Equal(1.5f, inserted[3]);
            Assert.True(savedLength > 0);
        }
    }
}
