/*
 * Holds one channel history query. The constructor copies the session, device, interface, channel,
 * time range and millisecond timestamp into Body and replaces seq_id with a random number. Body
 * keeps start and end as text, and GetEndDate cuts end down to its date using Strings.regex_date.
 */
using System;

namespace CloudDataTool
{
    /// <summary>
    /// 设备历史记录查询请求
    /// </summary>
    class RequestDeviceHistory
    {
        /// <summary>
        /// Leaves every Body field except vid and acsend at its default, null or zero, and keeps
        /// seq_id at "4".
        /// </summary>
        public RequestDeviceHistory()
        {
        }
        public RequestDeviceHistory(string tid, string deviceid,
            string if_name, int channel,string start,string end,long timestamp)
        {
            // Random.Next excludes its upper bound, so seq_id runs from "1" to "9999".
            seq_id = new Random().Next(1, 10000).ToString();
            body.tid = tid;
            body.deviceid = deviceid;
            body.if_name = if_name;
            body.channel = channel;
            body.start = start;
            body.end = end;
            body.timestamp = timestamp;

        }

        public string action_cmd { get; set; } = "query_channel_value";
        public string version { get; set; } = "1.0";
        public string seq_id { get; set; } = "4";

        public Body body { get; set; } = new Body();

        public class Body
        {

            /// <summary>
            /// 登录会话号
            /// </summary>
            public string tid { get; set; }
            /// <summary>
            /// 设备RGID
            /// </summary>
            public string deviceid { get; set; }
            /// <summary>
            /// 接口标识
            /// </summary>
            public string if_name { get; set; }
            /// <summary>
            /// 类型值
            /// </summary>
            public int channel { get; set; }

            /// <summary>
            /// 默认值 areca,用处未知
            /// </summary>
            public string vid { get; set; } = "areca";

            /// <summary>
            /// 默认值 1，未知用处
            /// </summary>
            public int acsend { get; set; } = 1;

            /// <summary>
            /// 开始时间yyyy-MM-dd HH:mm:ss
            /// </summary>
            public string start { get; set; }
            /// <summary>
            /// 结束时间yyyy-MM-dd HH:mm:ss
            /// </summary>
            public string end { get; set; }

            /// <summary>
            /// 单位ms
            /// </summary>
            public long timestamp { get; set; }

            /// <summary>
            /// 返回yyyy-MM-dd
            /// </summary>
            /// <returns></returns>
            public string GetEndDate()
            {
                // regex_date needs a date followed by hour and minute at the start, so an end in
                // DATETIME_FORMAT returns its first ten characters, the yyyy-MM-dd part. An end
                // holding only a date fails the match and comes back unchanged. A null end makes
                // IsMatch throw.
                if (Strings.regex_date.IsMatch(end))
                {
                    return Strings.regex_date.Match(end).Groups[1].Value;
                }
                return end;
            }

        }
    }

}
