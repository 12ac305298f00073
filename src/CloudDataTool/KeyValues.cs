/*
 * Keeps settings as string pairs in the KeyValues table through SysData.db. Save inserts or
 * overwrites one key, and Query loads every pair into a dictionary.
 */
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;

namespace CloudDataTool
{
    /// <summary>
    /// 配置的键值对
    /// </summary>
    class KeyValues
    {
        [SqliteColumn(Type = "VARCHAR(256) PRIMARY KEY")]
        public string Key { get; set; }
        [SqliteColumn(Type = SqliteColumn.TEXT)]
        public string Value { get; set; }

        /// <summary>
        /// 插入或替换
        /// </summary>
        public static bool Save(string key, string value)
        {
            var sql = "insert or replace into KeyValues (Key,Value) values (@key,@value)";
            // "insert or replace" on the primary key means true for both a new and an existing
            // key.
            return SysData.db.ExecuteSql(sql, new SqliteParameter("@key", key), new SqliteParameter("@value", value)) > 0;
        }

        /// <summary>
        /// 所有的键值对
        /// </summary>
        public static Dictionary<string, string> Query()
        {
            var map = new Dictionary<string, string>();
            foreach (DataRow row in SysData.db.QueryBySql("select * from KeyValues").Rows)
            {
                // A NULL value comes back as an empty string, since DBNull converts to "".
                map[row["Key"].ToString()] = row["Value"].ToString();
            }
            return map;
        }
    }
}
