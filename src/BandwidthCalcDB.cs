/*
 * A singleton wraps one SQLite database file. It holds a single connection and a single reused
 * command object that every query method repoints with new CommandText. Callers open the
 * connection with BeginDB, which builds a fresh connection through InitDB. They run the read or
 * write methods, then call EndDB. readTblModel does this pair itself. Model names are shown with a
 * display suffix for three models; getModeltype maps them back before looking up the type in
 * DBModelList. SavedDB copies the working file to OrgFilename.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.IO;
using System.Windows;

namespace BWcalculator
{
    /// <summary>
    /// Singleton class base DataBase(sqlite) Access Class
    /// </summary>
    public sealed class BandwidthCalcDB
    {

        /// <summary>
        /// volatile makes the instance assigned inside the lock visible to threads that read it
        /// without taking the lock.
        /// </summary>
        private static volatile BandwidthCalcDB instance;
        private static object syncRoot = new Object();

        public List<string> tblmodelList;
        public List<string> templist;

        /// <summary>
        /// Holds the last query text that SelectModelTable or GetTarketBitrate set; the other
        /// methods write CommandText directly.
        /// </summary>
        private string strQuery;
        /// <summary>
        /// Both objects are replaced on every InitDB call, so each BeginDB leaves them pointing at
        /// a new connection.
        /// </summary>
        private SQLiteConnection SQLite3Con;
        private SQLiteCommand SQLite3Cmd;

        /// <summary>
        /// Double-checked locking: the outer null test avoids the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each creating
        /// an instance.
        /// </summary>
        public static BandwidthCalcDB Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new BandwidthCalcDB();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Field initializers run before this body, so OrgFilename already holds its default here.
        /// The result is the startup folder, a backslash, then that name. Path.Combine with a
        /// single element returns it unchanged.
        /// </summary>
        private BandwidthCalcDB()
        {
            DBFileName = System.IO.Path.Combine(new string[] { System.Windows.Forms.Application.StartupPath + @"\" + OrgFilename  });
        }
        /// <summary>
        /// A relative name, so SavedDB resolves it against the current directory rather than the
        /// startup folder.
        /// </summary>
        public string OrgFilename = "BWDB_test8.prj";
        public string DBFileName = "BWDB_test8.prj";
        /// <summary>
        /// Stays null until assigned (for example with the result of readTblModel); getModeltype
        /// reads it without a null check, so it must be set first.
        /// </summary>
        public Dictionary<string, string> DBModelList = null;

        public void SavedDB()
        {
            string srcPath = DBFileName;
            var srcFile = new FileInfo(srcPath);

             // Overwrites the copy at OrgFilename with the working database; the true argument
             // allows replacing an existing file. Started from its own folder, both name one file
             // and there is nothing to copy.
             if (!string.Equals(srcFile.FullName, System.IO.Path.GetFullPath(OrgFilename), StringComparison.OrdinalIgnoreCase))
                 srcFile.CopyTo(OrgFilename, true);
        }


        /// <summary>
        /// Kept for the object's lifetime; InitDB only changes its DataSource, so other builder
        /// settings carry over between connections.
        /// </summary>
        SQLiteConnectionStringBuilder SQLiteConString = new SQLiteConnectionStringBuilder();

        /// <summary>
        /// Builds a connection and command for the given file but does not open it; BeginDB does
        /// that.
        /// </summary>
        public void InitDB(string dbName)
        {
            //DataSource 지정 
            SQLiteConString.DataSource = dbName;

            //SQLite3 쿼리 수행을 위한 Connection 생성 
            SQLite3Con = new SQLiteConnection(SQLiteConString.ToString());

            //Command 생성 
            SQLite3Cmd = SQLite3Con.CreateCommand();
        }

        string category;
        public String modelCategory
        {
            get { return category; }
            set { category = value; }
        } // Property
        
        public void BeginDB()
        {
            //SQLite3 Database 사용 
            InitDB(DBFileName);

            //SQLite3 Open 
            SQLite3Con.Open();
        }
        /// <summary>
        /// Closes only an open connection; otherwise it just logs, so calling it twice does not
        /// throw.
        /// </summary>
        public void EndDB()
        {
            //SQLite3 Close 
            if (SQLite3Con.State == ConnectionState.Open)
                SQLite3Con.Close();
            else
                Console.WriteLine("원래 DB가 안열림");
        }

        //모델 리스트 뽑기
        public void SelectModelTable(List<string> modelList)
        {
            // A null list returns before the command is touched, so no query runs.
            if (modelList == null)
                return;

            // Sorted by name, so the list reaches the UI in alphabetical order.
            strQuery = "SELECT * FROM tblModel ORDER BY Name ASC;";

            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = strQuery;

            //Query 수행 
            using (SQLiteDataReader SQLite3Reader = SQLite3Cmd.ExecuteReader())
            {
                while (SQLite3Reader.Read())
                {
                    //UI에서 볼 model Name
                    string modelname = SQLite3Reader.GetValue(0).ToString();
                    // Column 0 is the model name and column 1 its type, the same layout
                    // readTblModel uses.
                    string type = SQLite3Reader.GetValue(1).ToString();
                    // Three raw names get a "(1CH)" suffix for display; getModeltype strips it
                    // again before lookup.
                    if (modelname == "SPE-400")
                        modelname = "SPE-400(1CH)";
                    else if (modelname == "SPE-400B")
                        modelname = "SPE-400B(1CH)";
                    else if (modelname == "SPE-1600R")
                        modelname = "SPE-1600R(1CH)";
                    // Rows whose type is "_" are read but never added, so those models never
                    // appear in the list.
                    if (type != "_")
                        modelList.Add(modelname);

                    Console.WriteLine(modelname);
                }
            }
            Console.WriteLine("BandwidthCalcDB 객체 호출6");
        }

        //모델 선택 했을때 비트레이트 뽑기
        //비트레이트는 짧은 target 이므로 ui쪽에서 insert
        public string GetTarketBitrate(string query)
        {
            // A null query returns an empty string without running anything.
            if (query == null)
                return "";

            // The caller supplies the full SQL text; no parameters are bound.
            strQuery = query;
            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = strQuery;

            //Query 수행 
            using (SQLiteDataReader SQLite3Reader = SQLite3Cmd.ExecuteReader())
            {
                while (SQLite3Reader.Read())
                {
                    // Only the first column of the first row is used; a query with no rows falls
                    // through and returns "".
                    string bitRate = SQLite3Reader.GetValue(0).ToString();
                    return bitRate;

                }
            }
            Console.WriteLine("BandwidthCalcDB 객체 호출7");
            return "";
        }

        //모델 이름이 키, 유형(type)이 값인 Dictionary에 DB 로드해서 저장하기
        public Dictionary<string, string> readTblModel()
        {
            // Opens its own connection and closes it with EndDB at the end, so SQLite3Con is
            // closed when this returns.
            Instance.BeginDB();
            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = "SELECT * FROM tblModel;";

            Dictionary<string, string> dic = new Dictionary<string, string>();
            //Query 수행 
            using (SQLiteDataReader SQLite3Reader = SQLite3Cmd.ExecuteReader())
            {
                while (SQLite3Reader.Read())
                {
                    string modelName = SQLite3Reader.GetValue(0).ToString();
                    string modelType = SQLite3Reader.GetValue(1).ToString();
                    // Dictionary.Add throws ArgumentException if two rows share a model name.
                    dic.Add(modelName, modelType);
                }
            }
            Instance.EndDB();
            Console.WriteLine("BandwidthCalcDB 객체 호출8");
            return dic;
        }
        public string getModeltype(string model)
        {
            // Reverses the display suffix added in SelectModelTable, so a name taken from that
            // list matches the raw key in DBModelList.
            if (model == "SPE-400(1CH)")
                model = "SPE-400";
            else if (model == "SPE-400B(1CH)")
                model = "SPE-400B";
            else if (model == "SPE-1600R(1CH)")
                model = "SPE-1600R";


            // dic에 키값이 동일 한걸 찾아보고 있으면 해당 모델 type 값 return
            if (DBModelList.ContainsKey(model))
                return DBModelList[model];
            else
                return "7001";
            // 만약 없으면 7001 altestGroup 리턴
        }

        //DB에 Query를 보내서 SELECT로 테이블 데이터 읽어오기
        static List<int> MakeDBFloatFormat()
        {
            // Thirteen column positions that SelectTable converts to float; every other column is
            // read as a string.
            List<int> intIndexList = new List<int>() { 3, 4, 5, 6, 7, 9, 10, 13, 14, 15, 16, 17, 18 }; //부동소수점으로 읽을 컬럼 Index
            return intIndexList;
        }


        /// <summary>
        /// Flattens all rows into one list of 27 values per row, in column order, so row r, column
        /// c is at index r*27+c. For example, row 1, column 3 is at 30. The query must return at
        /// least 27 columns.
        /// </summary>
        public List<Object> SelectTable(string query)
        {
            List<Object> table = new List<Object>();
            List<int> floatIndexList = MakeDBFloatFormat();

            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = query;

            //Query 수행 
            using (SQLiteDataReader SQLite3Reader = SQLite3Cmd.ExecuteReader())
            {
                while (SQLite3Reader.Read())
                {
                    for (int i = 0; i < 27; i++)
                    {
                        bool isFloat = false;
                        foreach (int floatIndex in floatIndexList)
                        {
                            if (i == floatIndex)
                            {
                                isFloat = true;
                                break;
                            }
                        }
                        if (isFloat == true)
                        {
                            // Convert.ToSingle parses the text with the current culture; a NULL
                            // value becomes "" and throws FormatException.
                            table.Add(Convert.ToSingle(SQLite3Reader.GetValue(i).ToString()));
                        }
                        else
                        {
                            table.Add(SQLite3Reader.GetValue(i).ToString());
                        }
                    }
                }
            }
            Console.WriteLine("BandwidthCalcDB 객체 호출10");
            return table;
        }

        /// <summary>
        /// 테이블 업데이트를 위한 class function
        /// </summary>
        /// <param name="paramNameList">param 이름</param>
        /// <param name="paramValueList">param 값</param>
        /// <param name="query">sql query</param>
        /// <param name="intIndexList">integer로 바꿔줘야 하는 index 값</param>
        /// <param name="floatIndexList">float로 바꿔줘야 하는 index 값</param>
        public void UpdateTable(List<string> paramNameList, List<Object> paramValueList, string query, List<int> intIndexList, List<int> floatIndexList)
        {
            // Creates one parameter per value and names each from paramNameList at the same index,
            // so that list needs at least as many entries as paramValueList.
            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = query;

            for (int i = 0; i < paramValueList.Count; i++)
            {
                SQLite3Cmd.Parameters.Add(SQLite3Cmd.CreateParameter());
            }

            int index = 0;
            foreach (Object param in paramValueList)
            {
                // An index in both lists is treated as int, because that test comes first.
                bool isInt = false;
                foreach (int intIndex in intIndexList)
                {
                    if (index == intIndex)
                    {
                        isInt = true;
                        break;
                    }
                }

                bool isFloat = false;
                foreach (int floatIndex in floatIndexList)
                {
                    if (index == floatIndex)
                    {
                        isFloat = true;
                        break;
                    }
                }

                if (isInt == true)
                {
                    SQLite3Cmd.Parameters[index].ParameterName = paramNameList[index];
                    // These casts unbox, so the boxed value must be exactly int, float or string
                    // for its slot. A boxed double at a float index throws InvalidCastException.
                    SQLite3Cmd.Parameters[index++].Value = (int)param;
                }
                else if (isFloat == true)
                {
                    SQLite3Cmd.Parameters[index].ParameterName = paramNameList[index];
                    SQLite3Cmd.Parameters[index++].Value = (float)param;
                }
                else
                {
                    SQLite3Cmd.Parameters[index].ParameterName = paramNameList[index];
                    SQLite3Cmd.Parameters[index++].Value = (string)param;
                }
            }

            SQLite3Cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// 쿼리를 전송한다.
        /// </summary>
        /// <param name="query">전송할 쿼리문</param>
        public void sendQuery(string query)
        {
            // Runs the text as a non-query; this method adds no parameters of its own.
            SQLite3Cmd.CommandText = query;

            SQLite3Cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// 테이블에 데이터 삽입을 위한 class function
        /// </summary>
        /// <param name="list">값이 들어있는 list</param>
        /// <param name="query">sql query문</param>
        /// <param name="floatIndexList">float으로 변환해야 하는 index값</param>
        public void InsertTable(List<Object> list, string query, List<int> floatIndexList)
        {
            // Parameters left from an earlier command are cleared first. Values bind by position:
            // index i gets list[i].
            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = query;

            for (int i = 0; i < list.Count; i++)
            {
                SQLite3Cmd.Parameters.Add(SQLite3Cmd.CreateParameter());
            }


            int index = 0;
            foreach (Object param in list)
            {
                bool isFloat = false;
                foreach (int floatIndex in floatIndexList)
                {
                    if (index == floatIndex)
                    {
                        isFloat = true;
                        break;
                    }
                }

                if (isFloat == true)
                {
                    // Unboxing again: a value at a float index must be a boxed float, and every
                    // other value must be a string, or InvalidCastException is thrown.
                    SQLite3Cmd.Parameters[index++].Value = (float)param;
                }
                else
                {
                    SQLite3Cmd.Parameters[index++].Value = (string)param;
                }
            }

            SQLite3Cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// DB에 저장돼어 있는 총 테이블의 개수를 가저온다.
        /// </summary>
        /// <returns>총 테이블의 개수</returns>
        public int GetTableCount()
        {
            // COUNT counts only rows where IndexCount is not NULL and always returns one row.
            String Query = "SELECT COUNT(IndexCount) FROM tblSaveBWData";

            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = Query;

            //Query 수행 
            using (SQLiteDataReader SQLite3Reader = SQLite3Cmd.ExecuteReader())
            {
                if (SQLite3Reader.Read())
                {
                    int count = int.Parse(SQLite3Reader.GetValue(0).ToString());
                    return count;
                }
            }

            return 0;
        }


        /// <summary>
        /// DB에 저장돼어 있는 테이블 인덱스 카운트의 최대값을 가저온다.
        /// </summary>
        /// <returns>테이블 인덱스 카운트의 최대값</returns>
        public int GetMaxIndexCount()
        {
            // On an empty table MAX yields NULL. ToString gives "", TryParse fails and leaves
            // maxCount at 0, so 0 is returned.
            String Query = "SELECT MAX(IndexCount) from tblSaveBWData";

            SQLite3Cmd.Parameters.Clear();
            SQLite3Cmd.CommandText = Query;

            //Query 수행 
            using (SQLiteDataReader SQLite3Reader = SQLite3Cmd.ExecuteReader())
            {
                if (SQLite3Reader.Read())
                {
                    int maxCount = 0;
                    int.TryParse(SQLite3Reader.GetValue(0).ToString(), out maxCount);
                    return maxCount;
                }
            }

            return 0;
        }
    }
}
