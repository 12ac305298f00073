/*
 * Persists the account in a table named after the class through SysData.db, building SQL by hand
 * and doubling single quotes in text values. Save updates the row whose id equals Id when that row
 * exists, and otherwise inserts a new one. Query loads the first row for an id and returns null
 * when none is found.
 */
using MyTool;
using System;
using System.Linq;

namespace CloudDataTool
{
    /// <summary>
    /// Holds one stored account. The default Id is 1, and update and delete target the row of this Id.
    /// </summary>
    public class User
    {
        public User()
        {
            this.Id = 1;
        }

        public User(string name, string password, int id=1)
        {
            Id = id;
            Name = name;
            Password = password;
        }

        [SqliteColumn(Type = "INTEGER PRIMARY KEY")]
        public int Id { get; set; }
        [SqliteColumn(Type = SqliteColumn.VARCHAR32)]
        public string Name { get; set; }
        [SqliteColumn(Type = SqliteColumn.VARCHAR32)]
        public string Password { get; set; }
        [SqliteColumn(Type = SqliteColumn.VARCHAR32)]
        public string Site { get; set; }
        [SqliteColumn(Type = SqliteColumn.VARCHAR32)]
        public string CreateTime { get; set; }

        public void Save()
        {
            // Query names the table User directly, while Save and Delete take the name from
            // MyTools.GetClassName, so the two must agree.
            var sql = "select id from " + MyTools.GetClassName(this) + " where id=" + this.Id;
            if (SysData.db.HasResult(sql))
            {
                sql = "Update " + MyTools.GetClassName(this) + " set password='" + EscapeSql(this.Password) + "', name='" + EscapeSql(this.Name) + "',site='"+EscapeSql(this.Site)+"' where id=" + this.Id;
            }
            else
            {
                // id is left out, so SQLite assigns it through the INTEGER PRIMARY KEY column. A
                // User with Id 5 saved to an empty table gets id 1.
                sql = "insert into " + MyTools.GetClassName(this) + " (name,password,site) values ('" + EscapeSql(this.Name) + "','" + EscapeSql(this.Password) + "','"+EscapeSql(this.Site)+"')";
            }
            SysData.db.ExecuteSql(sql);
        }

        public void Delete()
        {
            string sql;
            sql = "delete from " + MyTools.GetClassName(this) + " where id=" + this.Id;
            SysData.db.ExecuteSql(sql);
        }

        public static User Query(string id="1")
        {
            var sql = "select * from User where id='" + EscapeSql(id) + "'";
            var dbTable = SysData.db.QueryBySql(sql);
            if (dbTable.Rows.Count > 0)
            {
                var user = new User();
                // An id that does not parse becomes 0.
                user.Id = MyTools.GetIntNumber(dbTable.Rows[0]["id"].ToString(),0);
                user.Name = dbTable.Rows[0]["name"].ToString();
                user.Password = dbTable.Rows[0]["password"].ToString();
                user.Site = dbTable.Rows[0]["site"].ToString();
                return user;
            }
            return null;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, e.g. "it's" becomes "it''s". Null stays null, and when
            // concatenated into the SQL it becomes an empty string literal.
            return value == null ? value : value.Replace("'", "''");
        }


    }
}
