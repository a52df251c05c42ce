using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using Renrafen.CommonUtil;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// 数据库会话：实体的增删改查、SQL语句的执行和事务
    /// (every DbTypeEnum member is served by one engine, SQLite through Mono.Data.Sqlite; the
    /// connection string names the database file)
    /// </summary>
    public class Session
    {
        /// <summary>
        /// 主键列名
        /// </summary>
        private const string KeyName = "id";

        /// <summary>
        /// 已读取的表结构：数据库文件 -> 表名 -> 列名（不区分大小写）-> 列类型
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> dbSchemas = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>(StringComparer.Ordinal);

        /// <summary>
        /// 会话插入时给出并写回实体的id：同一实体再插入时是新的一行（和IDENTITY列一样），不是这个id
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<EntityCustom, object> givenIds = new System.Runtime.CompilerServices.ConditionalWeakTable<EntityCustom, object>();

        /// <summary>
        /// 本线程中各数据库文件正在进行事务的会话（同一线程里别的会话加入这个事务，不会被它锁住）
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, Session> threadTransactions;

        /// <summary>
        /// 保存点编号
        /// </summary>
        [ThreadStatic]
        private static int savepointCount;

        private DbTypeEnum dbType;
        /// <summary>
        /// Full path of the database file. It is the key into dbSchemas and threadTransactions, so
        /// sessions that name the same file through different relative paths share both.
        /// </summary>
        private string dataSource;
        /// <summary>
        /// Set only while this session has a transaction or a savepoint open. For a savepoint it is
        /// the owner's connection, which this session never disposes.
        /// </summary>
        private SqliteConnection tranConnection;
        private SqliteTransaction transaction;
        /// <summary>
        /// The savepoint name when this session joined another session's transaction, otherwise
        /// null; Commit, Rollback and EndTransaction branch on it.
        /// </summary>
        private string savepoint;

        /// <summary>
        /// The two functions are registered once, before any Session connection opens, so SQL that
        /// calls getdate() or the rewritten DateDiff(...) can run.
        /// </summary>
        static Session()
        {
            SqliteFunction.RegisterFunction(typeof(GetDateFunction));
            SqliteFunction.RegisterFunction(typeof(DateDiffFunction));
        }

        /// <summary>
        /// 构造数据库会话
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="connString">连接字符串（"Data Source=文件;..."）或数据库文件路径</param>
        public Session(DbTypeEnum dbType, string connString)
        {
            this.dbType = dbType;
            this.dataSource = GetDataSource(connString);
        }

        #region 实体查询

        /// <summary>
        /// 按条件获得实体列表
        /// </summary>
        /// <param name="where">条件（{0}、?、@0 为参数；可带 order by / group by；null 为全部）</param>
        /// <param name="args">参数</param>
        public IList<T> GetEntityListByWhere<T>(string where = null, params object[] args) where T : BaseEntity
        {
            // A page size of 0 means no LIMIT is added and every matching row is read.
            return this.GetEntityList<T>(where, args, null, 0, 0);
        }

        /// <summary>
        /// 按条件获得实体列表
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <param name="noLock">不加锁读取（SQLite的读取不阻塞别的会话，无需另做处理）</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] args, bool noLock) where T : BaseEntity
        {
            return this.GetEntityList<T>(where, args, null, 0, 0);
        }

        /// <summary>
        /// 按条件获得实体列表，只读取指定的字段
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <param name="fieldNames">读取的字段</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] args, params string[] fieldNames) where T : BaseEntity
        {
            return this.GetEntityList<T>(where, args, fieldNames, 0, 0);
        }

        /// <summary>
        /// 按条件获得实体列表，只读取指定的字段
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <param name="fieldNames">读取的字段</param>
        /// <param name="noLock">不加锁读取</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] args, string[] fieldNames, bool noLock) where T : BaseEntity
        {
            return this.GetEntityList<T>(where, args, fieldNames, 0, 0);
        }

        /// <summary>
        /// 按条件分页获得实体列表
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <param name="pageIndex">页码（从1开始）</param>
        /// <param name="pageSize">每页条数</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] args, int pageIndex, int pageSize) where T : BaseEntity
        {
            return this.GetEntityList<T>(where, args, null, pageIndex, pageSize);
        }

        /// <summary>
        /// 按条件获得第一个实体，没有时返回null
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        public T GetFristEntityByWhere<T>(string where = null, params object[] args) where T : BaseEntity
        {
            return this.GetFirstEntity<T>(where, args, null);
        }

        /// <summary>
        /// 按条件获得第一个实体，没有时返回null
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <param name="noLock">不加锁读取</param>
        public T GetFristEntityByWhere<T>(string where, object[] args, bool noLock) where T : BaseEntity
        {
            return this.GetFirstEntity<T>(where, args, null);
        }

        /// <summary>
        /// 按条件获得第一个实体，只读取指定的字段
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <param name="fieldNames">读取的字段</param>
        public T GetFristEntityByWhere<T>(string where, object[] args, params string[] fieldNames) where T : BaseEntity
        {
            return this.GetFirstEntity<T>(where, args, fieldNames);
        }

        /// <summary>
        /// 按主键获得实体，没有时返回null
        /// </summary>
        /// <param name="key">主键值</param>
        /// <param name="fieldNames">读取的字段（不给为全部）</param>
        public T GetEntityByKey<T>(object key, params string[] fieldNames) where T : BaseEntity
        {
            // The key is bound as a parameter through the {0} marker; with no fieldNames every
            // column is read.
            return this.GetFirstEntity<T>(KeyName + "={0}", new object[] { key }, fieldNames);
        }

        /// <summary>
        /// 按主键获得实体，没有时返回null
        /// </summary>
        /// <param name="key">主键值</param>
        /// <param name="noLock">不加锁读取</param>
        public T GetEntityByKey<T>(object key, bool noLock) where T : BaseEntity
        {
            return this.GetFirstEntity<T>(KeyName + "={0}", new object[] { key }, null);
        }

        /// <summary>
        /// 获得表中全部实体
        /// </summary>
        public IList<T> GetAllEntity<T>() where T : BaseEntity
        {
            return this.GetEntityList<T>(null, null, null, 0, 0);
        }

        /// <summary>
        /// 按条件统计实体的条数
        /// </summary>
        /// <param name="where">条件（也可以是整条select语句）</param>
        /// <param name="args">参数</param>
        public int GetCount<T>(string where = null, params object[] args) where T : BaseEntity
        {
            // The where text becomes a full select, which GetCount then wraps as a subquery, so an
            // order by inside where still works.
            return this.GetCount(this.BuildSelectSql(GetTableName<T>(), "*", where), args);
        }

        /// <summary>
        /// 统计select语句结果的条数
        /// </summary>
        /// <param name="sql">select语句</param>
        /// <param name="args">参数</param>
        public int GetCount(string sql, params object[] args)
        {
            // TrimSql removes a trailing ';' that would break the subquery: 'select * from t;'
            // becomes 'SELECT COUNT(*) FROM (select * from t)'.
            return DataConvert.ToInt(this.ExecuteScalar("SELECT COUNT(*) FROM (" + TrimSql(sql) + ")", args));
        }

        /// <summary>
        /// 按条件获得第一个实体的id，没有时返回0
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        public int GetFirstIdByWhere<T>(string where, params object[] args) where T : BaseEntity
        {
            // Only the first row's first column is read, and it is converted with
            // DataConvert.ToInt; with no rows the result is 0.
            IList<int> ids = this.GetIds(this.BuildSelectSql(GetTableName<T>(), Quote(KeyName), where), args, 1);
            return ids.Count > 0 ? ids[0] : 0;
        }

        /// <summary>
        /// 按条件获得实体的id列表
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        public IList<int> GetIdListByWhere<T>(string where, params object[] args) where T : BaseEntity
        {
            return this.GetIds(this.BuildSelectSql(GetTableName<T>(), Quote(KeyName), where), args, 0);
        }

        /// <summary>
        /// 是否有符合条件的记录
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        public bool ExistsRecord<T>(string where, params object[] args) where T : BaseEntity
        {
            // Selecting the constant 1 reads no table columns, and a single row is enough to
            // answer.
            return this.GetIds(this.BuildSelectSql(GetTableName<T>(), "1", where), args, 1).Count > 0;
        }

        #endregion

        #region 实体增删改

        /// <summary>
        /// 插入实体；表有id列而实体没有给id时，由会话给出下一个id（最大id加1）并写回实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>带新id的实体</returns>
        public T Insert<T>(T entity) where T : BaseEntity
        {
            // Inside a transaction this is the shared connection, so the insert becomes part of
            // that transaction; otherwise a new connection is opened here and disposed below.
            SqliteConnection conn = this.OpenConnection();
            try
            {
                this.InsertEntity(conn, entity);
                return entity;
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 插入实体列表（没有事务时在一个事务中插入）
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <returns>带新id的实体列表</returns>
        public IList<T> InsertList<T>(IList<T> list) where T : BaseEntity
        {
            if (list == null || list.Count <= 0)
            {
                return list;
            }
            // If a transaction is already open for this file on this thread, the inserts join it
            // and are committed or rolled back together with it.
            bool ownTransaction = this.GetTransactionConnection() == null;
            if (ownTransaction)
            {
                this.BeginTransaction();
            }
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Each insert computes MAX(id)+1 on the same connection, so consecutive new
                    // entities get consecutive ids.
                    this.InsertEntity(this.GetTransactionConnection(), list[i]);
                }
                if (ownTransaction)
                {
                    this.Commit();
                }
            }
            catch
            {
                if (ownTransaction)
                {
                    // The inserts of this call are rolled back only if this call started the
                    // transaction; the exception is always rethrown.
                    this.Rollback();
                }
                throw;
            }
            return list;
        }

        /// <summary>
        /// 实体的id已有记录时按主键更新，否则插入
        /// </summary>
        /// <param name="entity">实体</param>
        public T InsertOrUpdateByKey<T>(T entity) where T : BaseEntity
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                object key = entity.EntityCustom[KeyName];
                bool exists = false;
                // A key that DataConvert.ToLong does not read as a positive number skips the
                // lookup, and the entity is inserted.
                if (DataConvert.ToLong(key) > 0)
                {
                    string sql = "SELECT 1 FROM " + Quote(entity.EntityCustom.Name) + " WHERE " + Quote(KeyName) + "={0}";
                    // The lookup and the write that follows use the same connection, so inside a
                    // transaction both see the same data.
                    exists = this.ReadIds(conn, sql, new object[] { key }, 1).Count > 0;
                }
                if (exists)
                {
                    // The update writes only the fields the entity carries and never the id
                    // column.
                    this.UpdateEntity(conn, entity, KeyName + "={0}", new object[] { key });
                }
                else
                {
                    this.InsertEntity(conn, entity);
                }
                return entity;
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 按实体的id更新实体中设置过的字段
        /// </summary>
        /// <param name="entity">实体</param>
        public T UpdateByKey<T>(T entity) where T : BaseEntity
        {
            return this.UpdateByKey<T>(entity, entity.EntityCustom[KeyName]);
        }

        /// <summary>
        /// 按给定的主键值更新实体中设置过的字段
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="key">主键值</param>
        public T UpdateByKey<T>(T entity, object key) where T : BaseEntity
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                // The key given here may differ from the entity's own id field, which UpdateEntity
                // never writes.
                this.UpdateEntity(conn, entity, KeyName + "={0}", new object[] { key });
                return entity;
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 按条件更新实体中设置过的字段（id不更新）
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <returns>更新的条数</returns>
        public int UpdateByWhere<T>(T entity, string where, params object[] args) where T : BaseEntity
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                // Returns 0 without running any SQL when the entity has no field that the table
                // can take.
                return this.UpdateEntity(conn, entity, where, args);
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 按实体的id删除
        /// </summary>
        /// <param name="entity">实体</param>
        public int DeleteByKey<T>(T entity) where T : BaseEntity
        {
            return this.DeleteByWhere<T>(KeyName + "={0}", entity.EntityCustom[KeyName]);
        }

        /// <summary>
        /// 按主键值删除
        /// </summary>
        /// <param name="key">主键值</param>
        public int DeleteByKey<T>(object key) where T : BaseEntity
        {
            return this.DeleteByWhere<T>(KeyName + "={0}", key);
        }

        /// <summary>
        /// 按条件删除（null 或 "1=1" 删除全部）
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="args">参数</param>
        /// <returns>删除的条数</returns>
        public int DeleteByWhere<T>(string where = null, params object[] args) where T : BaseEntity
        {
            // With an empty where, WhereClause adds nothing and every row is deleted.
            return this.ExecuteNonQuery("DELETE FROM " + Quote(GetTableName<T>()) + WhereClause(where), args);
        }

        #endregion

        #region SQL语句

        /// <summary>
        /// 执行SQL语句（有参数时 {0}、?、@0 绑定参数）
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="args">参数</param>
        /// <returns>影响的条数</returns>
        public int ExecuteNonQuery(string sql, params object[] args)
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                using (SqliteCommand cmd = this.CreateCommand(conn, sql, args))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 执行SQL语句，返回第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="args">参数</param>
        public object ExecuteScalar(string sql, params object[] args)
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                using (SqliteCommand cmd = this.CreateCommand(conn, sql, args))
                {
                    return cmd.ExecuteScalar();
                }
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 执行SQL语句，返回第一行第一列的整数值（没有时为0）
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="args">参数</param>
        public int ExecuteScalarToInt(string sql, params object[] args)
        {
            return DataConvert.ToInt(this.ExecuteScalar(sql, args));
        }

        /// <summary>
        /// 执行select语句，获得数据表
        /// </summary>
        /// <param name="sql">select语句</param>
        /// <param name="args">参数</param>
        public DataTable GetDataTable(string sql, params object[] args)
        {
            return this.FillTable(sql, args);
        }

        /// <summary>
        /// 执行select语句，获得其中一页的数据表
        /// </summary>
        /// <param name="sql">select语句</param>
        /// <param name="args">参数</param>
        /// <param name="pageIndex">页码（从1开始）</param>
        /// <param name="pageSize">每页条数</param>
        public DataTable GetDataTable(string sql, object[] args, int pageIndex, int pageSize)
        {
            // AppendPage adds LIMIT @v0 OFFSET @v1, and PageValues supplies those values: page 3
            // with 20 rows per page gives LIMIT 20 OFFSET 40.
            return this.FillTable(AppendPage(sql), args, PageValues(pageIndex, pageSize));
        }

        /// <summary>
        /// 按条件获得实体对应表的数据表
        /// </summary>
        /// <param name="where">条件（也可以是整条select语句）</param>
        /// <param name="args">参数</param>
        public DataTable GetDataTable<T>(string where, params object[] args) where T : BaseEntity
        {
            return this.GetDataTable(this.BuildSelectSql(GetTableName<T>(), "*", where), args);
        }

        #endregion

        #region 事务和表结构

        /// <summary>
        /// 开始事务（同一线程中同一数据库已有事务时，作为其中的保存点）
        /// </summary>
        public void BeginTransaction()
        {
            // A session holds at most one transaction at a time; nesting is done through a second
            // session.
            if (this.tranConnection != null)
            {
                throw new InvalidOperationException("事务已经开始");
            }
            // Owners are looked up per thread and per database file, so only sessions on the same
            // thread share a transaction.
            Session owner = GetThreadTransaction(this.dataSource);
            if (owner == null)
            {
                // The first session for this file on this thread gets a connection of its own and
                // registers itself as the owner.
                SqliteConnection conn = this.NewConnection();
                try
                {
                    this.transaction = conn.BeginTransaction();
                }
                catch
                {
                    // If BEGIN fails, the new connection is disposed before the exception goes up.
                    conn.Dispose();
                    throw;
                }
                this.tranConnection = conn;
                if (threadTransactions == null)
                {
                    threadTransactions = new Dictionary<string, Session>(StringComparer.Ordinal);
                }
                threadTransactions[this.dataSource] = this;
            }
            else
            {
                // Savepoint names come from a per-thread counter that only grows, so nested
                // joiners on one thread get sp1, sp2 and so on, and never share a name.
                string name = "sp" + (++savepointCount);
                this.RunOn(owner.tranConnection, "SAVEPOINT " + name);
                // The joiner borrows the owner's connection; its savepoint can be undone on its
                // own while the outer transaction goes on.
                this.tranConnection = owner.tranConnection;
                this.savepoint = name;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Commit and Rollback do nothing when no transaction is open.
            if (this.tranConnection == null)
            {
                return;
            }
            try
            {
                if (this.savepoint != null)
                {
                    // RELEASE folds the savepoint's changes into the outer transaction; they reach
                    // the file only when the owner commits.
                    this.RunOn(this.tranConnection, "RELEASE " + this.savepoint);
                }
                else
                {
                    this.transaction.Commit();
                }
            }
            finally
            {
                // Cleanup runs even if the commit fails, so the session can begin a new
                // transaction afterwards.
                this.EndTransaction();
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void Rollback()
        {
            if (this.tranConnection == null)
            {
                return;
            }
            try
            {
                if (this.savepoint != null)
                {
                    // ROLLBACK TO undoes the work done since the savepoint but leaves the
                    // savepoint open, so RELEASE follows to remove it.
                    this.RunOn(this.tranConnection, "ROLLBACK TO " + this.savepoint + "; RELEASE " + this.savepoint);
                }
                else
                {
                    this.transaction.Rollback();
                }
            }
            finally
            {
                this.EndTransaction();
            }
        }

        /// <summary>
        /// 重新读取表结构（执行建表、改表语句之后调用）：丢掉已读取的本数据库表结构，用到时再读
        /// </summary>
        public void ReloadDbSchema()
        {
            lock (dbSchemas)
            {
                dbSchemas.Remove(this.dataSource);
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 从连接字符串中取数据库文件路径（"Data Source=..."，或者就是路径）
        /// </summary>
        private static string GetDataSource(string connString)
        {
            if (string.IsNullOrEmpty(connString))
            {
                throw new ArgumentException("数据库连接字符串不可以为空");
            }
            string path = null;
            // Text with no '=' is taken to be a bare path.
            if (connString.IndexOf('=') < 0)
            {
                path = connString;
            }
            else
            {
                foreach (string part in connString.Split(';'))
                {
                    int index = part.IndexOf('=');
                    // Keys are compared with spaces removed and case ignored, so 'Data Source' and
                    // 'DATASOURCE' both match; if several parts match, the last one wins.
                    if (index > 0 && part.Substring(0, index).Replace(" ", "").Trim().Equals("datasource", StringComparison.OrdinalIgnoreCase))
                    {
                        path = part.Substring(index + 1);
                    }
                }
                if (path == null)
                {
                    throw new ArgumentException("数据库连接字符串中没有Data Source：" + connString);
                }
            }
            // Surrounding spaces and double quotes are removed, so 'Data Source="DB\a.db"' gives
            // DB\a.db.
            path = path.Trim().Trim('"');
            // Windows paths ("DB\nsdata.sdf") name the same file here.
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            // A relative path resolves against the process's current directory, and the full path
            // then serves as the shared cache and transaction key.
            return Path.GetFullPath(path);
        }

        private SqliteConnection NewConnection()
        {
            // This is checked before Open because opening creates the file; after Open, a new file
            // could no longer be told apart from an existing one.
            bool isNew = !File.Exists(this.dataSource);
            if (isNew)
            {
                // e.g. a tool's DB/nsdata.sdf in its install folder Tools/<code>/
                Directory.CreateDirectory(Path.GetDirectoryName(this.dataSource));
            }
            SqliteConnection conn = new SqliteConnection("Data Source=" + this.dataSource + ";Default Timeout=30");
            conn.Open();
            // 新建的数据库先建好基础表（随主程序发布的 DB/BaseSchema.sql）
            string schema = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"), "BaseSchema.sql");
            // The base schema runs only for a file that this call created, and only if the script
            // exists, so an existing database is never set up again.
            if (isNew && File.Exists(schema))
            {
                // The whole script goes in as one command text, and RunOn passes no args, so
                // markers such as ? in it are not replaced.
                this.RunOn(conn, File.ReadAllText(schema));
            }
            return conn;
        }

        /// <summary>
        /// 本会话或本线程同一数据库正在进行事务的连接，没有时为null
        /// </summary>
        private SqliteConnection GetTransactionConnection()
        {
            // This session's own transaction or savepoint comes first; otherwise this call joins
            // any session's transaction for the same file on this thread.
            if (this.tranConnection != null)
            {
                return this.tranConnection;
            }
            Session owner = GetThreadTransaction(this.dataSource);
            return owner == null ? null : owner.tranConnection;
        }

        private SqliteConnection OpenConnection()
        {
            // Outside a transaction every public operation opens its own connection, which
            // CloseConnection disposes at the end of that call.
            return this.GetTransactionConnection() ?? this.NewConnection();
        }

        private void CloseConnection(SqliteConnection conn)
        {
            // Connections that belong to a transaction stay open; only EndTransaction on the owner
            // disposes them.
            if (conn != this.GetTransactionConnection())
            {
                conn.Dispose();
            }
        }

        private static Session GetThreadTransaction(string dataSource)
        {
            Session owner;
            // threadTransactions is [ThreadStatic], so it starts out null on every thread.
            if (threadTransactions != null && threadTransactions.TryGetValue(dataSource, out owner))
            {
                return owner;
            }
            return null;
        }

        private void EndTransaction()
        {
            // Only the owner unregisters itself and disposes the transaction and the connection; a
            // savepoint joiner just drops its reference to the borrowed connection.
            if (this.savepoint == null)
            {
                threadTransactions.Remove(this.dataSource);
                this.transaction.Dispose();
                this.tranConnection.Dispose();
            }
            this.transaction = null;
            this.tranConnection = null;
            this.savepoint = null;
        }

        private void RunOn(SqliteConnection conn, string sql)
        {
            using (SqliteCommand cmd = this.CreateCommand(conn, sql, null))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 建立命令：有参数时把 {n}、?、@n 换成参数（引号和方括号中的不换）；values 是会话自己的参数 @v0、@v1…
        /// </summary>
        private SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] args, params object[] values)
        {
            // SQL Server's table hint with(nolock) has no SQLite form (a read takes no lock that blocks a writer).
            sql = System.Text.RegularExpressions.Regex.Replace(sql, @"\s+with\s*\(\s*nolock\s*\)", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // DateDiff(dd, a, b)'s date part is a keyword in SQL Server; SQLite reads it as a column, so it is handed on as text.
            // Access's isnull(x) with one argument answers True or False, read as text; isnull is an SQLite keyword.
            sql = System.Text.RegularExpressions.Regex.Replace(sql, @"\bisnull\s*\(\s*([\w\.\[\]]+)\s*\)", "(CASE WHEN $1 IS NULL THEN 'True' ELSE 'False' END)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Example: 'DateDiff(day, a, b)' becomes "DateDiff('dd', a, b)", and DateDiffFunction
            // ignores that first argument.
            sql = System.Text.RegularExpressions.Regex.Replace(sql, @"\bDateDiff\s*\(\s*(dd|day)\s*,", "DateDiff('dd',", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            SqliteCommand cmd = conn.CreateCommand();
            // Commands on the owner's connection are attached to its transaction object; a
            // joiner's commands run on the same connection without that object.
            if (conn == this.tranConnection && this.transaction != null)
            {
                cmd.Transaction = this.transaction;
            }
            // The session's own values are added first as @v0, @v1 and so on. The scan below never
            // rewrites them, because a '@' is treated as a marker only when a digit follows it.
            for (int v = 0; v < values.Length; v++)
            {
                cmd.Parameters.Add(new SqliteParameter("@v" + v, ToDbValue(values[v])));
            }
            // With no args the text is used unchanged, so a literal '?' or '{0}' stays as written.
            if (args == null || args.Length == 0)
            {
                cmd.CommandText = sql;
                return cmd;
            }
            StringBuilder sb = new StringBuilder();
            int next = 0;
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                // Single-quoted strings, double-quoted names and bracketed names are copied whole,
                // so markers inside them are not replaced: "a='?' and b=?" binds only the second
                // ?.
                if (c == '\'' || c == '"' || c == '[')
                {
                    char end = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == end)
                        {
                            // A doubled quote inside a literal, as in 'it''s', is an escape and
                            // does not end it; brackets have no such escape.
                            if (end != ']' && j + 1 < sql.Length && sql[j + 1] == end)
                            {
                                j += 2;
                                continue;
                            }
                            break;
                        }
                        j++;
                    }
                    // An unclosed quote or bracket runs to the end of the text and is copied as it
                    // is.
                    int length = Math.Min(j + 1, sql.Length) - i;
                    sb.Append(sql, i, length);
                    i += length;
                    continue;
                }
                int index = -1;
                int skip = 1;
                if (c == '?')
                {
                    // Each ? takes the next argument in order, whatever {n} or @n markers appear:
                    // 'a=? and b={0} and c=?' binds args[0], args[0] and args[1].
                    index = next++;
                }
                else if (c == '{' || (c == '@' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    int j = i + 1;
                    while (j < sql.Length && char.IsDigit(sql[j]))
                    {
                        j++;
                    }
                    if (c == '@')
                    {
                        // A '@' followed by digits gives its number as the index: '@12' is index
                        // 12 and skips three characters.
                        index = int.Parse(sql.Substring(i + 1, j - i - 1));
                        skip = j - i;
                    }
                    else if (j > i + 1 && j < sql.Length && sql[j] == '}')
                    {
                        // {n} needs at least one digit and a closing brace; '{x}' or a lone '{'
                        // keeps index at -1 and stays literal text.
                        index = int.Parse(sql.Substring(i + 1, j - i - 1));
                        skip = j - i + 1;
                    }
                }
                if (index < 0)
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                if (index >= args.Length)
                {
                    // A reference beyond the end of args throws before the command runs.
                    throw new ArgumentException("SQL语句缺少第" + index + "个参数：" + sql);
                }
                // Every reference to the same index shares one @w parameter: '{0} or id={0}'
                // becomes '@w0 or id=@w0' with args[0] bound once.
                string name = "@w" + index;
                if (!cmd.Parameters.Contains(name))
                {
                    cmd.Parameters.Add(new SqliteParameter(name, ToDbValue(args[index])));
                }
                sb.Append(name);
                i += skip;
                // "{0}and" in a caller's where string stays two tokens.
                if (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_'))
                {
                    sb.Append(' ');
                }
            }
            cmd.CommandText = sb.ToString();
            return cmd;
        }

        /// <summary>
        /// 参数值：null为DBNull，枚举为整数
        /// </summary>
        private static object ToDbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                // Enums are stored as their integer value.
                return Convert.ToInt64(value);
            }
            if (value is char)
            {
                // A char is stored as a one-character string.
                return value.ToString();
            }
            return value;
        }

        /// <summary>
        /// 列值：bit列的文本True/False存为1/0（SQL Server这样转换，SQLite原样存文本，读回时为false）
        /// </summary>
        private static object ToColumnValue(Dictionary<string, string> columns, Field field)
        {
            string type;
            bool value;
            // Only string values for columns declared as bit or [bit] are changed. 'true' and
            // 'False' parse without regard to case, but '1' does not parse and stays text.
            if (field.FieldValue is string && columns != null && columns.TryGetValue(field.FieldName, out type)
                && type.Trim('[', ']').Equals("bit", StringComparison.OrdinalIgnoreCase) && bool.TryParse((string)field.FieldValue, out value))
            {
                return value;
            }
            return field.FieldValue;
        }

        private static string Quote(string name)
        {
            // Square brackets quote identifiers in SQLite just as in SQL Server, so names that are
            // keywords, such as order, still work.
            return "[" + name + "]";
        }

        private static bool StartsWithWord(string text, string word)
        {
            // The word must be followed by the end of the text, a space, '(' or '*', so
            // 'selected=1' is not taken for a select and 'whereabouts=1' is not taken for a where.
            return text.StartsWith(word, StringComparison.OrdinalIgnoreCase)
                && (text.Length == word.Length || char.IsWhiteSpace(text[word.Length]) || text[word.Length] == '(' || text[word.Length] == '*');
        }

        private static string TrimSql(string sql)
        {
            // Trailing semicolons are removed so the text can be wrapped in COUNT(*) or followed
            // by LIMIT.
            return sql.Trim().TrimEnd(';').Trim();
        }

        /// <summary>
        /// 条件子句：空为全部；以 where、order by、group by 开头的原样接上
        /// </summary>
        private static string WhereClause(string where)
        {
            if (where == null || where.Trim().Length == 0)
            {
                return string.Empty;
            }
            string text = where.Trim();
            // 'order by id' gives ' order by id', and 'a=1' gives ' WHERE a=1'.
            if (StartsWithWord(text, "where") || StartsWithWord(text, "order") || StartsWithWord(text, "group"))
            {
                return " " + text;
            }
            return " WHERE " + text;
        }

        /// <summary>
        /// 表的select语句；条件本身是select语句时原样使用
        /// </summary>
        private string BuildSelectSql(string table, string columns, string where)
        {
            if (where != null && StartsWithWord(where.Trim(), "select"))
            {
                // A full select replaces the table and the column list, so any fieldNames chosen
                // for it have no effect.
                return TrimSql(where);
            }
            return "SELECT " + columns + " FROM " + Quote(table) + WhereClause(where);
        }

        /// <summary>
        /// 分页：页大小和跳过的条数是参数 @v0、@v1
        /// </summary>
        private static string AppendPage(string sql)
        {
            return TrimSql(sql) + " LIMIT @v0 OFFSET @v1";
        }

        private static object[] PageValues(int pageIndex, int pageSize)
        {
            if (pageIndex < 1)
            {
                // Page numbers below 1 count as page 1, and the offset is computed as a long so
                // that a large page number times the page size does not overflow an int.
                pageIndex = 1;
            }
            return new object[] { pageSize, (long)(pageIndex - 1) * pageSize };
        }

        private static T NewEntity<T>() where T : BaseEntity
        {
            // T must have a public parameterless constructor, or Activator throws.
            return (T)Activator.CreateInstance(typeof(T));
        }

        private static string GetTableName<T>() where T : BaseEntity
        {
            // A throwaway entity is created only to read its table name.
            return NewEntity<T>().EntityCustom.Name;
        }

        /// <summary>
        /// 表的列名（不区分大小写）；表不存在时为null
        /// </summary>
        private Dictionary<string, string> GetColumns(SqliteConnection conn, string table)
        {
            Dictionary<string, Dictionary<string, string>> tables;
            Dictionary<string, string> columns;
            lock (dbSchemas)
            {
                if (dbSchemas.TryGetValue(this.dataSource, out tables) && tables.TryGetValue(table, out columns))
                {
                    return columns;
                }
            }
            columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (SqliteCommand cmd = this.CreateCommand(conn, "PRAGMA table_info('" + table.Replace("'", "''") + "')", null))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns[Convert.ToString(reader["name"])] = Convert.ToString(reader["type"]);
                }
            }
            // A missing table returns no rows; the result is then null and is not cached, so
            // callers skip column filtering.
            if (columns.Count == 0)
            {
                return null;
            }
            lock (dbSchemas)
            {
                if (!dbSchemas.TryGetValue(this.dataSource, out tables))
                {
                    // Table names are matched without regard to case, like the column map, because
                    // SQLite identifiers are case-insensitive.
                    tables = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
                    dbSchemas[this.dataSource] = tables;
                }
                tables[table] = columns;
            }
            return columns;
        }

        private DataTable FillTable(string sql, object[] args, params object[] values)
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                DataTable table = new DataTable();
                using (SqliteCommand cmd = this.CreateCommand(conn, sql, args, values))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                {
                    // The adapter reads every row into a new DataTable, and the result set decides
                    // the columns.
                    adapter.Fill(table);
                }
                return table;
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        private IList<T> GetEntityList<T>(string where, object[] args, string[] fieldNames, int pageIndex, int pageSize) where T : BaseEntity
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                string table = GetTableName<T>();
                // Field names are checked against the live table, so names the table lacks are
                // dropped before the select is built.
                string sql = this.BuildSelectSql(table, this.GetSelectColumns(conn, table, fieldNames), where);
                if (pageSize > 0)
                {
                    return this.ReadEntities<T>(conn, AppendPage(sql), args, 0, PageValues(pageIndex, pageSize));
                }
                return this.ReadEntities<T>(conn, sql, args, 0);
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        private T GetFirstEntity<T>(string where, object[] args, string[] fieldNames) where T : BaseEntity
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                string table = GetTableName<T>();
                string sql = this.BuildSelectSql(table, this.GetSelectColumns(conn, table, fieldNames), where);
                // Reading stops after one row; the SQL itself gets no LIMIT.
                IList<T> list = this.ReadEntities<T>(conn, sql, args, 1);
                return list.Count > 0 ? list[0] : null;
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 读取的列：指定字段中表里有的，没有指定时为全部
        /// </summary>
        private string GetSelectColumns(SqliteConnection conn, string table, string[] fieldNames)
        {
            if (fieldNames == null || fieldNames.Length == 0)
            {
                return "*";
            }
            Dictionary<string, string> columns = this.GetColumns(conn, table);
            StringBuilder sb = new StringBuilder();
            foreach (string fieldName in fieldNames)
            {
                // Empty names and names the table lacks are skipped. When the table is unknown and
                // columns is null, every name is kept; if no name survives, all columns are read.
                if (string.IsNullOrEmpty(fieldName) || (columns != null && !columns.ContainsKey(fieldName)))
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(Quote(fieldName));
            }
            return sb.Length > 0 ? sb.ToString() : "*";
        }

        private IList<T> ReadEntities<T>(SqliteConnection conn, string sql, object[] args, int maxCount, params object[] values) where T : BaseEntity
        {
            List<T> list = new List<T>();
            using (SqliteCommand cmd = this.CreateCommand(conn, sql, args, values))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                // A maxCount of 0 or less reads every row; the count is tested before Read, so no
                // extra row is fetched.
                while ((maxCount <= 0 || list.Count < maxCount) && reader.Read())
                {
                    T entity = NewEntity<T>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Each returned column is set under its result name, and DBNull values are
                        // passed on just as the reader gives them.
                        entity.EntityCustom.SetValue(reader.GetName(i), reader.GetValue(i));
                    }
                    list.Add(entity);
                }
            }
            return list;
        }

        private IList<int> GetIds(string sql, object[] args, int maxCount)
        {
            SqliteConnection conn = this.OpenConnection();
            try
            {
                return this.ReadIds(conn, sql, args, maxCount);
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }

        /// <summary>
        /// 读取第一列的整数值
        /// </summary>
        private IList<int> ReadIds(SqliteConnection conn, string sql, object[] args, int maxCount)
        {
            List<int> ids = new List<int>();
            using (SqliteCommand cmd = this.CreateCommand(conn, sql, args))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while ((maxCount <= 0 || ids.Count < maxCount) && reader.Read())
                {
                    // Each first-column value is converted with DataConvert.ToInt.
                    ids.Add(DataConvert.ToInt(reader.GetValue(0)));
                }
            }
            return ids;
        }

        private void InsertEntity(SqliteConnection conn, BaseEntity entity)
        {
            EntityCustom entityCus = entity.EntityCustom;
            string table = Quote(entityCus.Name);
            Dictionary<string, string> columns = this.GetColumns(conn, entityCus.Name);
            // Given DDL declares "[id] [int] IDENTITY(1,1)", which SQLite does not fill: an id
            // without a value, or the one this session gave the entity before, becomes the largest
            // id plus one, in the same statement.
            object givenId;
            // Example: an entity with id 0 gets a new id, say 8, and givenIds records 8 for it.
            // Inserting the same object again still gets a new id and does not collide with row 8,
            // while an id of 20 set by the caller is inserted as 20.
            bool newId = columns != null && columns.ContainsKey(KeyName) && (DataConvert.ToLong(entityCus[KeyName]) <= 0
                || (givenIds.TryGetValue(entityCus, out givenId) && DataConvert.ToLong(givenId) == DataConvert.ToLong(entityCus[KeyName])));
            List<object> values = new List<object>();
            StringBuilder names = new StringBuilder();
            StringBuilder places = new StringBuilder();
            if (newId)
            {
                names.Append(Quote(KeyName));
                // The id is computed inside the INSERT, so MAX is read at the moment of writing;
                // an empty table gives 1.
                places.Append("(SELECT IFNULL(MAX(" + Quote(KeyName) + "),0)+1 FROM " + table + ")");
            }
            foreach (Field field in entityCus.Fields)
            {
                // With newId, the entity's own id field is skipped because the id has already been
                // placed; fields that the table lacks are dropped as well.
                if ((newId && field.FieldName.Equals(KeyName, StringComparison.OrdinalIgnoreCase))
                    || (columns != null && !columns.ContainsKey(field.FieldName)))
                {
                    continue;
                }
                if (names.Length > 0)
                {
                    names.Append(",");
                    places.Append(",");
                }
                names.Append(Quote(field.FieldName));
                // Each value is bound as @v plus its position in values, in the order it is added.
                places.Append("@v" + values.Count);
                values.Add(ToColumnValue(columns, field));
            }
            // An entity with no usable fields still inserts one row of default values.
            string sql = names.Length > 0
                ? "INSERT INTO " + table + " (" + names + ") VALUES (" + places + ")"
                : "INSERT INTO " + table + " DEFAULT VALUES";
            using (SqliteCommand cmd = this.CreateCommand(conn, sql, null, values.ToArray()))
            {
                cmd.ExecuteNonQuery();
            }
            if (newId)
            {
                // The new row is found by rowid, and its id is read back from the table.
                IList<int> ids = this.ReadIds(conn, "SELECT " + Quote(KeyName) + " FROM " + table + " WHERE rowid=last_insert_rowid()", null, 1);
                entityCus.SetValue(KeyName, ids[0]);
                // Remove comes before Add because ConditionalWeakTable.Add throws when the key is
                // already present.
                givenIds.Remove(entityCus);
                givenIds.Add(entityCus, ids[0]);
            }
        }

        private int UpdateEntity(SqliteConnection conn, BaseEntity entity, string where, object[] args)
        {
            EntityCustom entityCus = entity.EntityCustom;
            Dictionary<string, string> columns = this.GetColumns(conn, entityCus.Name);
            List<object> values = new List<object>();
            StringBuilder sets = new StringBuilder();
            foreach (Field field in entityCus.Fields)
            {
                // The id column is never set, so an update cannot move a row to another key.
                if (field.FieldName.Equals(KeyName, StringComparison.OrdinalIgnoreCase)
                    || (columns != null && !columns.ContainsKey(field.FieldName)))
                {
                    continue;
                }
                if (sets.Length > 0)
                {
                    sets.Append(",");
                }
                sets.Append(Quote(field.FieldName) + "=@v" + values.Count);
                values.Add(ToColumnValue(columns, field));
            }
            // No SQL runs when there is nothing to set.
            if (sets.Length == 0)
            {
                return 0;
            }
            // With a null where, every row is updated.
            string sql = "UPDATE " + Quote(entityCus.Name) + " SET " + sets + WhereClause(where);
            // The SET values are @v n and the where's markers become @w n, so the two sets of
            // parameters never clash.
            using (SqliteCommand cmd = this.CreateCommand(conn, sql, args, values.ToArray()))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
