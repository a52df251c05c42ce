// Stand-in for ErikEJ.SqlCe.SqlCeBulkCopy (bulk insert into a SQL Server Compact table). SQL CE is
// replaced by SQLite, so the rows go into the SQLite database file named by the connection string,
// through Mono.Data.Sqlite, with one parameterised insert per row and one transaction per batch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ErikEJ.SqlCe
{
    /// <summary>
    /// 批量插入选项
    /// </summary>
    [Flags]
    public enum SqlCeBulkCopyOptions
    {
        /// <summary>
        /// Identity columns are written with the values given (otherwise they are left out).
        /// </summary>
        KeepIdentity = 1,

        /// <summary>
        /// Null values are written as null (otherwise the column is left out and gets its default).
        /// </summary>
        KeepNulls = 2,

        /// <summary>
        /// SQLite locks the database for each batch's transaction anyway.
        /// </summary>
        TableLock = 4
    }

    /// <summary>
    /// 批量插入
    /// </summary>
    public class SqlCeBulkCopy : IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlCeBulkCopyOptions _options;

        /// <param name="connectionString">"Data Source=file;…" (other keys are SQL CE's and are not used), or the file itself</param>
        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions copyOptions)
        {
            Match match = Regex.Match(connectionString ?? string.Empty, @"data\s+source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            string file = match.Success ? match.Groups[1].Value.Trim() : (connectionString ?? string.Empty).Trim();
            _connectionString = "Data Source=" + file;
            _options = copyOptions;
            this.BatchSize = 0;
        }

        /// <summary>
        /// Rows per transaction; 0 puts all rows in one.
        /// </summary>
        public int BatchSize { get; set; }

        public string DestinationTableName { get; set; }

        /// <summary>
        /// Writes each item into the destination table: every column of the table takes the public
        /// property of elementType with the same name (case ignored); columns without one are left out.
        /// </summary>
        public void WriteToServer(IEnumerable collection, Type elementType)
        {
            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                connection.Open();
                List<KeyValuePair<string, PropertyInfo>> columns = Columns(connection, elementType);
                SqliteTransaction transaction = connection.BeginTransaction();
                int inBatch = 0;
                try
                {
                    foreach (object item in collection)
                    {
                        Insert(connection, transaction, columns, item);
                        inBatch++;
                        if (this.BatchSize > 0 && inBatch >= this.BatchSize)
                        {
                            transaction.Commit();
                            transaction = connection.BeginTransaction();
                            inBatch = 0;
                        }
                    }
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// The table's columns that have a property of the element type.
        /// </summary>
        private List<KeyValuePair<string, PropertyInfo>> Columns(SqliteConnection connection, Type elementType)
        {
            List<KeyValuePair<string, PropertyInfo>> columns = new List<KeyValuePair<string, PropertyInfo>>();
            PropertyInfo[] properties = elementType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA table_info(\"" + this.DestinationTableName.Replace("\"", "\"\"") + "\")";
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = reader["name"].ToString();
                        string type = reader["type"].ToString();
                        if ((_options & SqlCeBulkCopyOptions.KeepIdentity) == 0 && type.IndexOf("IDENTITY", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            continue;
                        }
                        PropertyInfo property = properties.FirstOrDefault(p => p.CanRead && p.GetIndexParameters().Length == 0
                            && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                        if (property != null)
                        {
                            columns.Add(new KeyValuePair<string, PropertyInfo>(name, property));
                        }
                    }
                }
            }
            if (columns.Count == 0)
            {
                throw new InvalidOperationException("No column of " + this.DestinationTableName + " matches a property of " + elementType.Name);
            }
            return columns;
        }

        private void Insert(SqliteConnection connection, SqliteTransaction transaction, List<KeyValuePair<string, PropertyInfo>> columns, object item)
        {
            List<string> names = new List<string>();
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                foreach (KeyValuePair<string, PropertyInfo> column in columns)
                {
                    object value = column.Value.GetValue(item, null);
                    if (value == null && (_options & SqlCeBulkCopyOptions.KeepNulls) == 0)
                    {
                        continue;
                    }
                    command.Parameters.Add(new SqliteParameter("@p" + names.Count, value ?? DBNull.Value));
                    names.Add(column.Key);
                }
                command.CommandText = "insert into \"" + this.DestinationTableName.Replace("\"", "\"\"") + "\" ("
                    + string.Join(",", names.Select(n => "\"" + n.Replace("\"", "\"\"") + "\""))
                    + ") values (" + string.Join(",", names.Select((n, i) => "@p" + i)) + ")";
                if (names.Count == 0)
                {
                    command.CommandText = "insert into \"" + this.DestinationTableName.Replace("\"", "\"\"") + "\" default values";
                }
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }
    }
}
