/*
 * Checks the cloud request objects and TimePeriod without network or storage. It covers the login
 * request's hashed password and command, the login answer's success flag, the device list and
 * history request fields, and TimePeriod's derived texts and list-to-map helper.
 */
using Xunit;

namespace CloudDataTool.Tests
{
    /// <summary>
    /// The cloud's requests, the login answer and time periods.
    /// </summary>
    public class RequestTests
    {
        [Fact]
        public void LoginRequestCarriesSaltedHashOfPassword()
        {
            var request = new RequestLogin("ann", "secret");
            Assert.Equal("ann", request.body.username);
            // md5("secret" + md5("abcdef")), worked out apart from the library.
            Assert.Equal("e7b3c65871fb6f275dd4ca13776f0d27", request.body.pwd);
            // The command travels as action_cmd, beside a body holding username and pwd.
            Assert.Equal("login", request.action_cmd);
        }

        [Fact]
        public void LoginAnswerCountsOnlyCode200()
        {
            // Only error_code "200" counts as logged in; any other code, or none, does not.
            Assert.True(new ResponseLogin { error_code = "200" }.Logined);
            Assert.False(new ResponseLogin { error_code = "401" }.Logined);
            Assert.False(new ResponseLogin().Logined);
        }

        [Fact]
        public void DeviceListRequestCarriesTid()
        {
            var request = new RequestDeviceList("tid1");
            Assert.Equal("tid1", request.body.tid);
            // vid is set to "client" without an argument; only tid is passed in.
            Assert.Equal("client", request.body.vid);
            Assert.Equal("member_query_gearlist", request.action_cmd);
        }

        [Fact]
        public void DeviceHistoryRequestCarriesArgumentsAndEndDate()
        {
            var request = new RequestDeviceHistory("tid1", "RG1", "AI1", 2, "2026-01-01 00:00:00", "2026-01-02 03:04:05", 99L);
            var body = request.body;
            Assert.Equal(new object[] { "tid1", "RG1", "AI1", 2, "2026-01-01 00:00:00", 99L },
                new object[] { body.tid, body.deviceid, body.if_name, body.channel, body.start, body.timestamp });
            // A full "yyyy-MM-dd HH:mm:ss" end yields its date part, and an end that is already a
            // date comes back unchanged.
            Assert.Equal("2026-01-02", body.GetEndDate());
            body.end = "2026-01-02";
            Assert.Equal("2026-01-02", body.GetEndDate());
        }

        [Fact]
        public void TimePeriodTextsAndMap()
        {
            var period = new TimePeriod("RG1", "AI1") { Id = 5, DeviceName = "Box", InterfaceName = "Temp", EndTime = "2026-03-04 05:06:07" };
            Assert.Equal("2026-03-04", period.GetEndTimeDate());
            // Device and interface texts join the ID and name with a colon.
            Assert.Equal("RG1:Box", period.GetDeviceText());
            Assert.Equal("AI1:Temp", period.GetInterfaceText());
            // Each field is a "label:value" line ending in "\n", in the order Id, device ID,
            // device name, interface flag, interface name.
            Assert.Equal("Id:5\n设备ID:RG1\n设备名称:Box\n接口标识:AI1\n接口名称:Temp\n", period.toString());
            // ListToMap keys by Id and holds the same instance.
            Assert.Same(period, TimePeriod.ListToMap(new System.Collections.Generic.List<TimePeriod> { period })[5]);

            period.EndTime = "not a time";
            // An EndTime that cannot be read as a time gives null rather than throwing.
            Assert.Null(period.GetEndTimeDate());
        }
    }
}
