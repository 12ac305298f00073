/*
 * Wraps one password-protected SQLite file. ExecuteSql, HasResult and QueryBySql each open their
 * own connection, run one command and dispose it, so no connection outlives a call. CreateDatabase
 * makes the folder and the file, and CreateTable builds a table from the properties of a type that
 * carry SqliteColumn. Every command goes through CreateCommand, which binds the parameters and
 * turns null values into DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using MyTool;

namespace CloudDataTool
{
    /// <summary>
    /// SQLite数据库操作，每次调用各自打开和关闭带密码的连接
    /// </summary>
    public class DbHelper
    {
        private readonly string connectionString;
        private readonly string dbName;

        public DbHelper(string dbName, string password)
        {
            this.dbName = dbName;
            // Pooling is off so that a deleted or replaced file is not served by an old connection.
            connectionString = new SqliteConnectionStringBuilder
            {
                DataSource = dbName,
                Password = password,
                Pooling = false
            }.ToString();
        }

        /// <summary>
        /// 创建数据库文件，目录不存在时先创建目录
        /// </summary>
        public void CreateDatabase()
        {
            var folder = Path.GetDirectoryName(dbName);
            // A bare file name has no folder part, so no folder is made for it.
            if (!string.IsNullOrEmpty(folder))
            {
                MyFile.CreateFolderIfNotExists(folder);
            }
            // Opening alone writes nothing; VACUUM writes the empty database, keyed with the password.
            ExecuteSql("VACUUM");
        }

        /// <summary>
        /// 按类创建数据表，表名为类名，字段为带SqliteColumn属性的属性
        /// </summary>
        public void CreateTable(Type type)
        {
            var columns = new List<string>();
            foreach (var property in type.GetProperties())
            {
                var column = property.GetCustomAttribute<SqliteColumn>();
                if (column != null)
                {
                    // Each column is written as "Name Type", using the attribute's text, for
                    // example "Key VARCHAR(256) PRIMARY KEY". Properties without the attribute are
                    // left out.
                    columns.Add(property.Name + " " + column.Type);
                }
            }
            // The table is named after the class. With "if not exists", a repeat call changes
            // nothing, so an existing table keeps its old columns.
            ExecuteSql("create table if not exists " + type.Name + " (" + string.Join(",", columns) + ")");
        }

        /// <summary>
        /// 执行SQL，返回影响的行数
        /// </summary>
        public int ExecuteSql(string sql, params SqliteParameter[] parameters)
        {
            using (var conn = Open())
            using (var cmd = CreateCommand(conn, sql, parameters))
            {
                // Callers such as Save count a result above zero as success.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 查询是否有结果
        /// </summary>
        public bool HasResult(string sql, params SqliteParameter[] parameters)
        {
            using (var conn = Open())
            using (var cmd = CreateCommand(conn, sql, parameters))
            using (var reader = cmd.ExecuteReader())
            {
                // True when at least one row comes back; no column values are read.
                return reader.Read();
            }
        }

        /// <summary>
        /// 查询数据表
        /// </summary>
        public DataTable QueryBySql(string sql, params SqliteParameter[] parameters)
        {
            using (var conn = Open())
            using (var cmd = CreateCommand(conn, sql, parameters))
            using (var reader = cmd.ExecuteReader())
            {
                var table = new DataTable();
                // Load reads every row before the reader and connection are disposed, so the
                // returned table stays usable.
                table.Load(reader);
                return table;
            }
        }

        private SqliteConnection Open()
        {
            // Each call gets a new connection; with pooling off, disposing it really closes the
            // file.
            var conn = new SqliteConnection(connectionString);
            conn.Open();
            return conn;
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, SqliteParameter[] parameters)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (var p in parameters)
            {
                // ADO.NET needs DBNull for SQL NULL, so a null field is stored as NULL. This
                // changes the caller's parameter objects too.
                p.Value = p.Value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
