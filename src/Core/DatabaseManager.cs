using System;
using Logger;
using Mono.Data.Sqlite;

namespace WelnoMex
{
    /// <summary>
    /// Reads and updates the licence record in GPLS.db; every table holds its value in the row whose RID is the id.
    /// </summary>
    class DatabaseManager
    {
        #region Member Variables
        private const string CLASS_NAME = "DatabaseManager";
        private const string DATABASE_NAME = "GPLS.db";
        private ExceptionLogger m_objLogger = null;
        #endregion

        #region Constructor
        internal DatabaseManager()
        {
            m_objLogger = GPLSCommonStructure.GetInstance().GetLoggerInstance();
        }
        #endregion

        #region GetRecord Method
        /// <summary>
        /// Returns the column's value in the row of the id, or null when it is empty or missing.
        /// </summary>
        internal string GetRecord(string p_dbPath, string p_tableName, string p_columnName, string p_id)
        {
            try
            {
                using (SqliteConnection connection = Open(p_dbPath))
                using (SqliteCommand command = new SqliteCommand("SELECT " + p_columnName + " FROM " + p_tableName + " WHERE RID = @id", connection))
                {
                    command.Parameters.AddWithValue("@id", p_id);
                    string value = Convert.ToString(command.ExecuteScalar());
                    return string.IsNullOrEmpty(value) ? null : value;
                }
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "GetRecord", ex);
                return null;
            }
        }
        #endregion

        #region UpdateRecord Method
        /// <summary>
        /// Sets the columns of the id's row in GPLS.db; says whether the row was updated.
        /// </summary>
        internal bool UpdateRecord(string p_tableName, string[] p_columnNames, string[] p_columnValues, string p_id)
        {
            try
            {
                using (SqliteConnection connection = Open(Common.DatabaseFolderPath + DATABASE_NAME))
                using (SqliteCommand command = new SqliteCommand(connection))
                {
                    string[] assignments = new string[p_columnNames.Length];
                    for (int i = 0; i < p_columnNames.Length; i++)
                    {
                        assignments[i] = p_columnNames[i] + " = @p" + i;
                        command.Parameters.AddWithValue("@p" + i, p_columnValues[i]);
                    }
                    command.CommandText = "UPDATE " + p_tableName + " SET " + string.Join(", ", assignments) + " WHERE RID = @id";
                    command.Parameters.AddWithValue("@id", p_id);
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "UpdateRecord", ex);
                return false;
            }
        }
        #endregion

        #region Open Method
        private SqliteConnection Open(string p_dbPath)
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + p_dbPath + ";Version=3;");
            connection.Open();
            return connection;
        }
        #endregion
    }
}
