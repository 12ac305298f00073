/*
 * Holds the program-wide state: one database helper, cached setting key-values, cached interface
 * names, the login response and the stored user. Init has to run before the caches are read.
 * InitDatabase creates the database file when it is missing, creates the User, InterfaceKeyValue
 * and KeyValues tables, and then fills the caches from them. Writes go to the database first and
 * update the cache only on success, and the lookups here read only the caches.
 */
using System.Collections.Generic;
using MyTool;

namespace CloudDataTool
{
    /// <summary>
    /// 全局数据处理
    /// </summary>
    public class SysData
    {
        #region 数据定义
        /// <summary>
        /// Built during static initialization from SqlString and shared by every query here and in
        /// User.
        /// </summary>
        public static DbHelper db = new DbHelper(SqlString.DB_NAME, SqlString.DB_PASSWORD);
        public static Dictionary<string, string> configMap = new Dictionary<string, string>();
        #endregion
        public static void Init()
        {
            InitDatabase();
        }

        private static void InitDatabase()
        {
            if (!MyFile.IsExist(SqlString.DB_NAME))
            {
                db.CreateDatabase();
            }
            db.CreateTable(typeof(User));
            db.CreateTable(typeof(InterfaceKeyValue));
            db.CreateTable(typeof(KeyValues));

            // These queries run after the tables are created, so they read from existing tables.
            SetKeyValues = KeyValues.Query();
            interfaceKeyValues = InterfaceKeyValue.Query();


            // User.Query defaults to id "1" and gives null when no such row exists.
            user = User.Query();
        }

        /// <summary>
        /// 键值对存储的接口名称
        /// </summary>
        public static Dictionary<string, InterfaceKeyValue> interfaceKeyValues = new Dictionary<string, InterfaceKeyValue>();

        /// <summary>
        /// 登录响应信息
        /// </summary>
        internal static ResponseLogin responseLogin { get; set; }
        internal static User user;

        /// <summary>
        /// 得到接口的名称
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="interfaceFlag"></param>
        /// <returns></returns>
        internal static string GetInferfaceName(string deviceId, string interfaceFlag)
        {
            var itfcName = string.Empty;
            // The cache key is device and flag joined by an underscore, e.g. "D1" and "AI3" give
            // "D1_AI3". With no entry the result is an empty string.
            var key = deviceId + "_" + interfaceFlag;
            if (interfaceKeyValues.ContainsKey(key)) itfcName = interfaceKeyValues[key].Value;
            return itfcName;
        }
        /// <summary>
        /// 保存接口名称
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="interfaceFlag"></param>
        /// <param name="name"></param>
        public static bool SaveInterfaceName(string deviceId, string interfaceFlag, string name)
        {
            var v = new InterfaceKeyValue(deviceId, interfaceFlag, name);
            // Clearing a name that was never stored saves nothing and still reports success.
            if (string.IsNullOrEmpty(name) && !interfaceKeyValues.ContainsKey(v.Key))
            {
                return true;
            }
            if (v.Save())
            {
                // Re-reads the stored row so the cache holds what the database has, not the object
                // built above. On a failed save the cache is left as it was.
                v = InterfaceKeyValue.Find(v.Key);
                MyTools.AddDictonaryValue(interfaceKeyValues, v.Key, v, true);
                return true;
            }
            return false;
        }

        internal static string GetInterfaceText(string deviceId, string interfaceFlag)
        {
            // With no stored name this gives the flag and a bare colon, e.g. "AI3:".
            return interfaceFlag + ":" + GetInferfaceName(deviceId, interfaceFlag);
        }

        internal static T GetKeyValue<T>(string key, T defaultValue)
        {
            // Reads only the cache loaded in InitDatabase and kept current by SaveKeyValue.
            return MyTools.GetMapValue(SetKeyValues, key, defaultValue);
        }
        #region 配置键值对
        /// <summary>
        /// 配置的键值对
        /// </summary>
        private static Dictionary<string, string> SetKeyValues = new Dictionary<string, string>();
        internal static void SaveKeyValue(string key, string value)
        {
            // The cache changes only after the database write succeeds; on failure the old cached
            // value stays.
            if (KeyValues.Save(key, value))
            {
                MyTools.PutMap(SetKeyValues, key, value);
            }
        }
        internal const int MAXCOUNT_QUERYHISTORY = 1000000;

        #endregion
    }
}
