/*
 * Shared constants: date formats, folder and file paths, setting keys, the MQTT address and topic
 * head, action command names, and the regular expressions that parse register names, interface
 * names, ranges and dates.
 */
using System.Text.RegularExpressions;

namespace CloudDataTool
{
    class Strings
    {
        /// <summary>
        /// 时间格式
        /// </summary>
        public const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public const string SHOWTIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        public const string DATETIME_FILENAME_FORMAT = "yyyy-MM-dd HH.mm.ss";
        /// <summary>
        /// These two carry a literal time of day, so formatting any moment of a day gives that
        /// day's first or last second.
        /// </summary>
        public const string DATE0TIME_FORMAT = "yyyy-MM-dd 00:00:00";
        public const string DATE_FORMAT = "yyyy-MM-dd";
        public const string DATE_FORMAT_LASTSEC = "yyyy-MM-dd 23:59:59";

        public const char CHAR_SPLIET = ',';
        public const string COMMA = ",";
        public const string UNIT_TEMPERATURE = "℃";

        /// <summary>
        /// 路径
        /// </summary>
        public const string PATH_CHARTHTML = @"config\index.html";
        public const string PATH_CONFIG = "config";
        public const string PATH_DATA = "data";
        public const string PATH_LOG = "log";

        public const string ALL = "所有";
        public const string DIY = "自定义";

        /// <summary>
        /// MQTT服务
        /// </summary>
        public const string MQTT_SVR = "203.0.113.10";
        public const int MQTT_PORT = 1883;
        public const string MQTT_SUB_HEAD = "Client/websocket/";

        /// <summary>
        /// 界面属性KEY
        /// </summary>
        public const string KEY_STARTMAXWINDOW = "StratMaxWindow";
        public const string KEY_ONLYREG = "OlnyReg";
        public const string KEY_PDFONLEYENDDATA = "PdfOnlyEndData";

        public const string KEY_SAVEINPUTHISTORY = "SaveInputHistory";
        public const string KEY_DEFAULTRANGE = "DefaultRange";
        public const string KEY_DEFAULTSTATE = "DefaultState";
        /// <summary>
        /// 控制模式上报动作命令
        /// </summary>
        public const string ACTIONCMD_DEVICE_STATE = "device_state";
        /// <summary>
        /// 数据更新上报动作命令
        /// </summary>
        public  const string ACTIONCMD_DEVICE_UPDATE = "data_update";
        public const string ACTIONCMD_CTRL_REPORT = "ctrl_report";
        /// <summary>
        /// 消息没有具体设备的空数据
        /// </summary>
        public const string JSON_NODATA = "{}";
        /// <summary>
        /// 页面加载异常
        /// </summary>
        public const string JSMETHOD_SHOWEXCEPTION = "ShowException";

        /// <summary>
        /// Matches the whole string "RG" plus digits; group 1 is the number, e.g. "RG12" gives
        /// "12".
        /// </summary>
        public static Regex regex_register = new Regex("^RG([0-9]+)$");
        /// <summary>
        /// Splits a non-digit prefix from trailing digits. "AI3" gives "AI" and "3", "DO" gives
        /// "DO" and an empty index, and "A1B2" does not match.
        /// </summary>
        public static Regex regex_ifname_index = new Regex(@"^(\D+)([\d]*)$");
        /// <summary>
        /// Centre and tolerance as whole numbers: "25±3" gives 25 and 3. Decimals or spaces fail to
        /// match.
        /// </summary>
        public static Regex regex_range1 = new Regex(@"^(\d+)±(\d+)$");
        /// <summary>
        /// Lower and upper bound as whole numbers: "10-20" gives 10 and 20.
        /// </summary>
        public static Regex regex_range2 = new Regex(@"^(\d+)-(\d+)$");
        /// <summary>
        /// Anchored only at the start, so seconds or more may follow. Group 1 is the date part that
        /// RequestDeviceHistory.Body.GetEndDate returns.
        /// </summary>
        public static Regex regex_date = new Regex(@"^(\d{4}-\d{2}-\d{2}) \d{2}:\d{2}");

    }
}
