/*
 * Request for the member's device list: only the session tid varies, while action_cmd, seq_id,
 * version and body.vid keep fixed defaults.
 */
namespace CloudDataTool
{
    class RequestDeviceList
    {
        public RequestDeviceList(string tid)
        {
            body.tid = tid;
        }

        public string action_cmd { get; set; } = "member_query_gearlist";
        /// <summary>
        /// 序列号
        /// </summary>
        public string seq_id { get; set; } = "2";
        /// <summary>
        /// 协议版本
        /// </summary>
        public string version { get; set; } = "1.0";


        /// <summary>
        /// body is a public field here, while RequestDeviceHistory exposes its body as a property.
        /// </summary>
        public Body body = new Body();

        public class Body
        {

            /// <summary>
            /// 登录会话号，JalriVia Cloud产生的SessionID；
            /// </summary>
            public string tid { get; set; }
            /// <summary>
            /// 默认值 client
            /// </summary>
            public string vid { get; set; } = "client";
        }

    }

}
