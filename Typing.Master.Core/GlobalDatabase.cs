/*
 * Wraps one SQLite database for the program: lessons and user-written stories, translated
 * interface texts, users, the registration row, and name/value settings. Every query and write
 * goes through the single static SqliteConn created by the constructor. Each helper opens that
 * connection if it is closed, runs one statement and closes it again. Readers fill shared static
 * lists or return new objects, while writers bind text values as parameters. SyncData pulls an XML
 * document from a URL and rewrites existing lesson or language rows inside one transaction. Most
 * methods catch their exceptions, log them and return null, empty or a message instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Typing.Master.Core
{
    public class Item
    {
        public int ID { get; set; }
        public string Value { get; set; }
    }

    public class GlobalDatabase
    {
        #region objects
        /// <summary>
        /// The current user; UpdateUserDetail writes against its ID, so it must be set before that
        /// call.
        /// </summary>
        public static UserDetail UserDetail { get; set; }
        /// <summary>
        /// WPF controls kept in static properties so other code can reach the same instances.
        /// </summary>
        public static CheckBox IsBackSpace { get; set; }
        public static ToggleButton Music { get; set; }
        /// <summary>
        /// Open only for the length of each helper call; the query helpers below close it after
        /// every statement.
        /// </summary>
        public static System.Data.SQLite.SQLiteConnection SqliteConn { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Each new instance disposes and replaces the static connection that all other instances use.
        /// </summary>
        public GlobalDatabase(string connectionString) 
        {
            SqliteConn?.Dispose();
            SqliteConn = CreateConnection(connectionString);
        }
        #endregion

        #region Create Directories
        /// <summary>
        /// A folder that already exists is left alone. A failure to create one is logged and
        /// swallowed, so the caller gets no signal and can only learn of it by checking
        /// Directory.Exists.
        /// </summary>
        internal static void CreateDirectory(string dirName)
        {
            if (!System.IO.Directory.Exists(dirName))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(dirName);
                }
                catch (Exception ex)
                {
                    GlobalExtensionMethod.WriteLog(ex.Message, "@@ Create folder issue --", ex.StackTrace + "\n" + ex.InnerException);
                }
            }
        }

        /// <summary>
        /// Create sqlite connection
        /// </summary>
        /// <param name="connectionString"></param>
        private static System.Data.SQLite.SQLiteConnection CreateConnection(string connectionString)
        {
            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(connectionString);
            try
            {
                // If opening fails, the error is only logged and the unopened connection is still
                // returned. The helpers below try to open it again on their next call, where the
                // error surfaces as a thrown exception.
                conn.Open();
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ CreateConnection--", ex.StackTrace + ex.InnerException);
            }
            return conn;
        }


        #endregion

        #region SQLite queries
        /// <summary>
        /// Runs a query and returns its first result table, or null when the statement yields none.
        /// The shared connection is closed after each successful call. If the adapter throws, that
        /// Close is skipped and the exception reaches the caller, several of which close the
        /// connection in their catch block.
        /// </summary>
        private static DataTable SQLGet(string sql, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            DataSet ds = new DataSet();
            System.Data.SQLite.SQLiteCommand cmd = SqliteConn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parameters);
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();
            new System.Data.SQLite.SQLiteDataAdapter(cmd).Fill(ds);
            SqliteConn.Close();
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>
        /// For statements without parameters. A call with only a query string binds here rather
        /// than to the params overload below, because the normal form wins over the expanded one.
        /// </summary>
        public static void ExecuteNonQuery(string query)
        {
            System.Data.SQLite.SQLiteCommand cmd = SqliteConn.CreateCommand();
            cmd.CommandText = query;
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            SqliteConn.Close();
        }

        /// <summary>
        /// Same open-run-close pattern as above, with the given parameters bound to the command.
        /// </summary>
        private static void ExecuteNonQuery(string query, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            System.Data.SQLite.SQLiteCommand cmd = SqliteConn.CreateCommand();
            cmd.CommandText = query;
            cmd.Parameters.AddRange(parameters);
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            SqliteConn.Close();
        }

        #endregion

        #region Reading Data
        public void ReadData()
        {
            try
            {
                // Lesson 10 holds user-written stories (see SaveLessonData and GetStories), so
                // only the built-in lessons load here.
                string sql = "SELECT * FROM Lessons where lesson <> 10";
                DataTable dt = SQLGet(sql);
                if (dt == null) return;
                foreach (DataRow row in dt.Rows)
                {
                    // Rows are appended to LessonList.Lessons without clearing it first, so a
                    // second call adds the same lessons again. A DBNull in ID, Lesson or TotalTime
                    // makes Convert.ToInt32 throw: the loop stops there, rows already added stay,
                    // and the error is logged. Character is read only here, not in GetStories.
                    LessonList.Lessons.Add(new LessonsData
                    {
                        ID = Convert.ToInt32(row["ID"]),
                        Lesson = Convert.ToInt32(row["Lesson"]),
                        Chapter = Convert.ToString(row["Chapter"]) ?? "",
                        Name = row["Name"] == DBNull.Value ? string.Empty : row["Name"].ToString(),
                        Content = row["Content"].ToString(),
                        TotalTime = Convert.ToInt32(row["TotalTime"]),
                        ContentType = row["ContentType"].ToString(),
                        Character = row["Character"].ToString()
                    });
                }
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ ReadData --", ex.StackTrace + ex.InnerException);
            }
        }


        public List<LessonsData> GetStories(int? lessonId = null)
        {
            List<LessonsData> stories = new List<LessonsData>();
            string sql = "SELECT * FROM Lessons ";
            // Without an id, this returns every story (lesson 10); with one, it returns the single
            // row with that ID whatever its lesson number. The += also changes sql, so strSql and
            // sql end up equal.
            string strSql = lessonId == null ? sql += "where lesson = 10" :
                sql += " where ID=" + lessonId;
            try
            {
                DataTable dt = SQLGet(strSql);
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        LessonsData details = new LessonsData
                        {
                            ID = Convert.ToInt32(row["ID"]),
                            Lesson = Convert.ToInt32(row["Lesson"]),
                            Chapter = Convert.ToString(row["Chapter"]) ?? "",
                            Name = row["Name"] == DBNull.Value ? string.Empty : row["Name"].ToString(),
                            Content = row["Content"].ToString(),
                            TotalTime = Convert.ToInt32(row["TotalTime"]),
                            ContentType = row["ContentType"].ToString()
                        };
                        stories.Add(details);
                    }
                }
                // An empty list means nothing matched, while null means the query failed, so
                // callers see two different empty results.
                return stories;
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ GetStories--", ex.StackTrace + ex.InnerException);
                return null;
            }
        }

        public void GetLanguageContent()
        {
            List<LanguageContent> languageContents = new List<LanguageContent>();
            string sql = "SELECT * FROM LanguageContent";
            try
            {
                DataTable dt = SQLGet(sql);
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        LanguageContent detail = new LanguageContent
                        {
                            ID = Convert.ToInt32(row["ID"]),
                            Key = Convert.ToString(row["Key"]) ?? "",
                            English = Convert.ToString(row["English"]) ?? "",
                            NativeLanguage = Convert.ToString(row["NativeLanguage"]) ?? ""
                        };
                        languageContents.Add(detail);
                    }
                    // Rows reach CommonMethod.SetPropertiesFromKeyValuePairs only when the query
                    // returned a table. If reading any row throws, none of the list is passed on.
                    // Errors here are logged under the same "@@ GetStories--" tag that GetStories
                    // uses.
                    CommonMethod.SetPropertiesFromKeyValuePairs(languageContents);
                }
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ GetStories--", ex.StackTrace + ex.InnerException);
            }
        }

        public UserDetail GetUserInfo(string name)
        {
            try
            {
                string sql = "SELECT * FROM userdetail where name=@name";
                DataTable dt = SQLGet(sql, new System.Data.SQLite.SQLiteParameter("@name", name ?? string.Empty));
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Returns the first row matching the name. The result is null when no row
                        // matches or the query fails.
                        return new UserDetail
                        {
                            ID = Convert.ToInt32(row["ID"]),
                            Name = (row["Name"].ToString()),
                            Completed = (row["Completed"].ToString())
                        };
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ GetUserInfo--", ex.StackTrace + ex.InnerException);
                return null;
            }
        }

        /// <summary>
        /// Static cache refilled by GetUserInfoList.
        /// </summary>
        public static List<UserDetail> UsersDetail { get; set; } = new List<UserDetail>();

        public void GetUserInfoList()
        {
            // Cleared before the query, so after a failed read the list holds only the rows read
            // before the error, never the previous contents.
            UsersDetail.Clear();

            try
            {
                string sql = "SELECT * FROM userdetail";
                DataTable dt = SQLGet(sql);
                if (dt == null) return;
                foreach (DataRow row in dt.Rows)
                    UsersDetail.Add(new UserDetail
                    {
                        ID = Convert.ToInt32(row["ID"]),
                        Name = (row["Name"].ToString()),
                        Completed = (row["Completed"].ToString())
                    });
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ GetUserInfoList --", ex.StackTrace + ex.InnerException);
            }
        }


        public SystemInfo GetRegistration()
        {
            SystemInfo systemInfo = null;
            try
            {
                string sql = "SELECT * FROM systeminfo";
                DataTable dt = SQLGet(sql);
                if (dt != null)
                {
                    // The loop keeps overwriting systemInfo, so with several rows the last one
                    // wins. SaveDataRegistration empties the table before it inserts.
                    foreach (DataRow row in dt.Rows)
                        systemInfo = new SystemInfo
                        {
                            ID = Convert.ToInt32(row["ID"]),
                            SystemKey = (row["SystemKey"].ToString()),
                            UserKey = (row["UserKey"].ToString())
                        };
                }
                return systemInfo;
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ GetRegistration --", ex.StackTrace + ex.InnerException);
                return null;
            }
        }

        public string GetSetting(string objName)
        {
            string Value = string.Empty;
            try
            {
                string sql = "SELECT * FROM Setting where NameOfObject=@objName";
                DataTable dt = SQLGet(sql, new System.Data.SQLite.SQLiteParameter("@objName", objName ?? string.Empty));
                if (dt != null)
                {
                    // If several rows share the name, the last value wins. The result is empty
                    // both when no row matches and after an error, and SaveSetting treats either
                    // as an absent setting.
                    foreach (DataRow row in dt.Rows)
                        Value = Convert.ToString(row["Value"]);
                }

                return Value;
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ GetSetting --", ex.StackTrace + ex.InnerException);
                return Value;
            }
        }

        public void UpdateSettingData(int Id, string value)
        {
            try
            {
                // Only the value is bound; the ID goes into the SQL text as a number. An ID with
                // no matching row updates nothing and raises no error.
                string sql = "Update setting set value=@value where ID=" + Id;
                ExecuteNonQuery(sql, new System.Data.SQLite.SQLiteParameter("@value", value ?? string.Empty));
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ UpdateSettingData --", ex.StackTrace + " \n " + ex.InnerException);
            }
        }
        public void InsertSettingData(int id, string type, string info)
        {
            try
            {
                // INSERT OR REPLACE removes a row that conflicts on a uniqueness constraint and
                // inserts the new one, so a repeated key overwrites instead of failing. Failures
                // are logged under the UpdateSettingData tag.
                var sql = "Insert or replace into setting('ID','NameOfObject','Value') values(" + id + ",@type,@info)";
                ExecuteNonQuery(sql,
                    new System.Data.SQLite.SQLiteParameter("@type", type ?? string.Empty),
                    new System.Data.SQLite.SQLiteParameter("@info", info ?? string.Empty));
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ UpdateSettingData --", ex.StackTrace + " \n " + ex.InnerException);
            }
        }
        #endregion

        #region Writing Data

        public void SyncData(string dataUrl, bool isLanguageContent = false, bool isManualSync = false)
        {
            // The last sync date is kept as a ddMMyyyy string under the SyncDate setting.
            var dateKey = GetSetting(AllSetting.SyncDate.ToString());  
            // A sync runs on a manual request, when no date is stored, or when GetDifferenceInDays
            // between the stored date and today exceeds 30. A result of exactly 30 still skips.
            if (isManualSync || string.IsNullOrEmpty(dateKey) || GlobalExtensionMethod.GetDifferenceInDays(dateKey, DateTime.Now.ToString("ddMMyyyy")) > 30)
            {
                // Read the XML file into a DataSet
                // Set the security protocol to TLS 1.2
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The protocol setting above is process-wide, so it also applies to every later
                // ServicePointManager-based connection.
                DataSet ds = new DataSet();
                // DTDs are ignored and no resolver is set, so the document cannot pull in external
                // entities. Download or parse errors are not caught here; they reach the caller
                // before the database is touched.
                using (var reader = System.Xml.XmlReader.Create(dataUrl, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null }))
                    ds.ReadXml(reader);
                // Only the first table of the XML is used; a document that yields no table makes
                // this index throw.
                DataTable dataTable = ds.Tables[0];

                // Open a connection to the SQLite database
                SqliteConn.Open();
                using (var transaction = SqliteConn.BeginTransaction())
                {
                    // Each row updates only the record with the same ID. A row whose ID is not in
                    // the table changes nothing, so a sync never adds new lessons or texts.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        string sqlQuery = isLanguageContent ? $@"
                    UPDATE LanguageContent 
                    SET 
                        Key = @Key, 
                        English = @English,
                        NativeLanguage = @NativeLanguage
                    WHERE ID = @ID" : $@"
                    UPDATE lessons 
                    SET 
                        Name = @Name, 
                        Lesson = @Lesson,
                        Chapter = @Chapter,
                        Content = @Content,
                        TotalTime = @TotalTime,
                        ContentType = @ContentType,
                        Character = @Character

                    WHERE ID = @ID";

                        // A new command per row, all under one transaction. An exception before
                        // Commit leaves the using block, which rolls every update back and leaves
                        // the connection open.
                        using (var cmd = new System.Data.SQLite.SQLiteCommand(sqlQuery, SqliteConn))
                        {
                            // Assuming 'ID' is the primary key to identify the record to update
                            cmd.Parameters.AddWithValue("@ID", row["ID"]);

                            if (isLanguageContent)
                            {
                                cmd.Parameters.AddWithValue("@Key", row["Key"]);
                                cmd.Parameters.AddWithValue("@English", row["English"]);
                                cmd.Parameters.AddWithValue("@NativeLanguage", row["NativeLanguage"]);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@Name", row["Name"]);
                                cmd.Parameters.AddWithValue("@Lesson", row["Lesson"]);
                                cmd.Parameters.AddWithValue("@Chapter", row["Chapter"]);
                                cmd.Parameters.AddWithValue("@Content", row["Content"]);
                                cmd.Parameters.AddWithValue("@TotalTime", row["TotalTime"]);
                                cmd.Parameters.AddWithValue("@ContentType", row["ContentType"]);
                                cmd.Parameters.AddWithValue("@Character", row["Character"]);
                            }
                            cmd.ExecuteNonQuery(); 
                        }
                    }

                    transaction.Commit(); 
                    // The date is saved only after Commit, so a failed sync is tried again on the
                    // next call. SaveSetting goes through the query helpers, which close the
                    // shared connection, so the Close below finds it already closed.
                    SaveSetting(AllSetting.SyncDate, DateTime.Now.ToString("ddMMyyyy"));
                }
                SqliteConn.Close();
            }
        }

        /// <summary>
        /// The enum value doubles as the row ID. An existing setting with an empty value counts as
        /// absent and goes down the insert path, which replaces the row.
        /// </summary>
        public void SaveSetting(AllSetting allSetting, string info)
        {
            // The lookup is by enum name, but the write is by enum number. The update branch
            // therefore reaches a row only when its NameOfObject and ID both come from the same
            // AllSetting member.
            var data = GetSetting(allSetting.ToString());
            if (data.Any())
                UpdateSettingData(((int)allSetting), info);
            else
                InsertSettingData(((int)allSetting), allSetting.ToString(), info);
        }

        public void DeleteRegistration()
        {
            try
            {
                string sql = "DELETE FROM systeminfo";
                // Removes every registration row.
                ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ DeleteRegistration--", ex.StackTrace + ex.InnerException);
            }
        }

        public void SaveUserDetail(UserDetail userDetail)
        {
            try
            {
                // Only Name is written; other columns get their table defaults, and the static
                // UserDetail is not changed here.
                string sql = "insert into userdetail('Name') values(@name)";
                ExecuteNonQuery(sql, new System.Data.SQLite.SQLiteParameter("@name", userDetail.Name ?? string.Empty));
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ SaveUserDetail--", ex.StackTrace + ex.InnerException);
            }
        }


        public void SaveDataRegistration(string systemKey, string userKey)
        {
            try
            {
                // Delete and insert run as two separate statements without a transaction, so if
                // the insert fails the table is left empty.
                string sql1 = "DELETE FROM SystemInfo";
                ExecuteNonQuery(sql1);

                string sql = "insert into systeminfo('SystemKey', 'UserKey') values(@systemKey,@userKey)";
                ExecuteNonQuery(sql,
                    new System.Data.SQLite.SQLiteParameter("@systemKey", systemKey ?? string.Empty),
                    new System.Data.SQLite.SQLiteParameter("@userKey", userKey ?? string.Empty));
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ SaveDataRegistration--", ex.StackTrace + ex.InnerException);
            }
        }

        public string SaveLessonData(string storyName, string storyContent)
        {
            try
            {
                // New stories go in as lesson 10 with TotalTime 20, which puts them in GetStories
                // results and keeps them out of ReadData. An empty return means success; otherwise
                // the return carries the exception message.
                string sql = "insert into Lessons('Name', 'Content','Lesson','TotalTime') values(@storyName,@storyContent," + 10 + "," + 20 + ")";
                ExecuteNonQuery(sql,
                    new System.Data.SQLite.SQLiteParameter("@storyName", storyName ?? string.Empty),
                    new System.Data.SQLite.SQLiteParameter("@storyContent", storyContent ?? string.Empty));
                return string.Empty;
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ SaveLessonData --", ex.StackTrace + " \n " + ex.InnerException);
                return ex.Message;
            }
        }

        public string UpdateLessonData(string storyName, string storyContent, int id)
        {
            try
            {
                // Same return convention as SaveLessonData. The row is found by ID alone, so any
                // lesson's name and content can be changed this way.
                string sql = "Update Lessons set Name=@storyName , Content=@storyContent where ID=" + id;
                ExecuteNonQuery(sql,
                    new System.Data.SQLite.SQLiteParameter("@storyName", storyName ?? string.Empty),
                    new System.Data.SQLite.SQLiteParameter("@storyContent", storyContent ?? string.Empty));
                return string.Empty;
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ UpdateLessonData --", ex.StackTrace + " \n " + ex.InnerException);
                return ex.Message;
            }
        }

        public void DeleteLessonStory(int id)
        {
            try
            {
                // Deletes by ID regardless of lesson number.
                ExecuteNonQuery("Delete from Lessons where ID=" + id);
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ DeleteLessonStory --", ex.StackTrace + " \n " + ex.InnerException);
            }
        }


        public void UpdateUserDetail(string content)
        {
            try
            {
                // Uses the static UserDetail's ID. If UserDetail is null, the resulting exception
                // is logged and nothing is written.
                string sql = "UPDATE userdetail set Completed=@content where ID= " + UserDetail.ID;
                ExecuteNonQuery(sql, new System.Data.SQLite.SQLiteParameter("@content", content ?? string.Empty));
                // The in-memory copy changes only after the database write succeeds, so both stay
                // in step.
                UserDetail.Completed = content ?? string.Empty;
            }
            catch (Exception ex)
            {
                SqliteConn.Close();
                GlobalExtensionMethod.WriteLog(ex.Message, "@@ UpdateUserDetail--", ex.StackTrace + ex.InnerException);
            }
        }
        #endregion

    }
}
