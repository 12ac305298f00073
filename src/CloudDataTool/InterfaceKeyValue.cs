/*
 * Stores display names for device interfaces in the InterfaceKeyValue table through SysData.db.
 * Save inserts or replaces one row, while Find and Query read rows back through FromRow.
 */
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;

namespace CloudDataTool
{
    /// <summary>
    /// 接口名称的键值对，Key为 设备ID_接口标识
    /// </summary>
    public class InterfaceKeyValue
    {
        /// <summary>
        /// Used by FromRow, which fills the properties afterwards.
        /// </summary>
        public InterfaceKeyValue()
        {
        }

        public InterfaceKeyValue(string deviceId, string interfaceFlag, string name)
        {
            // For example, device "RG1" with flag "AI1" gives the key "RG1_AI1".
            Key = deviceId + "_" + interfaceFlag;
            Value = name;
        }

        [SqliteColumn(Type = "VARCHAR(256) PRIMARY KEY")]
        public string Key { get; set; }
        [SqliteColumn(Type = SqliteColumn.VARCHAR256)]
        public string Value { get; set; }

        /// <summary>
        /// 插入或替换
        /// </summary>
        public bool Save()
        {
            // Key is the primary key, so saving the same key again overwrites the name rather than
            // adding a row.
            var sql = "insert or replace into InterfaceKeyValue (Key,Value) values (@key,@value)";
            return SysData.db.ExecuteSql(sql, new SqliteParameter("@key", Key), new SqliteParameter("@value", Value)) > 0;
        }

        /// <summary>
        /// 按Key查找，没有时返回null
        /// </summary>
        public static InterfaceKeyValue Find(string key)
        {
            var dbTable = SysData.db.QueryBySql("select * from InterfaceKeyValue where Key=@key", new SqliteParameter("@key", key));
            return dbTable.Rows.Count > 0 ? FromRow(dbTable.Rows[0]) : null;
        }

        /// <summary>
        /// 所有的接口名称，以Key为键
        /// </summary>
        public static Dictionary<string, InterfaceKeyValue> Query()
        {
            var map = new Dictionary<string, InterfaceKeyValue>();
            foreach (DataRow row in SysData.db.QueryBySql("select * from InterfaceKeyValue").Rows)
            {
                var v = FromRow(row);
                // Indexer assignment, so a repeated key keeps the last row instead of throwing.
                map[v.Key] = v;
            }
            return map;
        }

        private static InterfaceKeyValue FromRow(DataRow row)
        {
            var v = new InterfaceKeyValue();
            // A NULL column converts to an empty string, because DBNull.ToString returns "".
            v.Key = row["Key"].ToString();
            v.Value = row["Value"].ToString();
            return v;
        }
    }
}
