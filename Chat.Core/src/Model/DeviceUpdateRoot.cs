/*
 * Shapes for registering a device token. DeviceUpdateRoot wraps the device type with a regular
 * token and a high-priority token. DeviceUpdateResponseRoot carries the stored record with its
 * user and its timestamps.
 */
using System;

namespace Chat.Core.Model
{
    public class DeviceUpdateRoot
    {
        public DeviceUpdate device { get; set; }
    }

    public class DeviceUpdate
    {
        public string device_type { get; set; }
        public string token { get; set; }
        public string high_priority_token { get; set; }
    }

    public class DeviceUpdateResponseRoot
    {
        public int id { get; set; }
        public string device_type { get; set; }
        public string token { get; set; }
        public int user_id { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
    }
}
