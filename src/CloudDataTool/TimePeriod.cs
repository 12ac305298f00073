/*
 * Describes one device interface over a start and end time, with text helpers for display and
 * ListToMap to index a list by Id. Times are held as strings and parsed only when GetEndTimeDate
 * needs the date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CloudDataTool
{
    public class TimePeriod
    {
        public TimePeriod()
        {
        }
        public TimePeriod(string deviceId, string mInterface)
        {
            this.DeviceId = deviceId;
            this.Interface = mInterface;
        }

        public long Id { get; set; }
        public string DeviceId { get; set; }
        public string DeviceName { get; set; }
        public string Interface { get; set; }
        public string InterfaceName { get; set; }

        public string StartTime { get; set; }
        public string EndTime { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string GetEndTimeDate()
        {
            try
            {
                // Parsed with the current culture. Text that does not parse throws and yields
                // null, while a null EndTime parses to DateTime.MinValue instead of failing.
                var dd = Convert.ToDateTime(EndTime);
                return dd.ToString(Strings.DATE_FORMAT);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetDeviceText()
        {
            // Null parts become empty, e.g. "D1:" when DeviceName is unset.
            return DeviceId + ":" + DeviceName;
        }

        public string GetInterfaceText()
        {
            return Interface + ":" + InterfaceName;
        }

        /// <summary>
        /// 转换为Map
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static Dictionary<long, TimePeriod> ListToMap(List<TimePeriod> list)
        {
            Dictionary<long, TimePeriod> map = new Dictionary<long, TimePeriod>();
            foreach (var v in list)
            {
                // Add throws on a repeated Id, so every Id in the list must be distinct; a null
                // list throws too.
                map.Add(v.Id, v);
            }
            return map;
        }

        /// <summary>
        /// The lowercase name means it does not override object.ToString. It lists Id, the device
        /// fields and the interface fields one per line, without the times.
        /// </summary>
        public string toString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Id:" + Id.ToString());
            sb.Append('\n');
            sb.Append("设备ID:" + DeviceId);
            sb.Append('\n');
            sb.Append("设备名称:" + DeviceName);
            sb.Append('\n');
            sb.Append("接口标识:" + Interface);
            sb.Append('\n');
            sb.Append("接口名称:" + InterfaceName);
            sb.Append('\n');

            return sb.ToString();
        }
    }
}
