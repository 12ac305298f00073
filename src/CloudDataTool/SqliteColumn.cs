/*
 * Declares an attribute carrying the SQLite column type text for a property, with constants for
 * common types, plus the database file path and password that SysData.db opens.
 */
using System;

namespace CloudDataTool
{
    /// <summary>
    /// 数据表字段属性
    /// </summary>
    public class SqliteColumn : Attribute
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Type takes any SQL text; User also passes "INTEGER PRIMARY KEY" directly.
        /// </summary>
        public const string INT = "INT";
        public const string VARCHAR256 = "VARCHAR(256)";
        public const string VARCHAR32 = "VARCHAR(32)";
        public const string TEXT = "TEXT";
        public const string DATETIME = "DATETIME";
        public const string BOOLEAN = "BOOLEAN";
    }

    class SqlString
    {
        /// <summary>
        /// 数据库名称
        /// </summary>
        public const string DB_NAME = "config/data.sqlite";
        /// <summary>
        /// 数据库密码
        /// </summary>
        public const string DB_PASSWORD = "DB_PASSWORD_PLACEHOLDER";

    }

}
